/*
 * Builds popups from values held on three small capture objects: a caller assigns a capture's
 * fields, then calls one of its methods with the PopupManager. Every method takes the same three
 * steps. InstantiatePopup creates the typed popup from a string, the manager and a bool flag. A
 * type-specific show or open call then hands the popup the captured fields, and the popup is
 * appended to openPopups. Within one capture, methods differ only in that string, the flag and,
 * for the gacha and registration popups, which show call they make. The fields are read when a
 * method runs, so they must be assigned before it is called.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public partial class PopupManager
{

#region PopupBattleMissionDic
    /// <summary>
    /// Holds the message and GameRecord for PopupBattleMissionDic. Every method here passes this
    /// same pair to Open, so a caller shapes the result only through these two fields and the
    /// choice of method.
    /// </summary>
    private sealed class BattleMissionCapture
    {
        /// <summary>
        /// Each method overwrites this field, so it refers only to the most recently created popup;
        /// earlier ones stay reachable only through openPopups.
        /// </summary>
        internal PopupBattleMissionDic battleMissionPopup;
        /// <summary>
        /// Forwarded unchanged as the first argument of Open, together with battleMissionData as
        /// the second; nothing in this class checks either for null or empty.
        /// </summary>
        internal string message;
        internal GameRecord battleMissionData;

        /// <summary>
        /// Passes false as the flag. Like its siblings, it creates, opens and registers a popup in
        /// that order.
        /// </summary>
        internal void ShowUnsettledItemsPopup(PopupManager manager)
        {
            // InstantiatePopup is called with no instance in front of it from inside a nested
            // class, so it is a static member, and the manager is handed to it explicitly.
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("未決済のアイテムがあるので処理を行います。", manager, false);
            // Open runs before registration, so a popup whose Open throws is never added to
            // openPopups.
            battleMissionPopup.Open(message, battleMissionData);
            // openPopups is reached without an instance as well, so it is static, and all three
            // capture classes append to the same collection.
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowUserDeckData(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("userDeckData", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowReadFile(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("ReadFile", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowPath(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("path", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        /// <summary>
        /// One of nine methods in this class that pass true as the flag. The others are
        /// ShowPresentType, ShowCharaMessage, ShowOpenStoneCount, ShowInsufficientStoneNotice,
        /// ShowRaidBossGenerator, ShowUserMaxFollow, ShowParam1Name and ShowTargets; every other
        /// method here passes false.
        /// </summary>
        internal void ShowEventStoryError(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("eventstory_error_title", manager, true);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowPresentType(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("presentType", manager, true);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowCharaMessage(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("chara_message", manager, true);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowRaidTextNumber(PopupManager manager)
        {
            // The string, including its braces, goes to InstantiatePopup exactly as written, since
            // no formatting call is made on it here.
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("raid_text_number_{0}", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowNext(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("next", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowId(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("id", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowMainStoryUnlock(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("mainstory_unlock_title", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowMstCard(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("mst_card_id", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowOpenStoneCount(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("open_stone_count", manager, true);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowTutorialStoryList(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("tutorial/mainStoryList", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowType(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("type", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowZeroPercent(PopupManager manager)
        {
            // Differs from ShowZeroPercent's siblings only in the string literal; the message and
            // record reach Open the same way.
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("0%", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowNextMenu(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("nextMenu", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowMainTex(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("_MainTex", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowReceipt(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("receipt", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowInsufficientStoneNotice(PopupManager manager)
        {
            // One of the true-flag methods. Its string spans two lines through the embedded
            // newline, and it is still passed only as InstantiatePopup's first argument, while the
            // text shown by Open comes from message.
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("- 戦刻石が不足しています。\nショップに移動して戦刻石を購入しますか？", manager, true);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowRaidBossGenerator(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("eventRaid/bossGenerator", manager, true);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowColor(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("color", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowRejectHealCallback(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("rejectHealCallback", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void OpenBattleMissionPopup(PopupManager manager)
        {
            // Uses the popup's own class name as the string. Apart from that it is identical to
            // the other false-flag methods.
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("PopupBattleMissionDic", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowSortNo(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("sort_no", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowGcmManager(PopupManager manager)
        {
            // The dotted string is passed as InstantiatePopup's first argument like every other
            // literal here; nothing in this method interprets it.
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("jp.clinks.lib.gcm.GcmManager", manager, false);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowUserMaxFollow(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("user_max_follow", manager, true);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowParam1Name(PopupManager manager)
        {
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("param1_name", manager, true);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }

        internal void ShowTargets(PopupManager manager)
        {
            // The last of the true-flag methods. Like the rest, it leaves battleMissionPopup
            // pointing at the popup it just registered.
            battleMissionPopup = InstantiatePopup<PopupBattleMissionDic>("targets", manager, true);
            battleMissionPopup.Open(message, battleMissionData);
            openPopups.Add(battleMissionPopup);
        }
    }
#endregion


#region PopupGachaConsumeConfirm

    /// <summary>
    /// Carries the eleven values for PopupGachaConsumeConfirm, declared in the same order as the
    /// arguments of its three show calls. Every method forwards all eleven unchanged, whichever
    /// call it makes.
    /// </summary>
    private sealed class GachaConsumeCapture
    {
        /// <summary>
        /// Overwritten by each method, so after several calls it holds only the latest popup, while
        /// openPopups keeps them all.
        /// </summary>
        internal PopupGachaConsumeConfirm gachaConsumePopup;
        internal string text;
        /// <summary>
        /// A PopupGachaConsumeConfirm.ConfirmMode value, passed second; this class does not branch
        /// on it.
        /// </summary>
        internal PopupGachaConsumeConfirm.ConfirmMode consumeType;
        /// <summary>
        /// Unsigned, unlike the other count fields, so it cannot hold a negative amount; any
        /// conversion from a signed value happens before assignment.
        /// </summary>
        internal uint consumeAmount;
        internal int ownedCount;
        internal int requiredCount;
        internal int maxCount;
        internal string itemName;
        internal int displayOrder;
        /// <summary>
        /// Stored and forwarded as is. Whether and when it is invoked is decided by the popup,
        /// since nothing here calls it.
        /// </summary>
        internal Action onComplete;
        internal string iconPath;
        internal int cost;

        /// <summary>
        /// Calls ShowPopup, as do ShowTakeOverConfirm, ShowCurrentActivityConfirm,
        /// ShowStillFileNameConfirm and ShowSnsReceivedConfirm; five methods in all.
        /// </summary>
        internal void ShowConsumeConfirmDefault(PopupManager manager)
        {
            // The string here is a single space. It goes to InstantiatePopup the same way as the
            // longer strings in the other methods.
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>(" ", manager, false);
            gachaConsumePopup.ShowPopup(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        /// <summary>
        /// Calls ShowWithDefaults. So do ShowGetWindowConfirm, ShowCountConfirm, ShowUnionConfirm,
        /// ShowConsumptionCancelConfirm, ShowEventStoryIdConfirm, ShowUserNameConfirm and
        /// ShowNewlineConfirm, eight methods in all. All eleven captured values are still passed.
        /// </summary>
        internal void ShowEventAnnounceConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("event/announce/EventAnnounce_text", manager, false);
            gachaConsumePopup.ShowWithDefaults(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        internal void ShowGetWindowConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("getWindow", manager, false);
            gachaConsumePopup.ShowWithDefaults(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        /// <summary>
        /// Calls Open, as do ShowCommonFilterConfirm, ShowTitleConfirm, ShowPresentListConfirm and
        /// ShowGridLayoutMissingConfirm. With five ShowPopup and eight ShowWithDefaults methods,
        /// that accounts for all eighteen methods in this class.
        /// </summary>
        internal void OpenGachaConsumeConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("PopupGachaConsumeConfirm", manager, false);
            gachaConsumePopup.Open(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        internal void ShowCountConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("count", manager, false);
            gachaConsumePopup.ShowWithDefaults(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        /// <summary>
        /// One of five methods here that pass true as the flag, with ShowCurrentActivityConfirm,
        /// ShowUnionConfirm, ShowPresentListConfirm and ShowUserNameConfirm; the other thirteen
        /// pass false.
        /// </summary>
        internal void ShowTakeOverConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("PopupTakeOver", manager, true);
            gachaConsumePopup.ShowPopup(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        internal void ShowCurrentActivityConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("currentActivity", manager, true);
            gachaConsumePopup.ShowPopup(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        internal void ShowCommonFilterConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("common_filter", manager, false);
            gachaConsumePopup.Open(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        internal void ShowTitleConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("title", manager, false);
            gachaConsumePopup.Open(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        /// <summary>
        /// Uses the same string as ShowUnionSelect in the help-select capture but creates a
        /// PopupGachaConsumeConfirm, so the popup type comes from the generic argument and not from
        /// the string.
        /// </summary>
        internal void ShowUnionConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("mst_union_id", manager, true);
            gachaConsumePopup.ShowWithDefaults(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        internal void ShowPresentListConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("presentBox/presentList", manager, true);
            gachaConsumePopup.Open(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        internal void ShowStillFileNameConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("still_file_name", manager, false);
            gachaConsumePopup.ShowPopup(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        internal void ShowConsumptionCancelConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("shop/consumptionCancel", manager, false);
            gachaConsumePopup.ShowWithDefaults(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        internal void ShowEventStoryIdConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("mstEventStoryID", manager, false);
            gachaConsumePopup.ShowWithDefaults(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        internal void ShowUserNameConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("user_name", manager, true);
            gachaConsumePopup.ShowWithDefaults(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        internal void ShowNewlineConfirm(PopupManager manager)
        {
            // The string is a lone newline. The flag is false and the show call is
            // ShowWithDefaults.
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("\n", manager, false);
            gachaConsumePopup.ShowWithDefaults(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        internal void ShowSnsReceivedConfirm(PopupManager manager)
        {
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("PopupOptionSnsRecieved", manager, false);
            gachaConsumePopup.ShowPopup(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }

        internal void ShowGridLayoutMissingConfirm(PopupManager manager)
        {
            // The string reads like a message, but it is still only InstantiatePopup's first
            // argument; the popup's visible text comes from the text field passed to Open.
            gachaConsumePopup = InstantiatePopup<PopupGachaConsumeConfirm>("not found GridLayoutGroup", manager, false);
            gachaConsumePopup.Open(text, consumeType, consumeAmount, ownedCount, requiredCount, maxCount, itemName, displayOrder, onComplete, iconPath, cost);
            openPopups.Add(gachaConsumePopup);
        }
    }

#endregion


#region PopupUserRegist

    private sealed partial class UserRegistCapture
    {
        /// <summary>
        /// Replaced by each method, so only the popup from the latest call is held here.
        /// </summary>
        internal PopupUserRegist Popup;
        internal string Title;
        /// <summary>
        /// Forwarded with Title to whichever show call a method makes. Its three string parameters
        /// are filled by the popup, since nothing in this class invokes it.
        /// </summary>
        internal System.Action<string, string, string> Callback;

        /// <summary>
        /// Calls ShowHiddenPopup with the flag true. ShowRecoveryRegist makes the same pair of
        /// choices and differs only in its string.
        /// </summary>
        internal void ShowUserIdRegist(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupUserRegist>("userID", manager, true);
            Popup.ShowHiddenPopup(Title, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowRecoveryRegist(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupUserRegist>("common/recovery", manager, true);
            Popup.ShowHiddenPopup(Title, Callback);
            openPopups.Add(Popup);
        }

        /// <summary>
        /// The only method here that calls ShowDefaultPopup; it passes true as the flag.
        /// </summary>
        internal void ShowOptionParcentRegist(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupUserRegist>("option_gameoption_parcent", manager, true);
            Popup.ShowDefaultPopup(Title, Callback);
            openPopups.Add(Popup);
        }

        /// <summary>
        /// Calls ShowRegistrationPopup with the flag false. ShowEventMovieRegist calls the same
        /// method but passes true.
        /// </summary>
        internal void ShowCardStatusRegist(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupUserRegist>("card_status_takeout_album_content", manager, false);
            Popup.ShowRegistrationPopup(Title, Callback);
            openPopups.Add(Popup);
        }

        /// <summary>
        /// The only caller of ShowUnionPopup in this class, with the flag true.
        /// </summary>
        internal void ShowUseBpRegist(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupUserRegist>("useBp", manager, true);
            Popup.ShowUnionPopup(Title, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowEventMovieRegist(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupUserRegist>("eventMovieData", manager, true);
            Popup.ShowRegistrationPopup(Title, Callback);
            openPopups.Add(Popup);
        }

        /// <summary>
        /// Uses the class name as its string and calls Open. It is one of two methods here that
        /// pass false, with ShowCardStatusRegist.
        /// </summary>
        internal void OpenUserRegist(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupUserRegist>("PopupUserRegist", manager, false);
            // Open receives the same Title and Callback as the other four show calls. Registration
            // follows it, so a popup whose Open throws is not added to openPopups.
            Popup.Open(Title, Callback);
            openPopups.Add(Popup);
        }
    }
#endregion
}
