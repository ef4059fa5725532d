/*
 * Nested helper classes each hold the arguments for one popup and then open it. Each open method
 * creates the named prefab through PopupManager.InstantiatePopup, passes its stored fields to the
 * popup's Open or Init, and adds the popup to PopupManager.openPopups. The fields are read only
 * when the open method runs, so callers set them first.
 */
using System;
using System.Collections.Generic;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class SkinShipBreakAwayPopupLauncher
    {
        internal void OpenSkinShipBreakAwayPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("PopupSkinShipBreakAwayList", manager, false);
            Popup.Open(Title, Description, Callback);
            PopupManager.openPopups.Add(Popup);
        }
    }

    private sealed class AdvRewardContext
    {
        internal PopupADVReward Popup;
        internal string Title;
        internal string Message;
        internal List<RewardPresentEntry> Rewards;
        internal Action OnClose;

        internal void OpenAdvRewardPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupADVReward>("PopupADVReward", manager, false);
            // OnClose is handed to the popup; this context never invokes it itself.
            Popup.Open(Title, Message, Rewards, OnClose);
            PopupManager.openPopups.Add(Popup);
        }
    }

    private sealed partial class HelpSelectCapture
    {
        internal PopupHelpSelect Popup;
        internal int SelectedIndex;
        internal Action<FriendProfile> OnSelected;
        internal Action OnCancel;

        internal void OpenBattleHelpSelect(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupHelpSelect>("PopupBattleHelpSelect", manager, false);
            // Init receives the stored index and both callbacks unchanged.
            Popup.Init(SelectedIndex, OnSelected, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }
    }
}
