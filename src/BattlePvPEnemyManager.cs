/*
 * Plays the enemy side's double-attack cut-in during PvP battles. The public method starts a
 * coroutine on the BattleManager singleton and returns the first actor at once. The coroutine
 * builds cut-in data for each actor, starts the cut-in and waits for its finish callback before
 * calling endCallback. During the cut-in, each hit shows damage on every non-null target.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattlePvPEnemyManager : BattleCharaManager
{
	public override BattleChara DirectingDoubleAttack (List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback)
	{
		SingletonMonoBehaviour<BattleManager>.Instance.StartCoroutine (_DirectingDoubleAttack (actors_ids, targets, damageList, target_states, endCallback));

		// Returns before the cut-in finishes, and needs actors_ids to hold at least one id.
		return m_Chara [actors_ids [0]];
	}
	private IEnumerator _DirectingDoubleAttack (List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback)
	{
		List<BattleCutInDoubleAttack.CharaCutInData> charaDataList = new List<BattleCutInDoubleAttack.CharaCutInData> ();
		for (int i = 0; i < actors_ids.Count; i++) {
			// The cast needs every listed actor in m_Chara to be a BattlePvPEnemy.
			BattlePvPEnemy actor_chara = (BattlePvPEnemy)m_Chara [actors_ids [i]];
			BattleCutInDoubleAttack.CharaCutInData data = new BattleCutInDoubleAttack.CharaCutInData (actor_chara.GetStoryChara (), actor_chara.GetForm (), actor_chara.GetFace (), 0, actor_chara.GetAtkSeNo (1), actor_chara.GetCrtAttackEffect (), actor_chara.GetCharaEyePos (), actor_chara.CharaId);
			charaDataList.Add (data);
		}
		
		int cutInCount = 0;
		
		BattleCutInManager.CutInTargetsData targetsData = new BattleCutInManager.CutInTargetsData (targets, damageList, target_states);
		Hashtable argsList = new Hashtable ();
		argsList.Add ("charaDataList", charaDataList);
		argsList.Add ("HitCallback", new Action<BattleCutInManager.CutInTargetsData, int> (HitCallback));
		argsList.Add ("targetsData", targetsData);
		argsList.Add ("actorsTeamType", BattleConfig.TeamType.Enemy);

		cutInCount++;
		// The finish callback decrements cutInCount, which the loop below checks each frame.
		SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn (BattleCutInManager.CutInType.DoubleAttack, argsList, () => cutInCount--);

		do {
			yield return null;
		} while (cutInCount > 0);

		// One more frame passes before endCallback runs.
		yield return null;

		endCallback ();
	}
	private void HitCallback (BattleCutInManager.CutInTargetsData targetsData, int hitNo)
	{
		for (int i = 0; i < targetsData.targets.Count; i++) {
			if (targetsData.targets [i] == null) {
				continue;
			}
			
			// damageList and target_states line up with targets by index; hitNo picks the hit, so
			// hit 1 shows damageList[i][1].
			targetsData.targets [i].DirectingDamage (targetsData.damageList [i] [hitNo], targetsData.target_states [i], true, () => {});
		}
	}
}
