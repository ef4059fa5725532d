/*
 * Coroutine that fills the coop menu from m_Data: point, rank and period labels, reward icons and
 * the boss button, then the personal reward slot, background, event banner and quest and story
 * buttons, before fading the screen in. Each loading step is yielded, so the steps finish in order
 * and the fade starts only after all of them. Callers must run it with StartCoroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public partial class MenuCoopMain : BaseMenu
{

	public IEnumerator Initialize(Action onComplete)
	{
		// 人
		m_PersonPointText.text = string.Format(TextLocalizer.GetText(POINT_KEY_36, "{0}<size=36>pt</size>"), NumberFormatter.NCLBKHLNDNG(m_Data.FNKPLMLDOPF.HPLGDFANCEK));
		m_PersonNextPointText.text = string.Format(TextLocalizer.GetText(POINT_KEY_24, ""), NumberFormatter.NCLBKHLNDNG(m_Data.FNKPLMLDOPF.GLCBFPPGKCI));
		// When JLEKHCHNCAI is true, the aggregation text replaces the rank; a rank of 0 shows "- "
		// instead of a number.
		m_RankingText.text = m_Data.FNKPLMLDOPF.JLEKHCHNCAI ? TextLocalizer.GetText(AGGREGATION_KEY, "") : string.Format(TextLocalizer.GetText(RANK_KEY, ""), m_Data.FNKPLMLDOPF.CCNFNGOPEKC != 0 ? NumberFormatter.NCLBKHLNDNG(m_Data.FNKPLMLDOPF.CCNFNGOPEKC) : "- ");
		m_EventPeriodText.text = m_Data.IDNKKCFPPKI.NANEGLMPPOD;

		m_PersonRewardIcon.SetActive(m_Data.FNKPLMLDOPF.HEKFIBEIMJC);
        m_RankingRewardIcon.SetActive(m_Data.FNKPLMLDOPF.LPHKFCCENOM);

        m_BossButton.SetActive (m_Data.NLEIOEPMEGB);

		// Removes reward entries left by an earlier call so that repeated initialization doesn't
		// stack them.
		if ( m_PersonRewardParent.childCount > 0 )
		for (int i = m_PersonRewardParent.childCount - 1; i >= 0; i--)
		{
			Destroy(m_PersonRewardParent.GetChild(i).gameObject);
		}

		// A count of 0 means no personal reward: the name is cleared and no prefab is created.
		if ( m_Data.FNKPLMLDOPF.GPNKCCEMOCG == 0 )
		{
			m_PersonRewardNameText.text = string.Empty;
		}
		else
		{
			var rewardItem = Instantiate(m_RewardPrefab, m_PersonRewardParent, false);
			// The entry is created before the load so the callback can fill it.
			yield return UserSession.LoadItemsByCount((BuildConfig.ItemCategory)m_Data.FNKPLMLDOPF.AENNAGEAFLL, m_Data.FNKPLMLDOPF.GPNKCCEMOCG, (name, id, sprite) =>
			{
				rewardItem.SetRewardData(name, id, sprite);
			});
		}

		yield return StartCoroutine(SpriteLoader.DPHCPIELFNL(m_Data.IDNKKCFPPKI.MKOGHOJBNKL, (id, type, sprite) =>
		{
			m_BG.sprite = sprite;
		}));
		
		// イベント
		var isActiveEvent = IsEventSession();
		if ( isActiveEvent )
		{
			yield return StartCoroutine(SpriteLoader.BJMEPCBGKEA(m_Data.IDNKKCFPPKI.AELNEMINFHN, (id, type, sprite) => 
			{
				m_BannerImage.sprite = sprite;
			}));
		}

		m_BannerImage.gameObject.SetActive(isActiveEvent);
		// Sprite index 0 is the active look and index 1 the inactive one; the story button uses
		// the same order.
		ImageHelper.SetAtlasSprite(m_QuestButton.image, isActiveEvent ? m_QuestButtonSprites[0] : m_QuestButtonSprites[1], false);
		m_QuestButton.enabled = isActiveEvent;

		m_StoryButton.enabled = m_Data.IDNKKCFPPKI.ONLKJJCGLLH;
		ImageHelper.SetAtlasSprite(m_StoryButton.image, m_Data.IDNKKCFPPKI.ONLKJJCGLLH ? m_StoryButtonSprites[0] : m_StoryButtonSprites[1], false);
		var color = Color.white;
		// Dims the story label to 0.8 alpha when the story isn't available.
		color.a = m_Data.IDNKKCFPPKI.ONLKJJCGLLH ? 1 : 0.8f;
		m_StoryButtonText.color = color;

		ScreenManager.FadeIn(() => 
		{
			// onComplete may be null.
			if (onComplete != null) onComplete();
		});
	}
}
