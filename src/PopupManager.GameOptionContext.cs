/*
 * Nested opener classes each create a popup from a named prefab through InstantiatePopup, open it
 * with values stored in their fields, and add it to the shared static openPopups list. Callers
 * must fill these fields before calling the Add method, because they are read only when the popup
 * opens.
 */
using UnityEngine;
using System;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class AreaDetailOpener
    {
        internal void AddAreaDetailPopup(PopupManager manager)
        {
            Area = PopupManager.InstantiatePopup<PopupAreaDetail>("PopupAreaDetail", manager, false);
            // The area detail popup is the only one here that gets Init before Open.
            Area.Init();
            Area.Open(string.Empty, Context, OnClose);
            PopupManager.openPopups.Add(Area);
        }
    }

    private sealed class GameOptionContext
    {
        internal PopupGameOption GameOption;
        /// <summary>
        /// This callback is read when AddGameOptionPopup runs, so a later assignment never reaches
        /// the opened popup.
        /// </summary>
        internal Action OnClose;

        internal void AddGameOptionPopup(PopupManager manager)
        {
            GameOption = PopupManager.InstantiatePopup<PopupGameOption>("PopupGameOption", manager, false);
            GameOption.Open(OnClose);
            PopupManager.openPopups.Add(GameOption);
        }
    }

    private sealed partial class ConfirmPopupOpener
    {
        internal PopupDataConfirm CurrentPopup;
        internal string Title;
        internal string Message;
        /// <summary>
        /// OptionA and OptionB are passed to Open unchanged.
        /// </summary>
        internal int OptionA;
        internal int OptionB;
        internal Action OnConfirm;
        internal Action OnCancel;

        internal void AddDataConfirmPopup(PopupManager manager)
        {
            CurrentPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("PopupDataConfirm", manager, false);
            CurrentPopup.Open(Title, Message, OptionA, OptionB, OnConfirm, OnCancel);
            // The popup is recorded in the list only after Open returns.
            PopupManager.openPopups.Add(CurrentPopup);
        }
    }
}
