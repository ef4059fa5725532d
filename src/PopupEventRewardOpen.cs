/*
 * Shows a popup with the event points earned and one reward's icon, name and count, and runs a
 * stored callback when closed. The icon is created once and reused, and its setup waits in a
 * coroutine until the reward image has loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
public class PopupEventRewardOpen : MonoBehaviour
{
	[Header("報酬獲得ポイント数テキスト")]
	[SerializeField]
	private Text m_PointText;

	[SerializeField]
	[Header("報酬アイコンプレハブ")]
	private RewardItem m_IconPrefab;

	[Header("報酬アイコン生成親")]
	[SerializeField]
	private Transform m_IconParent;

	[SerializeField]
	[Header("報酬名・数")]
	private Text m_ItemText;

	private Action closeCallback;

	private RewardItem iconInstance;

	/// <summary>
	/// Polls once per frame until the image is set, so Init never gets a null image.
	/// </summary>
	private IEnumerator LoadRewardIcon(RewardData rewardData, RewardItem rewardIcon)
	{
		while (rewardData.Reward.Image == null)
		{
			yield return null;
		}
		rewardIcon.Init(rewardData.Reward.Image, 0, (BuildConfig.ItemCategory)rewardData.Reward.PresentType, rewardData.Reward.PresentValue);
		m_ItemText.text = rewardData.Reward.Text + " × " + NumberFormatter.Format(rewardData.Reward.PresentCount);
	}

	public void Open(RewardData rewardData, Action onClose)
	{
		closeCallback = onClose;
		if (iconInstance == null)
		{
			// Created only on the first Open; later opens reuse this icon.
			iconInstance = UnityEngine.Object.Instantiate(m_IconPrefab, m_IconParent, false);
		}
		m_PointText.text = string.Format(TextLocalizer.GetText(TextKeys.EventRewardPoint, string.Empty), NumberFormatter.Format(rewardData.Point));
		// Started on the battle manager because this popup is still inactive here, and Unity won't
		// start a coroutine on an inactive object.
		SingletonMonoBehaviour<BattleManager>.Instance.StartCoroutine(LoadRewardIcon(rewardData, iconInstance));
		base.gameObject.SetActive(true);
	}

	public void Close()
	{
		// Only invokes the callback; the popup is not deactivated here.
		if (closeCallback != null)
		{
			closeCallback();
		}
	}
}
