/*
 * Opens option, take-over, SNS, received and period-selection popups through small builder objects
 * that all follow the same three steps. PopupManager.InstantiatePopup creates the popup from a
 * name string, the manager and a bool. The builder stores the result in its popup field and calls
 * one of that popup's opening methods. The popup is then passed to the static
 * PopupManager.openPopups collection, which all builders and managers share. Builders that carry
 * fields such as Title, Message, callbacks or Flags forward them unchanged at call time, so
 * callers must assign those fields before invoking any Open method. Variants within a builder
 * differ only in the name string, the bool, and, for received popups, which opening method runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class OptionMainBuilder
    {
        /// <summary>
        /// Creates the popup with a false flag, stores it in OptionPopup and opens it with OnClose;
        /// of the three main-popup variants only the mission-details one passes true.
        /// </summary>
        internal void OpenMainPopup(PopupManager manager)
        {
            // Assigning OptionPopup replaces any earlier reference, so after a second call only
            // the latest popup is reachable through this builder, although the earlier one was
            // already passed to openPopups.
            OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("mst_event_supporter_unionmove_text_id", manager, false);
            OptionPopup.Open(OnClose);
            // Registration happens after Open, so if Open throws, the popup has been created but
            // is never passed to openPopups.
            PopupManager.openPopups.Add(OptionPopup);
        }

        /// <summary>
        /// Same sequence as OpenMainPopup but passes true as the third InstantiatePopup argument.
        /// </summary>
        internal void OpenMissionDetailsPopup(PopupManager manager)
        {
            OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("battlemenu_troopselect_missiondetails", manager, true);
            OptionPopup.Open(OnClose);
            PopupManager.openPopups.Add(OptionPopup);
        }

        /// <summary>
        /// Uses the type name PopupOptionMain as the popup name string, with the flag false.
        /// </summary>
        internal void OpenDefaultMainPopup(PopupManager manager)
        {
            OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("PopupOptionMain", manager, false);
            OptionPopup.Open(OnClose);
            PopupManager.openPopups.Add(OptionPopup);
        }
    }

    /// <summary>
    /// Holds the text and three callbacks for a take-over popup; every method below forwards the
    /// five non-popup fields to PopupTakeOver.Open in their declaration order.
    /// </summary>
    private sealed class TakeOverBuilder
    {
        /// <summary>
        /// Receives the popup created by the most recent Open call and is null until one runs.
        /// </summary>
        internal PopupTakeOver Popup;
        internal string Title;
        internal string Message;
        /// <summary>
        /// Callback fields default to null, and whatever delegate they hold when an Open method
        /// runs is what PopupTakeOver.Open receives; reassigning a field afterwards does not change
        /// the delegate already passed.
        /// </summary>
        internal System.Action OnConfirm;
        internal System.Action OnDecline;
        internal System.Action OnDismiss;

        /// <summary>
        /// Flag true; the take-over variants differ only in name string and this flag, which is
        /// true for skillName, num and option_sns_popuptitle and false for the other two.
        /// </summary>
        internal void OpenSkillTakeOver(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupTakeOver>("skillName", manager, true);
            // Title and Message are still null here if the caller never set them; the builder
            // passes them on without any check.
            Popup.Open(Title, Message, OnConfirm, OnDecline, OnDismiss);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The default variant uses the type name as the popup name and a false flag.
        /// </summary>
        internal void OpenDefaultTakeOver(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupTakeOver>("PopupTakeOver", manager, false);
            Popup.Open(Title, Message, OnConfirm, OnDecline, OnDismiss);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// Same steps as OpenSkillTakeOver with the name num and flag true.
        /// </summary>
        internal void OpenNumTakeOver(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupTakeOver>("num", manager, true);
            Popup.Open(Title, Message, OnConfirm, OnDecline, OnDismiss);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// Flag true, with the same forwarded fields as every other take-over variant.
        /// </summary>
        internal void OpenSnsTitleTakeOver(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupTakeOver>("option_sns_popuptitle", manager, true);
            Popup.Open(Title, Message, OnConfirm, OnDecline, OnDismiss);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// Flag false; otherwise identical to OpenSkillTakeOver.
        /// </summary>
        internal void OpenSkipTakeOver(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupTakeOver>("skip", manager, false);
            Popup.Open(Title, Message, OnConfirm, OnDecline, OnDismiss);
            PopupManager.openPopups.Add(Popup);
        }
    }

    /// <summary>
    /// Configures SNS option popups; the single OnClose field is shared by all variants and passed
    /// to PopupOptionSns.Open, so set it before calling any method.
    /// </summary>
    private sealed class OptionSnsBuilder
    {
        /// <summary>
        /// Overwritten on each call, so it refers only to the popup from the latest Open method.
        /// </summary>
        internal PopupOptionSns Popup;
        internal System.Action OnClose;

        /// <summary>
        /// Creates the popup with flag true and the name bgName, then opens and registers it like
        /// every SNS variant.
        /// </summary>
        internal void OpenBackgroundSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("bgName", manager, true);
            // OnClose is read at this moment; a null value is passed through unchanged.
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The default variant reuses the type name as the popup name and passes false.
        /// </summary>
        internal void OpenDefaultSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("PopupOptionSns", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// Same steps with the literal name "nothing tag", which contains a space, and a false
        /// flag.
        /// </summary>
        internal void OpenUntaggedSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("nothing tag", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenAreaSelectSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("areaID", manager, true);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// Flag false; the name string is the only other difference from the neighbouring variants.
        /// </summary>
        internal void OpenCorrelationSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("correlation_txt", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The name string contains a dot and is passed as-is, with flag true.
        /// </summary>
        internal void OpenResultSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("Base Layer.10Ren_Result", manager, true);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenUnitSkillSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("unit_skill_name", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenUnionSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("mst_union_id", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenReceivedDateSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("menu_prebox_date_recieved", manager, true);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// Flag true, as for the background, area, result, received-date, zero, simple-user,
        /// enemy-skill, present-flag and chara-face variants.
        /// </summary>
        internal void OpenEventPointSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("eventPoint", manager, true);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenSupporterSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("mstEventSupporterID", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenMasterVersionSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("masterVersion", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The name is the one-character string "0", passed to InstantiatePopup as a string like
        /// every other name.
        /// </summary>
        internal void OpenZeroConfirmSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("0", manager, true);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenSkinshipConfirmSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("skinship_evolution_confirm_popup_content", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenRaidBossSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("raidBossData", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenSimpleUserSns(PopupManager manager)
        {
            // Flag true; otherwise the same three steps as OpenDefaultSns.
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("simpleUserData", manager, true);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenFollowResultSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("followResultType", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenBattlePlayerListSns(PopupManager manager)
        {
            // The slash in the name reaches InstantiatePopup unchanged; this builder does no path
            // handling.
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("pvp/battlePlayerList", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenProcessTypeSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("processType", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenEnemySkillListSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("enemyUnitSkillDataList", manager, true);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenFormattedNumberSns(PopupManager manager)
        {
            // The name contains a comma and is passed verbatim with flag false.
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("#,0", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenAreaRewardSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("areaReward", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenPresentFlagSns(PopupManager manager)
        {
            // Flag true; OnClose is forwarded exactly as in the other SNS variants.
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("isPresentFlg", manager, true);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenMainStoryTitleSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("mainstory_menu_title", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenCoopReceiveSns(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("coop_item_receive_notachieve", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenCharaFaceSns(PopupManager manager)
        {
            // Creates, opens and registers in the same order as the rest, with flag true.
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("chara_face", manager, true);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenQuantitySns(PopupManager manager)
        {
            // Last SNS variant; same three steps with a false flag.
            Popup = PopupManager.InstantiatePopup<PopupOptionSns>("af_quantity", manager, false);
            Popup.Open(OnClose);
            PopupManager.openPopups.Add(Popup);
        }
    }

    /// <summary>
    /// Configures PopupOptionSnsRecieved popups without any stored arguments; each method picks one
    /// of four parameterless opening methods, Open, OpenReceipt, OpenMaintenance or OpenMaxLevel.
    /// </summary>
    private sealed class OptionSnsReceivedBuilder
    {
        /// <summary>
        /// Holds only the popup from the latest call; since there are no caller-set fields,
        /// variants differ only by name, flag and opening method.
        /// </summary>
        internal PopupOptionSnsRecieved Popup;

        /// <summary>
        /// Calls OpenReceipt rather than Open after creating the popup with flag true.
        /// </summary>
        internal void OpenEvolutionCardReceived(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("evolution_card_id", manager, true);
            Popup.OpenReceipt();
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The default name matches the type name and the popup is opened with plain Open.
        /// </summary>
        internal void OpenDefaultReceived(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("PopupOptionSnsRecieved", manager, false);
            Popup.Open();
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenCardStandMiniReceived(PopupManager manager)
        {
            // The name ends with an underscore and is passed as written, with no suffix appended
            // here.
            Popup = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("card_stand/ca_stand_mini_", manager, false);
            Popup.Open();
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenMainImageReceived(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("mainImageList", manager, false);
            Popup.OpenReceipt();
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenUserCardParamReceived(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("userCardParamData", manager, false);
            Popup.OpenReceipt();
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// Uses the name "type" with flag true and Open; OpenTypeReceivedWithCallback uses the same
        /// name with flag false and OpenMaxLevel.
        /// </summary>
        internal void OpenTypeReceived(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("type", manager, true);
            Popup.Open();
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// Uses OpenMaintenance, as does OpenMainBgReceived; both pass flag true.
        /// </summary>
        internal void OpenMstInfoReceived(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("mstInfoID", manager, true);
            Popup.OpenMaintenance();
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// Opens with the parameterless OpenMaxLevel and passes no delegate; the flag is false.
        /// </summary>
        internal void OpenTypeReceivedWithCallback(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("type", manager, false);
            Popup.OpenMaxLevel();
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenFollowResultReceived(PopupManager manager)
        {
            // Shares the name followResultType with OpenFollowResultSns but creates a
            // PopupOptionSnsRecieved and opens it with OpenReceipt.
            Popup = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("followResultType", manager, false);
            Popup.OpenReceipt();
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenVoiceMainReceived(PopupManager manager)
        {
            // The trailing slash in the name is kept as written, with flag false and OpenReceipt.
            Popup = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("voice/main/", manager, false);
            Popup.OpenReceipt();
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenMonoHeapReceived(PopupManager manager)
        {
            // The name string contains a space and a colon and is passed verbatim; the popup is
            // opened with OpenMaxLevel and flag true.
            Popup = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("Mono Heap:", manager, true);
            Popup.OpenMaxLevel();
            PopupManager.openPopups.Add(Popup);
        }

        internal void OpenMainBgReceived(PopupManager manager)
        {
            // Flag true and OpenMaintenance, matching OpenMstInfoReceived apart from the name.
            Popup = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("mainbg_01", manager, true);
            Popup.OpenMaintenance();
            PopupManager.openPopups.Add(Popup);
        }
    }

    private sealed partial class PeriodPopupLauncher
    {
        /// <summary>
        /// Receives the popup from the latest call, replacing any earlier reference.
        /// </summary>
        internal PopupSelectPeriod PeriodPopup;
        internal string Title;
        /// <summary>
        /// Items and Flags are handed over by reference without being copied here, and both are
        /// null if the caller never assigns them.
        /// </summary>
        internal List<NoticeInfo> Items;
        internal System.Action OnClosed;
        /// <summary>
        /// Forwarded as the last argument of PopupSelectPeriod.Open.
        /// </summary>
        internal bool[] Flags;

        /// <summary>
        /// Flag false; every period variant repeats these steps and differs only in the name string
        /// and flag.
        /// </summary>
        internal void OpenUserLevelPeriod(PopupManager manager)
        {
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("user_level", manager, false);
            // All four launcher fields are read at this moment, so they must be set before the
            // call; null values pass straight through.
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenBigUpPeriod(PopupManager manager)
        {
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("bigup", manager, true);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenDecorViewPeriod(PopupManager manager)
        {
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("getDecorView", manager, true);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        /// <summary>
        /// OpenIdFallbackPeriod uses the same "id" name but flag false; this one passes true.
        /// </summary>
        internal void OpenIdPeriod(PopupManager manager)
        {
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("id", manager, true);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenUnionBadgePeriod(PopupManager manager)
        {
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("unionRewardBadge", manager, true);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenSkinshipPeriod(PopupManager manager)
        {
            // Shares its name string with OpenSkinshipConfirmSns but creates a PopupSelectPeriod
            // instead of a PopupOptionSns; both pass false.
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("skinship_evolution_confirm_popup_content", manager, false);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenRecoveryItemPeriod(PopupManager manager)
        {
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("recoveryItemType", manager, false);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenRaidDefeatPeriod(PopupManager manager)
        {
            // The name here is a multi-line text literal with newline escapes, passed to
            // InstantiatePopup like any other name.
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("- レイドボスに敗北しました。\nボス出現画面より再挑戦することができます。\n※再挑戦時、フレンドのデッキを借りて戦うことも\n可能です。", manager, false);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenSelectedCardPeriod(PopupManager manager)
        {
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("selected_card_id", manager, false);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenBackDataPeriod(PopupManager manager)
        {
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("back_data", manager, false);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenElnotecPeriod(PopupManager manager)
        {
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("ElnotecBV_{0}", manager, false);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        /// <summary>
        /// Identical to OpenIdPeriod except that the flag is false.
        /// </summary>
        internal void OpenIdFallbackPeriod(PopupManager manager)
        {
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("id", manager, false);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenSkillIconPeriod(PopupManager manager)
        {
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("skill_icon_id", manager, true);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenOpaqueKeyPeriod(PopupManager manager)
        {
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("YOUR_SECRET_KEY", manager, true);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenEffectPeriod(PopupManager manager)
        {
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("ef_020000001_01", manager, false);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenTransferErrorPeriod(PopupManager manager)
        {
            // Flag false; the name contains an underscore and is not altered before the call.
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("SkinshipItemTransfer_Error", manager, false);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenPvpSelectPeriod(PopupManager manager)
        {
            // Same four forwarded fields and flag false as the surrounding variants.
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("menu_com_title_pvpselect", manager, false);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenRetreatPeriod(PopupManager manager)
        {
            // Flag false; registration follows Open as in every launcher method.
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("raid_popup_retreat_title", manager, false);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenDownloadTypePeriod(PopupManager manager)
        {
            // Passes dlType with flag false; Title, Items, OnClosed and Flags are forwarded as
            // currently set.
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("dlType", manager, false);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenCardIconPeriod(PopupManager manager)
        {
            // As with the Elnotec name, "{0}" reaches InstantiatePopup unformatted.
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("cad_icon_type_{0}", manager, false);
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }

        internal void OpenCoopPointPeriod(PopupManager manager)
        {
            // Final variant; passes flag true, as the bigup, getDecorView, id, unionRewardBadge,
            // skill_icon_id and OpenOpaqueKeyPeriod variants do.
            PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("coop_point_28", manager, true);
            // Open runs before registration, so an exception from Open leaves this popup out of
            // openPopups.
            PeriodPopup.Open(Title, Items, OnClosed, Flags);
            PopupManager.openPopups.Add(PeriodPopup);
        }
    }
}
