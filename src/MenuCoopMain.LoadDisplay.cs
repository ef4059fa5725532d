/*
 * Fills the coop menu's labels, icons and buttons from m_Data, then loads the reward, background
 * and optional event-banner images one after another as a coroutine. Each loader callback writes
 * its sprite into a UI field and records the asset key in m_uKey. Only after every load step has
 * yielded is onComplete handed to ScreenManager.SortFromNonCompletedData.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuCoopMain : BaseMenu
{
	/// <summary>
	/// Must be run with StartCoroutine to advance; a null onComplete is allowed and simply skipped
	/// at the end.
	/// </summary>
	private IEnumerator LoadDisplay(Action onComplete)
	{
		this.m_PersonPointText.text = string.Format(TextLocalizer.GetText("mst_chara_id", "multi"), NumberFormatter.Format(this.m_Data.PersonRankingData.point));
		this.m_PersonNextPointText.text = string.Format(TextLocalizer.GetText("lastUpdateTime", string.Empty), NumberFormatter.Format(this.m_Data.GetPersonReward().remainingTime));
		// If the ranking lock reports unlocked, a fixed text is shown. Otherwise the ranking is
		// formatted, and a ranking of zero is replaced by a fixed string instead of showing "0".
		this.m_RankingText.text = ((!this.m_Data.GetRankingUnLockLevel().IsUnLocked()) ? string.Format(TextLocalizer.GetText("/webview/help/", string.Empty), (this.m_Data.PersonRankingData.ranking == 0u) ? "com.unity3d.player.UnityPlayer" : NumberFormatter.Format(this.m_Data.PersonRankingData.ranking)) : TextLocalizer.GetText("helpTransition", string.Empty));
		this.m_EventPeriodText.text = this.m_Data.GetMultiPeriod().GetPeriod();
		this.m_PersonRewardIcon.SetActive(this.m_Data.PersonRankingData.rankingRewardAchieved);
		this.m_RankingRewardIcon.SetActive(this.m_Data.PersonRankingData.assistRankingRewardAchieved);
		this.m_BossButton.SetActive(this.m_Data.IsBossMode);
		if (this.m_PersonRewardParent.childCount != 0)
		{
			// Destroy takes effect at the end of the frame, so childCount stays the same during
			// this loop and every old reward item is reached.
			for (int i = 0; i < this.m_PersonRewardParent.childCount; i++)
			{
				UnityEngine.Object.Destroy(this.m_PersonRewardParent.GetChild(i).gameObject);
			}
		}
		// A banner id of zero creates no reward item and clears the name text.
		if (this.m_Data.GetPersonReward().GetBannerId() == 0u)
		{
			this.m_PersonRewardNameText.text = string.Empty;
		}
		else
		{
			RewardItem component = UnityEngine.Object.Instantiate<RewardItem>(this.m_RewardPrefab, this.m_PersonRewardParent, true);
			// Yields until the item load finishes; the callback then fills the item created above.
			yield return UserSession.LoadItemsByCount((BuildConfig.ItemCategory)this.m_Data.PersonRankingData.GetRewardType(), this.m_Data.GetDisplayReward().GetBannerId(), delegate(string mainText, ulong assetId, Sprite sprite)
			{
				component.SetInfoFromBanner(mainText, sprite);
				this.m_uKey.Add(assetId);
			});
		}
		yield return this.StartCoroutine(SpriteLoader.LoadBackground(this.m_Data.StageInfo.GetBackgroundId(), delegate(ulong key, ResourceHandle asset, Sprite sprite)
		{
			this.m_BG.sprite = sprite;
			this.m_BG.SetNativeSize();
			this.m_uKey.Add(key);
		}));
		bool isEvent = this.IsEventSession();
		if (isEvent)
		{
			yield return this.StartCoroutine(SpriteLoader.LoadEventBanner(this.m_Data.GetMultiPeriod().eventId, delegate(ulong key, ResourceHandle asset, Sprite sprite)
			{
				this.m_BannerImage.sprite = sprite;
				this.m_uKey.Add(key);
			}));
		}
		this.m_BannerImage.gameObject.SetActive(isEvent);
		// Index 0 picks the event sprite and index 1 the non-event sprite; the story button below
		// uses the same pattern.
		ImageHelper.SetAtlasSprite(this.m_QuestButton.image, this.m_QuestButtonSprites[(!isEvent) ? 1 : 0], true);
		this.m_QuestButton.enabled = isEvent;
		this.m_StoryButton.enabled = this.m_Data.StageInfo.IsHostOrCoopStage();
		ImageHelper.SetAtlasSprite(this.m_StoryButton.image, this.m_StoryButtonSprites[(!this.m_Data.StageInfo.IsHostOrCoopStage()) ? 1 : 0], false);
		Color color = Color.white;
		// Assist stages dim the story label to 80% opacity.
		color.a = ((!this.m_Data.StageInfo.IsChangeDataAssist) ? 1f : 0.8f);
		this.m_StoryButtonText.color = color;
		ScreenManager.SortFromNonCompletedData(delegate()
		{
			if (onComplete != null)
			{
				onComplete();
			}
		});
		yield break;
	}
}
