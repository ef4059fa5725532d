/*
 * Loads the raid boss's capture effect entries into one table, adds the time-over entries when the
 * boss timed out, then starts the matching appear cut-in with that table.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	private IEnumerator _FinishBattle()
	{
		Hashtable hashtable = new Hashtable();
		// Waiting on the load coroutine means the table is filled before either cut-in reads it.
		yield return base.StartCoroutine(SpriteLoader.LoadEntries(m_ResultData.raidBoss.captureEffectID, delegate(ulong fileName, ResourceHandle ownerId, Sprite ownerName)
		{
			hashtable.Add("file_name", fileName);
			hashtable.Add("owner_id", ownerId);
			hashtable.Add("owner_name", ownerName);
		}));
		// With time_over at 1, the table also gets the three time_over_ keys and EvoRaidAppear
		// plays; any other value, such as 0, plays RaidAppear.
		if (m_ResultData.raidBoss.time_over == 1)
		{
			yield return base.StartCoroutine(SpriteLoader.LoadEntries(m_ResultData.raidBoss.timeOverEffectID, delegate(ulong fileName, ResourceHandle ownerId, Sprite ownerName)
			{
				// The time_over_ prefix keeps these keys apart from the first load's, since
				// Hashtable.Add throws on a key already present.
				hashtable.Add("time_over_file_name", fileName);
				hashtable.Add("time_over_owner_id", ownerId);
				hashtable.Add("time_over_owner_name", ownerName);
			}));
			SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.EvoRaidAppear, hashtable, new Action(SingletonMonoBehaviour<BattleCutInManager>.Instance.EndCutIn));
		}
		else
		{
			SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.RaidAppear, hashtable, new Action(SingletonMonoBehaviour<BattleCutInManager>.Instance.EndCutIn));
		}
		yield break;
	}
}
