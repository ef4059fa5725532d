/*
 * Coroutine that stages a boss's entrance: unless skipping, it plays an appearance voice for a
 * random party member and starts a boss cut-in, then fades and slides the enemy in while moving
 * the player UI out. It waits for both animations and then for the cut-in, and a skip check ends
 * either wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	private IEnumerator CntBossAppearSE()
	{
		// Counts unfinished cut-ins; it stays zero when skipping, so the last wait ends at once.
		int cutInWaitCount = 0;
		if (!this.WaitSkipCheck())
		{
			cutInWaitCount++;
			BattlePlayer randomChara = this.m_BtPlayerManager.GetRandomChara();
			UtilBattle.PlayVoice(BattleConfig.VoiceCue.EnemyAppearLast, randomChara.GetMstChara().fileNumber, null);
			Hashtable data = new Hashtable
			{
				{
					"enemy_spr",
					this.m_EnemySprList[this.m_NowWaveNum][0]
				},
				{
					"battle_num",
					this.m_battleData.stageInfos[this.m_NowWaveNum].raid_boss_name
				}
			};
			SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.BossStart, data, delegate
			{
				cutInWaitCount--;
			});
		}
		bool cutInDone = false;
		bool playerMoveOutDone = false;
		this.m_BattleUIMgr.InitMove();
		this.m_BattleUIMgr.FadeInEnemy(delegate
		{
		}, this.m_IsSkip, 0f);
		System.Action OnPlayerMoveOutDone = delegate
		{
			playerMoveOutDone = true;
		};
		System.Action OnSlideInOriginalEnemyDone = delegate
		{
			cutInDone = true;
		};
		this.m_BattleUIMgr.SlideInOriginEnemy(OnSlideInOriginalEnemyDone, this.m_IsSkip);
		this.m_BattleUIMgr.MoveOutPlayerUI(OnPlayerMoveOutDone, this.m_IsSkip);
		// Waits until both the slide-in and the move-out callbacks have fired.
		while (!cutInDone || !playerMoveOutDone)
		{
			if (this.WaitSkipCheck())
			{
				break;
			}
			yield return null;
		}
		// Waits for the cut-in's callback to bring the count back to zero.
		while (cutInWaitCount > 0)
		{
			if (this.WaitSkipCheck())
			{
				break;
			}
			yield return null;
		}
		yield break;
	}
}
