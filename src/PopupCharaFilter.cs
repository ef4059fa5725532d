/*
 * Keeps a static per-army filter for character lists, plus a popup that edits it. The shared bool
 * array filterStatus uses slot 0 for the "all" button and slot i+1 for FilterPopupBase.Hashes[i].
 * It outlives each popup, so Start copies it into fresh switches and confirming copies the
 * switches back. Filtering looks up each character's army through CharaMaster and keeps the
 * character when IsSelectedArmy accepts that army id. While no status exists, the list is returned
 * unfiltered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PopupCharaFilter : FilterPopupBase
{
	[Header("--重視する軍ボタン管理")]
	[SerializeField]
	private MenuButtonGroup m_ArmyButtonGroup;

	[SerializeField]
	[Header("--軍ボタン")]
	private FilterButtonItem m_UnionButton;

	[SerializeField]
	[Header("--軍ボタン親")]
	private Transform m_UnionButtonParent;

	private SwitchObject[] switchObjects;

	private Action<bool> onClosed;

	private static bool[] filterStatus;

	public void Open(Action<bool> action)
	{
		// Closing through the base popup's callback takes the non-confirm path, index 0.
		this.Open(TextLocalizer.GetText(HelpTextKind.Menu, "common_filter", string.Empty), () =>
		{
			this.OnButtonPressed(0);
		});
		this.onClosed = action;
	}

	public static void SetDefaultStatus()
	{
		// One slot per army hash plus slot 0, with only "all" set.
		PopupCharaFilter.filterStatus = new bool[FilterPopupBase.Hashes.Length + 1];
		PopupCharaFilter.filterStatus[0] = true;
	}

	public static List<uint> Filtering(List<uint> charaIds)
	{
		if (PopupCharaFilter.filterStatus == null)
		{
			return charaIds;
		}
		// Builds a new list; the unfiltered case above returns the caller's own list.
		return (from charaId in charaIds
		where PopupCharaFilter.IsSelectedChara(charaId)
		select charaId).ToList<uint>();
	}

	public static List<T> Filtering<T>(List<T> items, Func<T, uint> idSelector)
	{
		if (PopupCharaFilter.filterStatus == null)
		{
			return items;
		}
		return (from item in items
		where PopupCharaFilter.IsSelectedChara(idSelector(item))
		select item).ToList<T>();
	}

	protected override void OnButtonPressed(int index)
	{
		base.OnButtonPressed(index);
		// Only index 1 confirms: it saves the switch states and reports true to onClosed, while
		// any other index discards the edits.
		if (index == 1)
		{
			SoundManager.PlaySE(2u, false);
			if (this.switchObjects != null)
			{
				PopupCharaFilter.filterStatus = this.switchObjects.Select((SwitchObject switchObject) => switchObject.HEMABLEMLCB).ToArray<bool>();
			}
		}
		else
		{
			SoundManager.PlaySE(3u, false);
		}
		if (this.onClosed != null)
		{
			this.onClosed(index == 1);
		}
		this.Close();
	}

	private void Start()
	{
		if (this.m_ArmyButtonGroup != null)
		{
			this.m_ArmyButtonGroup.onClickEvent += this.OnArmyButtonClicked;
			for (int i = 0; i < FilterPopupBase.Hashes.Length; i++)
			{
				// Each clone gets id i+1 so button order matches the filterStatus slots; the
				// template itself becomes id 0.
				FilterButtonItem filterButtonItem = UnityEngine.Object.Instantiate<FilterButtonItem>(this.m_UnionButton, this.m_UnionButtonParent, true);
				filterButtonItem.Init(i + 1, FilterPopupBase.Names[i]);
			}
			this.m_UnionButton.Init(0, TextLocalizer.GetText(TextKeys.AHEECKFEMNO, string.Empty));
			// Refreshes the group's children so the clones just created are included in
			// switchObjects.
			this.m_ArmyButtonGroup.ResetChildReference();
			this.ListSwitches(this.m_ArmyButtonGroup, out this.switchObjects);
		}
		// The first popup seeds the static status from the switches' initial states; later popups
		// restore the saved states into them.
		if (PopupCharaFilter.filterStatus == null && this.switchObjects != null)
		{
			PopupCharaFilter.filterStatus = new bool[this.switchObjects.Length];
			PopupCharaFilter.filterStatus = (from switchObject in this.switchObjects
			select switchObject.HEMABLEMLCB).ToArray<bool>();
		}
		else
		{
			for (int i = 0; i < this.switchObjects.Length; i++)
			{
				this.switchObjects[i].HEMABLEMLCB = PopupCharaFilter.filterStatus[i];
			}
		}
	}

	private void OnArmyButtonClicked(int index)
	{
		SoundManager.PlaySE(1u, false);
		this.ApplyToggleGroup(this.switchObjects, index);
	}

	private static List<uint> GetSelectedArmyIds()
	{
		List<uint> list = new List<uint>();
		if (PopupCharaFilter.filterStatus == null)
		{
			return list;
		}
		// Slot num maps to Hashes[num-1]; for example, status {true, false, true} yields only
		// Hashes[1].
		for (uint num = 1u; num < PopupCharaFilter.filterStatus.Length; num += 1u)
		{
			if (PopupCharaFilter.filterStatus[(int)num])
			{
				list.Add(FilterPopupBase.Hashes[(int)(num - 1u)]);
			}
		}
		return list;
	}

	private static bool IsSelectedChara(uint charaId)
	{
		CharaMaster chara = MasterTable<CharaMaster>.Lookup(charaId.ToString());
		// A character missing from the master table is tested with BuildConfig.MaxRankValue as its
		// army id.
		return PopupCharaFilter.IsSelectedArmy((chara != null) ? chara.JLHDKGIMEGA : BuildConfig.MaxRankValue);
	}

	private static bool IsSelectedArmy(uint armyId)
	{
		List<uint> list = PopupCharaFilter.GetSelectedArmyIds();
		// With only "all" selected, or nothing selected, the list is empty; every character is
		// shown with "all" and none without it.
		if (list.Count == 0)
		{
			return PopupCharaFilter.filterStatus[0];
		}
		// A selected id of 100 also matches any larger army id, so selecting 100 keeps armies 100
		// and 105.
		return list.Any((uint selectedId) => selectedId == armyId || (selectedId == 100u && armyId >= 100u));
	}
}
