using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	// ***************************************************
	// シナリオ（登場シナリオ）
	// ***************************************************
	private IEnumerator DirectingScenarioAppear(Action EndAction)
	{
		if (WaitSkipCheck() == false)
		{
			// バトルタイプ別で分岐
			if (m_BattleType == BattleType.StageBattle || m_BattleType == BattleType.CoopBattle)
			{
				// The loop runs at most once because of the trailing break; it only serves to skip
				// the wave intro when a skip is already requested.
				for (; WaitSkipCheck() == false; )
				{
					// Wave kind comes from the current wave's data; an unknown kind only logs and
					// falls through to the short wait.
					switch ((BattleConfig.WaveKind) m_battleData.EFBBIPJBHPD[m_NowWaveNum].FDDKMAOIKKC)
					{
					case BattleConfig.WaveKind.Zako:
						yield return StartCoroutine(DirectingEnemyAppearZako());
						break;
					case BattleConfig.WaveKind.Boss:
						yield return StartCoroutine(DirectingEnemyAppearBoss());
						break;
					case BattleConfig.WaveKind.ItemOnly:
						yield return StartCoroutine(DirectingGetItemOnly());
						break;
					default:
						DebugLog.PLBJJKBNOIP("lotsID error");
						break;
					}
					break;
				}
			}
			// PvPバトルなら
			else if (m_BattleType == BattleType.PvPBattle)
			{
				yield return StartCoroutine(DirectiongPvPStart());
			}
			
			// Single-pass loop: waits 0.5 seconds unless skipping, then always reaches the
			// callback.
			for (; WaitSkipCheck() == false; )
			{
				yield return UtilBattle.CreateWaitForSeconds(0.5f);
				break;
			}
		}
		
		// コールバック
		EndAction();
		
		yield break;
	}

	// ***************************************************
	// モンスターの演出（雑魚開始表示）
	// ***************************************************
	private IEnumerator DirectingEnemyAppearZako()
	{
		int StepIndex = 0;
		
		if (WaitSkipCheck() == false)
		{
			// The counter stays above zero until the cut-in finishes and its callback decrements
			// it.
			StepIndex++;
			Hashtable cutInParams = new Hashtable();
			cutInParams.Add("battle_num", m_battleData.EFBBIPJBHPD[m_NowWaveNum].KKDCLCDDJOP);
			SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.EnemyAppear, cutInParams, () => StepIndex--);
			
			do
			{
				yield return null;
			}
			while (StepIndex > 0);
		}
		
		StepIndex++;
		m_BattleUIMgr.InitMove();
		
		m_BattleUIMgr.FadeInEnemy(() => { }, m_IsSkip, 0);
		
		do
		{
			// SlideInEnemy is called every frame until its callback brings StepIndex back to zero;
			// when skipping, the loop spins without yielding.
			m_BattleUIMgr.SlideInEnemy(() => StepIndex--, m_IsSkip);
			
			if (WaitSkipCheck() == false)
			{
				yield return null;
			}
		}
		while (StepIndex > 0);
		
		for (; WaitSkipCheck() == false; )
		{
			yield return UtilBattle.CreateWaitForSeconds(0.3f);
			break;
		}
		
		bool PlayerMoveDone = false;
		bool EnemyMoveDone = false;
		m_BattleUIMgr.InitMove();
		Action OnPlayerMoveOut = () => PlayerMoveDone = true;
		Action EnemyMoveOut = () => EnemyMoveDone = true;
		
		// フラグ遷移待ち
		do
		{
			// Both move-outs are re-issued each frame until both completion flags are set.
			m_BattleUIMgr.MoveOutPlayerUI(OnPlayerMoveOut, m_IsSkip);
			m_BattleUIMgr.MoveOutEnemyUI(EnemyMoveOut, m_IsSkip);
			
			if (WaitSkipCheck() == false)
			{
				yield return null;
			}
		}
		while (!PlayerMoveDone || !EnemyMoveDone);
		
		// SEを再生する
		SoundManager.PlaySE(18, false);
		
		yield break;
	}
}
