/*
 * Three nested helpers each create a popup through InstantiatePopup by its name, open it with the
 * data and callback they hold, and then add it to the shared openPopups list. Their fields must be
 * set before the show method runs, because Open receives them at that moment.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class CardFilterContext
    {
        internal void ShowCardFilterPopup(PopupManager manager)
        {
            CardFilterPopup = InstantiatePopup<PopupCardFilter>("PopupCardFilter", manager, false);
            // CardIds and Callback are read here, so they have to be assigned before
            // ShowCardFilterPopup is called.
            CardFilterPopup.Open(CardIds, Callback);
            openPopups.Add(CardFilterPopup);
        }
    }

    private sealed class CharaFilterPopupOpener
    {
        internal PopupCharaFilter CharaFilterPopup;
        internal Action<bool> OnResult;

        internal void ShowCharaFilterPopup(PopupManager manager)
        {
            CharaFilterPopup = InstantiatePopup<PopupCharaFilter>("PopupCharaFilter", manager, false);
            // OnResult is passed to Open exactly as stored, even if it is still null.
            CharaFilterPopup.Open(OnResult);
            openPopups.Add(CharaFilterPopup);
        }
    }

    private sealed partial class CardPopupFactory
    {
        internal PopupCardSort CardPopup;
        internal List<CardData4> Cards;
        internal Action<List<CardData4>> OnCardsSelected;

        internal void ShowCardSortPopup(PopupManager manager)
        {
            CardPopup = InstantiatePopup<PopupCardSort>("PopupCardSort", manager, false);
            // Cards and OnCardsSelected go to Open in this order, matching its parameter list.
            CardPopup.Open(Cards, OnCardsSelected);
            openPopups.Add(CardPopup);
        }
    }
}
