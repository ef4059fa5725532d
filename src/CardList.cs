using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scrolling list of cards: one CardGridItem per card, built from the item template.
/// </summary>
public class CardList : MonoBehaviour
{
	[SerializeField] ItemListCreator m_ItemListCreator;
	[SerializeField] UtilScrollRectSe m_ScrollRectSe;
	[SerializeField] CardGridItem m_ItemTemplate;
	[SerializeField] Transform m_ItemRoot;

	readonly List<CardGridItem> m_Items = new List<CardGridItem>();
	bool m_DispAdd;

	public ItemListCreator GetItemListCreator { get { return m_ItemListCreator; } }

	public UtilScrollRectSe GetScrollRectSe { get { return m_ScrollRectSe; } }

	public List<CardGridItem> GetItemList() { return m_Items; }

	public void UserListCreate(List<CardData4> cards, List<Action<CardGridItem>> clickCallbacks, Action<int, CardGridItem> onInitItem, int initCount, List<Action<CardGridItem>> longClickCallbacks, Action onEnd)
	{
		StopAllCoroutines();
		foreach (var item in m_Items) Destroy(item.gameObject);
		m_Items.Clear();
		StartCoroutine(CreateItems(cards, clickCallbacks, onInitItem, initCount, longClickCallbacks, onEnd));
	}

	public void UserListCreate(List<CardData4> cards, List<Action<CardGridItem>> clickCallbacks, int initCount, List<Action<CardGridItem>> longClickCallbacks, Action onEnd, bool dispAdd = true)
	{
		m_DispAdd = dispAdd;
		UserListCreate(cards, clickCallbacks, null, initCount, longClickCallbacks, onEnd);
	}

	/// <summary>Refills the existing items with new cards, creating or removing items as needed.</summary>
	public void UserListUpdate(List<CardData4> cards, List<Action<CardGridItem>> clickCallbacks, int initCount, List<Action<CardGridItem>> longClickCallbacks, Action onEnd)
	{
		while (m_Items.Count > cards.Count)
		{
			Destroy(m_Items[m_Items.Count - 1].gameObject);
			m_Items.RemoveAt(m_Items.Count - 1);
		}
		for (int i = 0; i < m_Items.Count; i++) SetItem(m_Items[i], i, cards, clickCallbacks, longClickCallbacks, null);
		StartCoroutine(CreateItems(cards, clickCallbacks, null, initCount, longClickCallbacks, onEnd));
	}

	/// <summary>The first initCount items are made at once, the rest one per frame; onEnd runs after the last.</summary>
	IEnumerator CreateItems(List<CardData4> cards, List<Action<CardGridItem>> clickCallbacks, Action<int, CardGridItem> onInitItem, int initCount, List<Action<CardGridItem>> longClickCallbacks, Action onEnd)
	{
		for (int i = m_Items.Count; i < cards.Count; i++)
		{
			if (i >= initCount) yield return null;
			CardGridItem item = Instantiate(m_ItemTemplate);
			item.transform.SetParent(m_ItemRoot, false);
			item.gameObject.SetActive(true);
			m_Items.Add(item);
			SetItem(item, i, cards, clickCallbacks, longClickCallbacks, onInitItem);
		}
		if (onEnd != null) onEnd();
	}

	void SetItem(CardGridItem item, int index, List<CardData4> cards, List<Action<CardGridItem>> clickCallbacks, List<Action<CardGridItem>> longClickCallbacks, Action<int, CardGridItem> onInitItem)
	{
		item.Set(index, cards[index], clickCallbacks != null ? clickCallbacks[index] : null, longClickCallbacks != null ? longClickCallbacks[index] : null);
		item.SetDispAdd(m_DispAdd);
		if (onInitItem != null) onInitItem(index, item);
	}

	/// <summary>Runs the item setup again on every item (masks after a mode change).</summary>
	public void UpdataDispItem(Action<int, CardGridItem> onInitItem)
	{
		for (int i = 0; i < m_Items.Count; i++) onInitItem(i, m_Items[i]);
	}

	/// <summary>Switches every item between the plain and the added-information display.</summary>
	public void OnDispAddChange(bool soundPlay)
	{
		if (soundPlay) SoundManager.PlaySE(2u, false);
		m_DispAdd = !m_DispAdd;
		foreach (var item in m_Items) item.SetDispAdd(m_DispAdd);
	}

	public void OnDispChange(bool show)
	{
		gameObject.SetActive(show);
	}
}
