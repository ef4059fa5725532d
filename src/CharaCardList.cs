using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cards of one album character: a CardInfo per card of the character, marked when it is in the
/// album; a tap hands the CardInfo to onClick. onEnd runs when all are shown.
/// </summary>
public class CharaCardList : MonoBehaviour
{
	[SerializeField] CardInfo m_CardPrefab;
	[SerializeField] Transform m_Root;

	readonly List<CardInfo> m_Cards = new List<CardInfo>();

	public void InitAlbum(ListEntry2 chara, Action<CardInfo> onClick, Action onEnd)
	{
		StartCoroutine(InitAlbumRoutine(chara, onClick, onEnd));
	}

	IEnumerator InitAlbumRoutine(ListEntry2 chara, Action<CardInfo> onClick, Action onEnd)
	{
		foreach (CardInfo old in m_Cards) Destroy(old.gameObject);
		m_Cards.Clear();
		foreach (CardData3 card in chara.UserCards)
		{
			CardInfo info = Instantiate(m_CardPrefab);
			info.transform.SetParent(m_Root, false);
			info.gameObject.SetActive(true);
			m_Cards.Add(info);
			yield return info.Init(card.CardMasterId, 0);
			info.SetAlbumFlag(card.IsInAlbum);
			info.SetClickCallback(onClick);
		}
		if (onEnd != null) onEnd();
	}
}
