/*
 * Builds two parallel static arrays of union ids and names from UnionData's sorted list the first
 * time either property is read, and shares them across all instances. Subclasses gather the
 * SwitchObject components under a MenuButtonGroup and pass them to ApplyToggleGroup, which treats
 * switch 0 as a master over all the others.
 */
using System.Collections.Generic;
using UnityEngine;

public class FilterPopupBase : PopupBase
{
	private static uint[] SortStyleIndexes;

	private static string[] SortStyleKeys;

	protected static uint[] Hashes
	{
		get
		{
			if (SortStyleIndexes == null)
			{
				InitSortStyleIndexes();
			}
			return SortStyleIndexes;
		}
	}

	protected static uint[] GetHashes() { return Hashes; }

	protected static string[] Names
	{
		get
		{
			if (SortStyleKeys == null)
			{
				InitSortStyleIndexes();
			}
			return SortStyleKeys;
		}
	}

	/// <summary>
	/// Fills both arrays in one pass, so index i of Hashes and Names describes the same union. An
	/// empty list still yields non-null empty arrays, so this runs only once.
	/// </summary>
	private static void InitSortStyleIndexes()
	{
		List<UnionData> instances = UnionData.GetUnionsSortedSeptenary();
		SortStyleIndexes = new uint[instances.Count];
		SortStyleKeys = new string[instances.Count];
		for (int i = 0; i < instances.Count; i++)
		{
			SortStyleIndexes[i] = instances[i].Id;
			SortStyleKeys[i] = instances[i].Name;
		}
	}

	/// <summary>
	/// Each of these eight helpers returns every SwitchObject found under mbGroup.
	/// </summary>
	protected void GatherSwitches(MenuButtonGroup mbGroup, out SwitchObject[] switchObjs)
	{
		switchObjs = mbGroup.GetComponentsInChildren<SwitchObject>();
	}

	protected void CollectSwitches(MenuButtonGroup mbGroup, out SwitchObject[] switchObjs)
	{
		switchObjs = mbGroup.GetComponentsInChildren<SwitchObject>();
	}

	protected void FindSwitches(MenuButtonGroup mbGroup, out SwitchObject[] switchObjs)
	{
		switchObjs = mbGroup.GetComponentsInChildren<SwitchObject>();
	}

	protected void ListSwitches(MenuButtonGroup mbGroup, out SwitchObject[] switchObjs)
	{
		switchObjs = mbGroup.GetComponentsInChildren<SwitchObject>();
	}

	protected void ReadSwitches(MenuButtonGroup mbGroup, out SwitchObject[] switchObjs)
	{
		switchObjs = mbGroup.GetComponentsInChildren<SwitchObject>();
	}

	protected void QuerySwitches(MenuButtonGroup mbGroup, out SwitchObject[] switchObjs)
	{
		switchObjs = mbGroup.GetComponentsInChildren<SwitchObject>();
	}

	protected void ScanSwitches(MenuButtonGroup mbGroup, out SwitchObject[] switchObjs)
	{
		switchObjs = mbGroup.GetComponentsInChildren<SwitchObject>();
	}

	protected void FetchSwitches(MenuButtonGroup mbGroup, out SwitchObject[] switchObjs)
	{
		switchObjs = mbGroup.GetComponentsInChildren<SwitchObject>();
	}

	/// <summary>
	/// A null array is ignored, and id must be a valid index.
	/// </summary>
	protected void ApplyToggleGroup(SwitchObject[] switchObjs, int id)
	{
		if (switchObjs == null)
		{
			return;
		}
		switchObjs[id].Switch();
		if (id == 0)
		{
			// The master's new state is copied to every other switch.
			for (int i = 1; i < switchObjs.Length; i++)
			{
				switchObjs[i].IsOn = switchObjs[0].IsOn;
			}
		}
		else if (!switchObjs[id].IsOn)
		{
			// Turning any member off clears the master.
			switchObjs[0].IsOn = false;
		}
		else
		{
			// The master turns on only if every member is now on. For example, with members on, on
			// and off, switching the third one on turns the master on.
			bool isOn = true;
			for (int j = 1; j < switchObjs.Length; j++)
			{
				if (!switchObjs[j].IsOn)
				{
					isOn = false;
					break;
				}
			}
			switchObjs[0].IsOn = isOn;
		}
	}
}
