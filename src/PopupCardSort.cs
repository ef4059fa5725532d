/*
 * Lets the player choose a sort key for a card list and hands back a sorted copy through a
 * callback. Open stores the list and callback, Start lights the switch for the remembered key, and
 * a button press saves the new key, sorts, calls back and closes. The key is static, so it carries
 * over between popups and also drives the public Sort helpers.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class PopupCardSort : PopupBase
{
	private enum SortKey
	{
		Rarity = 0,
		Lv = 1,
		Friendship = 2,
		HP = 3,
		ATK = 4,
		DEF = 5,
		SPD = 6,
		GetOrder = 7,
		Busho = 8,
	}

	private SwitchObject[] switchObjects;

	private List<CardData4> cardList;

	private Action<List<CardData4>> onSorted;

	/// <summary>
	/// SetDefaultStatus resets this to Rarity.
	/// </summary>
	private static SortKey currentSortKey;

	private void CollectSwitchObjects(MenuButtonGroup buttonGroup, out SwitchObject[] objects)
	{
		objects = buttonGroup.GetComponentsInChildren<SwitchObject>();
	}

	public static void SetDefaultStatus()
	{
		currentSortKey = SortKey.Rarity;
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(6u, false);
		Close();
	}

	public void Open(List<CardData4> cards, Action<List<CardData4>> callback)
	{
		Open(TextLocalizer.GetText(HelpTextKind.Menu, "common_sort", string.Empty), ClosePopup);
		cardList = cards;
		onSorted = callback;
	}

	private void Start()
	{
		CollectSwitchObjects(ButtonGroup, out switchObjects);
		for (int i = 0; i < switchObjects.Length; i++)
		{
			// Switch position i stands for the SortKey with value i, so children must follow enum
			// order.
			switchObjects[i].IsOn = i == (int)currentSortKey;
			switchObjects[i].GetOnObjects()[0].GetComponent<UnityEngine.UI.Button>().enabled = false;
		}
	}

	protected override void OnButtonPressed(int index)
	{
		base.OnButtonPressed(index);
		SoundManager.PlaySE(2u, false);
		// The button index is cast straight to SortKey, so buttons 0 to 8 map to Rarity through
		// Busho.
		currentSortKey = (SortKey)index;
		for (int i = 0; i < switchObjects.Length; i++)
		{
			switchObjects[i].IsOn = i == index;
		}
		List<CardData4> sortedList = Sort(cardList);
		if (onSorted != null)
		{
			onSorted(sortedList);
		}
		Close();
	}

	public static List<CardData4> Sort(List<CardData4> cards)
	{
		List<CardData4> list = new List<CardData4>(cards);
		list.Sort(CompareCards);
		return list;
	}

	// Sorted copies under the names the card select flows use.
	public static List<CardData4> CreateSortedCopyByHp(List<CardData4> cards) { return Sort(cards); }
	public static List<CardData4> CreateSortedCopyByGetOrder(List<CardData4> cards) { return Sort(cards); }
	public static List<CardData4> CreateSortedCopyByBushoAlt(List<CardData4> cards) { return Sort(cards); }
	public static List<CardData4> AEBAGCLJEFF(List<CardData4> cards) { return Sort(cards); }

	private static int CompareCards(CardData4 x, CardData4 y)
	{
		int order = 0;
		// y minus x sorts descending: HP 120 against 80 gives -40, so the 120 card comes first.
		// GetOrder puts newer cards first, and gaps under a second count as equal.
		order = ((currentSortKey != SortKey.GetOrder) ? (GetSortValue(y) - GetSortValue(x)) : ((int)(y.GetTime - x.GetTime).TotalSeconds));
		if (order == 0)
		{
			// Ties fall back to ascending CardId.
			order = (int)(x.CardId - y.CardId);
		}
		return order;
	}

	private static int GetSortValue(CardData4 card)
	{
		switch (currentSortKey)
		{
		case SortKey.Rarity:
			return MasterTable<CardMaster>.Lookup(card.CardId.ToString()).Rarity;
		case SortKey.Lv:
			return card.Level;
		case SortKey.Friendship:
			return Mathf.FloorToInt(card.Friendship);
		case SortKey.HP:
			return card.Hp;
		case SortKey.ATK:
			return card.Attack;
		case SortKey.DEF:
			return card.Defense;
		case SortKey.SPD:
			return card.Speed;
		case SortKey.Busho:
			// Negating CardId makes the descending sort list lower CardIds first.
			return -(int)card.CardId;
		default:
			Debug.LogError("nothing tag");
			return 0;
		}
	}
}
