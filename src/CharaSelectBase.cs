using System;
using System.Collections.Generic;

/// <summary>
/// Base of the card select screens: the shown card list, its sort (PopupCardSort) and its sort
/// order. The order (descending or ascending) is kept across visits.
/// </summary>
public abstract class CharaSelectBase : BaseMenu
{
	static bool s_IsAscending;

	protected List<CardData4> userCardList = new List<CardData4>();

	/// <summary>True while the list is rebuilt because only the order changed.</summary>
	protected bool isChangeSortOrder;

	/// <summary>Builds the shown list; the base only reports the end.</summary>
	protected virtual void CreateCardList(Action createEndCallback = null)
	{
		if (createEndCallback != null) createEndCallback();
	}

	/// <summary>PopupCardSort sorts descending; in ascending order the list is reversed.</summary>
	protected void SortOrderListUpdate(List<CardData4> list)
	{
		if (s_IsAscending) list.Reverse();
	}

	protected void OnClickSort()
	{
		SoundManager.PlaySE(2u, false);
		PopupManager.ShowPopupCardSort(userCardList, sorted =>
		{
			userCardList = sorted;
			SortOrderListUpdate(userCardList);
			CreateCardList();
		});
	}

	protected void OnClickSortOrder()
	{
		SoundManager.PlaySE(2u, false);
		s_IsAscending = !s_IsAscending;
		userCardList.Reverse();
		isChangeSortOrder = true;
		CreateCardList();
	}
}
