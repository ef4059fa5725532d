using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Card thumbnail: the card picture, the frame of its rarity and a mark shown when flag is set.
/// A tap hands num to onClick (no onClick: no tap); a long press, when longTapType is not 0,
/// hands the master card id and the user id to onLongClick.
/// </summary>
public class BattleCardThum : MonoBehaviour
{
	[SerializeField] Image m_CardImage;
	[SerializeField] GameObject[] m_RarityFrames;
	[SerializeField] GameObject m_FlagMark;
	[SerializeField] Button m_Button;
	[SerializeField] UtilLongPress m_LongPress;

	uint m_MstCardId;
	uint m_UserId;
	int m_Num;
	Action<uint, uint> m_OnLongClick;
	Action<int> m_OnClick;

	void Awake()
	{
		m_Button.onClick.AddListener(OnClick);
		m_LongPress.m_OnLongPress.AddListener(OnLongClick);
	}

	/// <param name="state">Kept by the callers for the card's state; the thumbnail shows nothing for it.</param>
	public void Init(Sprite sprite, bool flag, int rarity, uint mstCardId, uint userId, uint state, Action<uint, uint> onLongClick, int longTapType, int num, Action<int> onClick)
	{
		m_CardImage.sprite = sprite;
		for (int i = 0; i < m_RarityFrames.Length; i++) m_RarityFrames[i].SetActive(i == rarity);
		m_FlagMark.SetActive(flag);
		m_MstCardId = mstCardId;
		m_UserId = userId;
		m_Num = num;
		m_OnLongClick = longTapType != 0 ? onLongClick : null;
		m_OnClick = onClick;
		m_Button.interactable = onClick != null;
		m_LongPress.interactabale = m_OnLongClick != null;
	}

	void OnClick()
	{
		if (m_OnClick != null) m_OnClick(m_Num);
	}

	void OnLongClick()
	{
		if (m_OnLongClick != null) m_OnLongClick(m_MstCardId, m_UserId);
	}
}
