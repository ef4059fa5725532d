/*
 * Parents each given card into the slot with the same index and routes its clicks by index to the
 * callbacks set through Init; a short click hides the group first.
 */
using System;
using UnityEngine;

// カードの一覧表示 (the five cards laid out in their slots)
public class PvPCardGroup : MonoBehaviour
{
	[SerializeField]
	private Transform[] m_CardSlots;
	private Action<int> m_OnClick;
	private Action<int> m_OnLongClick;

	public void Init(Action<int> onClick, Action<int> onLongClick)
	{
		m_OnClick = onClick;
		m_OnLongClick = onLongClick;
	}

	public void CardInit(CardInfo[] cards)
	{
		for (int i = 0; i < cards.Length; i++)
		{
			// Each pass needs its own copy, because lambdas that captured i would share one
			// variable and all report cards.Length.
			int index = i;
			cards[i].transform.SetParent(m_CardSlots[i], false);
			cards[i].transform.localPosition = Vector3.zero;
			cards[i].transform.localScale = Vector3.one;
			cards[i].SetClickCallback(card => OnClickCard(index));
		}
	}

	private void OnClickCard(int index)
	{
		gameObject.SetActive(false);
		m_OnClick(index);
	}

	public void OnLongClickCard(int index)
	{
		m_OnLongClick(index);
	}
}
