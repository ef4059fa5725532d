/*
 * Coroutine run between waves. It plays the enemy out and in transitions one after another unless
 * the wave's NextMoveType is 3. It then adds the wave's end rewards to the running total and shows
 * them, calling onAction only once the panel is done. With no rewards, it calls onAction at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	private IEnumerator NextMoveUIAction(Action onAction)
	{
		if (this.m_battleData.StageWaveParam[this.m_NowWaveNum].NextMoveType != 3U)
		{
			yield return base.StartCoroutine(this.NextMoveUIOutEnemy());
			yield return base.StartCoroutine(this.NextMoveUIInEnemy());
		}
		if (this.m_battleData.StageWaveParam[this.m_NowWaveNum].EndRewardItemList.Count > 0)
		{
			List<RewardPresentEntry> rewards = this.m_battleData.StageWaveParam[this.m_NowWaveNum].EndRewardItemList;
			// The running total is created lazily on the first wave that has rewards.
			if (this.m_GetRewardData == null)
			{
				this.m_GetRewardData = new List<RewardPresentEntry>();
			}
			int j = 0;
			while (j < rewards.Count)
			{
				// Entries that MatchesIdentityAndSlot judges equal are merged by adding their
				// counts. For example, an existing count of 2 plus a wave reward of 3 gives 5.
				int index = this.m_GetRewardData.FindIndex((RewardPresentEntry entry) => this.MatchesIdentityAndSlot(entry, rewards[j]));
				if (index != -1)
				{
					this.m_GetRewardData[index].RewardCount += rewards[j].RewardCount;
				}
				else
				{
					this.m_GetRewardData.Add(rewards[j]);
				}
				j++;
			}
			// The panel shows only this wave's rewards, not the running total.
			this.m_WaveEndObj.Disp(this.m_battleData.StageWaveParam[this.m_NowWaveNum].EndRewardItemList, delegate()
			{
				this.m_WaveEndObj.Hide();
				onAction();
			});
		}
		else
		{
			onAction();
		}
		yield break;
	}
}
