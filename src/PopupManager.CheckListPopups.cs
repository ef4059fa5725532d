/*
 * Nested helper classes open specific popups for PopupManager. Each holds the values its popup
 * needs, creates the popup from a prefab name, opens it with those values and adds it to the
 * shared openPopups list. Callers must set the fields first, because Open reads them at call time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class CardRarePopupFactory
	{
		internal void AddAlbumPopup(PopupManager manager)
		{
			string message = TextLocalizer.GetText("unitedit_addalbum_popup_text", string.Empty);
			// Caption and Callback come from this object's own members, so they must be assigned
			// before this method runs.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("PopupNameList", manager, false);
			NamePopup.Open(TextLocalizer.GetText("unitedit_addalbum_popup_title", string.Empty), message, Caption, Callback, true);
			// Adding after Open means a popup whose Open throws is never tracked in openPopups.
			PopupManager.openPopups.Add(NamePopup);
		}
	}

	private sealed class CheckListPopups
	{
		internal PopupCheckList Popup;
		internal string Title;
		internal string Caption;
		/// <summary>
		/// Passed unchanged to PopupCheckList.Open, which receives the confirm result as a bool.
		/// </summary>
		internal System.Action<bool> Callback;

		internal void AddSellConfirmPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCheckList>("PopupCheckList", manager, false);
			Popup.Open(Title, TextLocalizer.GetText("unitedit_sell_rair_check_text_1", string.Empty), TextLocalizer.GetText("unitedit_sell_rair_check_text_2", string.Empty), Caption, Callback);
			PopupManager.openPopups.Add(Popup);
		}
	}

	private sealed class CorrelationReadPopups
	{
		internal PopupCorrelationRead Popup;
		internal UnionBannerData ReadData;
		internal System.Action OnDone;

		internal void AddReadPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCorrelationRead>("PopupCorrelationRead", manager, false);
			// ReadData and OnDone are handed over as they are, so assign them before calling.
			Popup.Open(ReadData, OnDone);
			PopupManager.openPopups.Add(Popup);
		}
	}

	private sealed partial class PopupOpenerAgeCheck
	{
		internal PopupShopAgeCheck Popup;
		internal string Message;
		/// <summary>
		/// Receives an int selection from the popup, while OnClosed is a separate close
		/// notification.
		/// </summary>
		internal System.Action<int> OnSelected;
		internal System.Action OnClosed;

		internal void AddShopAgeCheckPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupShopAgeCheck>("PopupShopAgeCheck", manager, false);
			Popup.Open(Message, OnSelected, OnClosed);
			PopupManager.openPopups.Add(Popup);
		}
	}
}
