/*
 * Coroutine that fills a reward entry's image and text, taking them from cached card data when the
 * entry is an already-cached card, otherwise yielding on a load whose callback receives the
 * result; either way, onLoaded runs afterwards.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class MenuCoopReward : BaseMenu
{
	#region SetLoadItemData
	private IEnumerator SetLoadItemData(RewardPresentEntry rewardItem, MenuRewardListItem.RewardCategory recordQueueType, System.Action onLoaded = null)
	{
		// Only type 3 entries whose sprite is already cached skip loading.
		if (rewardItem.PresentType == 3 && m_CardSpriteList.ContainsKey(rewardItem.PresentValue))
		{
			/*カード情報がすでに取得済みなら*/
			rewardItem.Image = m_CardSpriteList[rewardItem.PresentValue];
			// Point rewards take names from the point list; every other category uses the rank
			// list.
			rewardItem.Text = (recordQueueType == MenuRewardListItem.RewardCategory.Point) ? m_PointCardNameList[rewardItem.PresentValue] : m_RankCardNameList[rewardItem.PresentValue];
			if (onLoaded != null)	onLoaded();
		}
		else
		{
			/*カード情報未取得なら取得しに行く*/
			CardSpriteLoader.CardLoadContext context = new CardSpriteLoader.CardLoadContext { Owner = new CardSpriteLoader { Owner = this }, Item = rewardItem, DisplayMode = recordQueueType };
			// The context carries the entry and category so RegisterSelectedCard can fill that
			// entry.
			yield return UserSession.LoadItemsByCount((BuildConfig.ItemCategory)rewardItem.PresentType, rewardItem.PresentValue, context.RegisterSelectedCard);
			// Runs only after the load coroutine finishes.
			if (onLoaded != null)	onLoaded();
		}
	}
	#endregion
}
