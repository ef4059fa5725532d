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
		// When a skip is already requested, every appearance animation is bypassed and only
		// EndAction runs.
		if (WaitSkipCheck() == false)
		{
			// バトルタイプ別で分岐
			if (m_BattleType == BattleType.StageBattle || m_BattleType == BattleType.CoopBattle)
			{
				// The loop body always ends with break, so it runs at most once and serves as a
				// second skip check.
				for (; WaitSkipCheck() == false; )
				{
					// The current wave's entry, picked by m_NowWaveNum, decides which appearance
					// coroutine plays; an unknown kind only logs an error.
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
			
			// Same single-pass pattern: a half-second pause follows the appearance unless a skip
			// was requested meanwhile.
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

}
