/*
 * Two nested holders store arguments for a shop list popup and a stone breakdown popup; the first
 * instantiates its popup through the manager, opens it with its stored fields, then records it as
 * open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager> {
    private sealed class ShopListPopupCalls {
        internal PopupShopList Popup;
        internal string Message;
        internal List<GameDataRecord> Items;
        internal Action<uint, int, string> OnSelected;
        internal List<ShopBannerRecord> Filters;
        internal Action OnClosed;

        internal void ShowShopListPopup(PopupManager manager)
        {
        Popup = InstantiatePopup<PopupShopList>("PopupShopList", manager, false);
        Popup.Open(Message, Items, OnSelected, Filters, OnClosed);
        // Tracking happens only after Open returns, so a popup whose Open throws is never added to
        // openPopups.
        openPopups.Add(Popup);
        }
    }

    private sealed partial class ShopStoneBreakDownOpener {
        internal PopupShopStoneBreakDown Popup;
        internal string Message;
        internal int Level;
        internal int Amount;
        internal int Index;
        internal Action OnClose;
    }
}
