/*
 * Shows one deck's card images at a time. Init stores the decks, sprites and callbacks and draws
 * the starting page; a flick steps the page with wrap-around and reports it; a tap reports a
 * slot's card and user-card ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 部隊表示 (one deck page at a time; a flick turns the page, a card tap opens its detail)
public class BattleDeck : MonoBehaviour
{
	[SerializeField]
	private Image[] m_CardImages;
	private List<DeckData> m_Decks;
	private Dictionary<uint, Sprite> m_CardSprites;
	private Action<int> m_OnPageChanged;
	private Action<uint, uint> m_OnCardDetail;
	private int m_PageCount;
	private int m_Page;

	public void DeckInit(int pageCount)
	{
		m_PageCount = pageCount;
	}

	public void Init(List<DeckData> decks, Dictionary<uint, Sprite> charaSprites, Dictionary<uint, Sprite> cardSprites, int page, Action<int> onPageChanged, Action<uint, uint> onCardDetail)
	{
		m_Decks = decks;
		m_CardSprites = cardSprites;
		m_OnPageChanged = onPageChanged;
		m_OnCardDetail = onCardDetail;
		// The page count comes from the decks given, whatever DeckInit set before.
		m_PageCount = decks.Count;
		MovePage(page);
	}

	public void MovePage(int page)
	{
		m_Page = page;
		List<uint> ids = m_Decks[page].CardIds;
		for (int i = 0; i < m_CardImages.Length; i++)
		{
			Sprite sprite = null;
			// A slot shows only with a nonzero id that has a sprite, so ids [101, 0] on five
			// images show at most slot 0.
			bool show = i < ids.Count && ids[i] != 0 && m_CardSprites.TryGetValue(ids[i], out sprite);
			m_CardImages[i].sprite = sprite;
			m_CardImages[i].gameObject.SetActive(show);
		}
	}

	// フリック (direction -1 / +1, wrapping around)
	public void OnFlick(int direction)
	{
		// Adding the count keeps the sum positive: page 0 of 3 flicked by -1 gives (0 - 1 + 3) % 3
		// = 2.
		MovePage((m_Page + direction + m_PageCount) % m_PageCount);
		m_OnPageChanged(m_Page);
	}

	public void OnCardTap(int slot)
	{
		DeckData deck = m_Decks[m_Page];
		m_OnCardDetail(deck.CardIds[slot], deck.UserCards[slot].UserCardId);
	}
}
