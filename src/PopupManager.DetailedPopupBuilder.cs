/*
 * Builds and opens modal popups for PopupManager through three nested builder classes that follow
 * one sequence. Each Create method makes a popup through PopupManager.InstantiatePopup with a
 * string key, the manager and a bool, fills it through one of its show methods, and adds it to the
 * static PopupManager.openPopups list. Callers must set a builder's fields first, because each
 * Create method reads them only when it runs. ConfirmPopupBuilder passes fixed numbers and nulls
 * and then applies its Raycast field. DetailedPopupBuilder forwards all of its fields unchanged,
 * and FriendListPopupLauncher opens sort popups with a selection callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class ConfirmPopupBuilder
    {
        /// <summary>
        /// Stores the new popup in Popup and replaces any earlier reference there. The earlier
        /// popup is not removed from openPopups, so openPopups still tracks every popup created.
        /// ShowWithButtonMask gets 1 in both numeric slots. OnClose takes the slot where
        /// DetailedPopupBuilder passes OnConfirm, and the cancel slot gets null. Raycast is applied
        /// last, through EnableWindowRaycast, after the popup is already registered.
        /// </summary>
        internal void CreateGachaConsumeItemPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("gacha_consume_item_mai", manager, true);
            Popup.ShowWithButtonMask(Title, Message, null, 1, OnClose, null, 1);
            PopupManager.openPopups.Add(Popup);
            Popup.EnableWindowRaycast(Raycast);
        }

        /// <summary>
        /// Same sequence as above, but with a false flag, 0 in the last numeric slot and
        /// ToggleWindowRaycast. This class uses five different raycast calls (EnableWindowRaycast,
        /// ToggleWindowRaycast, SetWindowRaycastTarget, ApplyWindowRaycast, SetWindowsRaycast).
        /// Swapping one for another changes which popup member receives Raycast.
        /// </summary>
        internal void CreateDefaultConfirmPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("/", manager, false);
            Popup.ShowWithButtonMask(Title, Message, null, 1, OnClose, null, 0);
            PopupManager.openPopups.Add(Popup);
            Popup.ToggleWindowRaycast(Raycast);
        }

        /// <summary>
        /// Differs from CreateOptionTextPopup only in its key and in passing false instead of true.
        /// Both use ShowWithButtonMask with 0 and 0 and end with SetWindowRaycastTarget.
        /// </summary>
        internal void CreateSoundEffectPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("se_", manager, false);
            Popup.ShowWithButtonMask(Title, Message, null, 0, OnClose, null, 0);
            // Nothing here checks openPopups for an existing entry, so calling this method twice
            // adds two separate popups.
            PopupManager.openPopups.Add(Popup);
            Popup.SetWindowRaycastTarget(Raycast);
        }

        internal void CreateOptionTextPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("option_text", manager, true);
            Popup.ShowWithButtonMask(Title, Message, null, 0, OnClose, null, 0);
            PopupManager.openPopups.Add(Popup);
            Popup.SetWindowRaycastTarget(Raycast);
        }

        /// <summary>
        /// Uses Open instead of ShowWithButtonMask. All three show methods in this file take the
        /// same seven arguments in the same order, so Title, Message and OnClose land in the same
        /// positions whichever one is chosen.
        /// </summary>
        internal void CreateCardDataPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("cardData", manager, true);
            Popup.Open(Title, Message, null, 0, OnClose, null, 0);
            PopupManager.openPopups.Add(Popup);
            Popup.SetWindowRaycastTarget(Raycast);
        }

        /// <summary>
        /// ShowPartialButtons gets 1 in both numeric slots. The raycast goes through
        /// ToggleWindowRaycast, as in CreateDefaultConfirmPopup.
        /// </summary>
        internal void CreateFriendTypePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("friendType", manager, true);
            Popup.ShowPartialButtons(Title, Message, null, 1, OnClose, null, 1);
            PopupManager.openPopups.Add(Popup);
            Popup.ToggleWindowRaycast(Raycast);
        }

        /// <summary>
        /// The key string is passed exactly as written. ShowPartialButtons gets 1 and then 0, and
        /// the raycast goes through ApplyWindowRaycast. CreateEventStoryPopup is the only other
        /// method here that uses that call.
        /// </summary>
        internal void CreateNoButtonPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("いいえ", manager, true);
            Popup.ShowPartialButtons(Title, Message, null, 1, OnClose, null, 0);
            PopupManager.openPopups.Add(Popup);
            Popup.ApplyWindowRaycast(Raycast);
        }

        /// <summary>
        /// SetWindowsRaycast, with the plural spelling, is a separate member from
        /// SetWindowRaycastTarget. Here it follows ShowWithButtonMask with 0 and then 1.
        /// </summary>
        internal void CreateMultiBuyErrorPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("multi buy error", manager, true);
            Popup.ShowWithButtonMask(Title, Message, null, 0, OnClose, null, 1);
            PopupManager.openPopups.Add(Popup);
            Popup.SetWindowsRaycast(Raycast);
        }

        /// <summary>
        /// Open gets 1 and 1 here, the same numbers CreateCommonConfirmPopup uses. The two methods
        /// differ in key, flag and raycast call.
        /// </summary>
        internal void CreateVoiceDeletePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("voice_delete_popup_title", manager, true);
            Popup.Open(Title, Message, null, 1, OnClose, null, 1);
            PopupManager.openPopups.Add(Popup);
            Popup.ToggleWindowRaycast(Raycast);
        }

        internal void CreateGachaOnceLimitPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("gacha_once_limit_result_popup_title", manager, true);
            Popup.ShowWithButtonMask(Title, Message, null, 0, OnClose, null, 0);
            PopupManager.openPopups.Add(Popup);
            Popup.SetWindowRaycastTarget(Raycast);
        }

        /// <summary>
        /// ShowPartialButtons with 0 and 0 and a true flag. Only the key and the show method
        /// separate this from CreateGachaOnceLimitPopup.
        /// </summary>
        internal void CreateDecorViewPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("getDecorView", manager, true);
            Popup.ShowPartialButtons(Title, Message, null, 0, OnClose, null, 0);
            PopupManager.openPopups.Add(Popup);
            Popup.SetWindowRaycastTarget(Raycast);
        }

        internal void CreateProgressFormatPopup(PopupManager manager)
        {
            // The key contains composite-format placeholders and rich-text tags. It is still
            // passed as a plain literal with no string.Format call, so the braces reach
            // InstantiatePopup unchanged.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("{0} <color=#A8932C>{1}<size=14>{2}</size></color>まで", manager, false);
            Popup.ShowPartialButtons(Title, Message, null, 0, OnClose, null, 0);
            PopupManager.openPopups.Add(Popup);
            Popup.SetWindowsRaycast(Raycast);
        }

        /// <summary>
        /// Passes false. Ends with ToggleWindowRaycast rather than SetWindowRaycastTarget.
        /// </summary>
        internal void CreateMstCardPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mstCardID", manager, false);
            Popup.ShowPartialButtons(Title, Message, null, 0, OnClose, null, 0);
            PopupManager.openPopups.Add(Popup);
            Popup.ToggleWindowRaycast(Raycast);
        }

        internal void CreateExpPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("exp", manager, true);
            Popup.ShowWithButtonMask(Title, Message, null, 1, OnClose, null, 1);
            PopupManager.openPopups.Add(Popup);
            Popup.SetWindowRaycastTarget(Raycast);
        }

        /// <summary>
        /// One of two methods that use EnableWindowRaycast. It differs from
        /// CreateGachaConsumeItemPopup in the flag, the show method and the last numeric slot.
        /// </summary>
        internal void CreateCoopRankingPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("coop_ranking_title", manager, false);
            Popup.ShowPartialButtons(Title, Message, null, 1, OnClose, null, 0);
            PopupManager.openPopups.Add(Popup);
            Popup.EnableWindowRaycast(Raycast);
        }

        internal void CreateCommonConfirmPopup(PopupManager manager)
        {
            // The key is the same text as the popup's type name. Open gets 1 in both numeric
            // slots, followed by SetWindowsRaycast.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupCommonConfirmMessage", manager, false);
            Popup.Open(Title, Message, null, 1, OnClose, null, 1);
            PopupManager.openPopups.Add(Popup);
            Popup.SetWindowsRaycast(Raycast);
        }

        internal void CreateEventStoryPopup(PopupManager manager)
        {
            // Open gets 0 and then 1. This is the reverse pattern of CreateNoButtonPopup, which
            // passes 1 and then 0 to ShowPartialButtons.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mst_event_story_id", manager, false);
            Popup.Open(Title, Message, null, 0, OnClose, null, 1);
            PopupManager.openPopups.Add(Popup);
            Popup.ApplyWindowRaycast(Raycast);
        }
    }

    /// <summary>
    /// Holds every argument of the seven-slot show call as a field. This lets a caller supply a
    /// subtitle, a cancel callback and its own numbers where ConfirmPopupBuilder uses fixed nulls
    /// and constants. Unset fields keep their C# defaults (null for the strings and actions, 0 for
    /// Layout and Flags) and are forwarded exactly like that.
    /// </summary>
    private sealed class DetailedPopupBuilder
    {
        /// <summary>
        /// Overwritten by every Create call, so it refers only to the most recently built popup.
        /// Earlier popups stay reachable only through openPopups.
        /// </summary>
        internal PopupCommonConfirmMessage Popup;
        internal string Title;
        internal string Message;
        internal string Subtitle;
        /// <summary>
        /// Forwarded as the fourth argument, the slot where ConfirmPopupBuilder passes a fixed 0 or
        /// 1. Flags is forwarded as the seventh.
        /// </summary>
        internal int Layout;
        /// <summary>
        /// Goes in the fifth slot, where ConfirmPopupBuilder puts OnClose. OnCancel fills the sixth
        /// slot, which that class always leaves null.
        /// </summary>
        internal Action OnConfirm;
        internal Action OnCancel;
        internal int Flags;

        /// <summary>
        /// No raycast call follows registration. In this class each method ends as soon as the
        /// popup is in openPopups.
        /// </summary>
        internal void CreateMainStoryPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mstMainStoryID", manager, true);
            Popup.ShowWithButtonMask(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// Passes the same fields to ShowPartialButtons in the same order. Only the show method and
        /// the key separate this from CreateMainStoryPopup.
        /// </summary>
        internal void CreateFileNamePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("file_name", manager, true);
            Popup.ShowPartialButtons(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateMemoryUsagePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("Total Unused Res-Mem:", manager, true);
            Popup.ShowWithButtonMask(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateAndPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("/and", manager, true);
            Popup.ShowPartialButtons(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateUpLimitPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("up_limit", manager, false);
            // Open with a false flag. Among the Open calls in this class, CreateAppExitPopup,
            // CreateGreetingPopup, CreateUserIdOpenPopup, CreateStatusUpPopup and
            // CreateDescriptionPopup make the same call apart from the key.
            Popup.Open(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreatePersonalBonusPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mst_personal_bonus", manager, true);
            Popup.ShowWithButtonMask(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateOptionPercentPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("option_gameoption_parcent", manager, true);
            Popup.Open(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// Uses the same key and false flag as CreateUserIdOpenPopup. The two differ only in
        /// calling ShowPartialButtons instead of Open, so with identical fields they still produce
        /// differently shown popups.
        /// </summary>
        internal void CreateUserIdPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("userID", manager, false);
            Popup.ShowPartialButtons(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateAppExitPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupAppExit", manager, false);
            Popup.Open(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateGreetingPopup(PopupManager manager)
        {
            // The key string is passed as written; nothing here formats or transforms it before
            // InstantiatePopup.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("なにやら充実したお顔をなさっていますね", manager, false);
            Popup.Open(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateGenericPopup(PopupManager manager)
        {
            // The single-character key goes through the same path as the others. Open is called
            // with a true flag.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("x", manager, true);
            Popup.Open(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateGroupRootPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("GroupRoot", manager, true);
            Popup.ShowPartialButtons(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateUserIdOpenPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("userID", manager, false);
            Popup.Open(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateStoryTypePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mst_story_type_id", manager, false);
            // ShowWithButtonMask with a false flag. CreateGachaConsumeConfirmPopup and
            // CreateGachaBackgroundPopup match this call except for the key.
            Popup.ShowWithButtonMask(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateSectionNoticePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("option_gameoption_section_notice_SP", manager, true);
            Popup.Open(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateCoopRewardPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("MenuCoopReward", manager, true);
            Popup.ShowWithButtonMask(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateCloseButtonPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("OnClickCloseButton", manager, true);
            Popup.ShowWithButtonMask(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateStatusUpPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("skinship_statusup_popup_title", manager, false);
            Popup.Open(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateGachaConsumeConfirmPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("gacha_consume_confirm_popup_get_event", manager, false);
            Popup.ShowWithButtonMask(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateRaidBossTypePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("raid_boss_type", manager, false);
            Popup.ShowPartialButtons(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateStoryTitlePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("menu_com_title_story", manager, true);
            Popup.ShowWithButtonMask(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateDownloadPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("download/", manager, false);
            Popup.ShowPartialButtons(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateSoundPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("sound", manager, true);
            Popup.ShowWithButtonMask(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateResultPopup(PopupManager manager)
        {
            // The key contains a dot and a space and is passed exactly as written. Open is called
            // with a true flag.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("Base Layer.Result", manager, true);
            Popup.Open(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateCardStatusPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("cardStatus", manager, true);
            Popup.Open(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateUserRegistPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("common/userRegist", manager, false);
            Popup.ShowPartialButtons(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateEnemyDataPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("enemyDataList", manager, true);
            Popup.ShowWithButtonMask(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateBattleHelpPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("battlemenu_helpselect_title", manager, false);
            Popup.ShowPartialButtons(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateDescriptionPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupDescription", manager, false);
            Popup.Open(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateYenAmountPopup(PopupManager manager)
        {
            // The key holds a numeric composite-format placeholder, but no value is formatted into
            // it here. InstantiatePopup receives the braces literally, the same as in
            // CreateProgressFormatPopup.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("{0:#,#}<size=24>円</size>", manager, true);
            Popup.ShowPartialButtons(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateGachaBackgroundPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("gacha/gch_bg_1", manager, false);
            Popup.ShowWithButtonMask(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateRibbonPopup(PopupManager manager)
        {
            // The {0} placeholder in the key is never filled in. Every ribbon popup built here
            // receives the same literal key.
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("cad_ribbon_{0}", manager, false);
            Popup.ShowPartialButtons(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }

        internal void CreateUserNamePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("userName", manager, false);
            Popup.ShowPartialButtons(Title, Message, Subtitle, Layout, OnConfirm, OnCancel, Flags);
            PopupManager.openPopups.Add(Popup);
        }
    }

    private sealed partial class FriendListPopupLauncher
    {
        /// <summary>
        /// Replaced on each Create call. Like the other builders, this one also adds each popup to
        /// openPopups, so that list holds PopupFriendListSort instances as well as
        /// PopupCommonConfirmMessage ones.
        /// </summary>
        internal PopupFriendListSort FriendListPopup;
        internal string Caption;
        /// <summary>
        /// Passed straight to Open together with Caption. If it is never set it stays 0, and that
        /// value is forwarded as is.
        /// </summary>
        internal int Index;
        /// <summary>
        /// Handed to the sort popup, which decides when to call it with an int. If it is left null,
        /// null is passed to Open.
        /// </summary>
        internal Action<int> OnSelect;

        /// <summary>
        /// Uses a true flag and a three-argument Open rather than the seven-argument show calls of
        /// the confirm builders. This method and the next differ only in their key.
        /// </summary>
        internal void CreateCardStandSortPopup(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("cardstand", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        internal void CreateUserIdSortPopup(PopupManager manager)
        {
            // Uses the same "userID" key as two DetailedPopupBuilder methods, but asks for a
            // PopupFriendListSort instead of a PopupCommonConfirmMessage.
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("userID", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }
    }
}
