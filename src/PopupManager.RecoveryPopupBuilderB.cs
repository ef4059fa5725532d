/*
 * Builds PopupRecovery popups from the Data and Callback fields of RecoveryPopupBuilderB. Each Add
 * method creates the popup through PopupManager.InstantiatePopup with a string key and a flag. It
 * then formats a localized text with Data, opens the popup with that message, Data and Callback,
 * and appends it to the static openPopups list. Data and Callback are read at call time, so they
 * must be assigned before any Add method runs. The Popup field is overwritten on every call and
 * refers only to the latest popup, while earlier ones stay reachable through openPopups.
 */
using UnityEngine;

/// <summary>
/// ポップアップの管理
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class RecoveryPopupBuilderB
    {
        /// <summary>
        /// The popup is added to openPopups only after the formatting step and Open both return, so
        /// an exception in either leaves the instance from the first line out of the list.
        /// </summary>
        internal void AddBillingFinishPopup(PopupManager manager)
        {
            // Apart from the key string, the third InstantiatePopup argument is the only creation
            // input that differs between these methods; here it is false.
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("billing_finish", manager, false);
            // string.Format puts Data in place of {0}: for a text of "Got {0}" and Data of 50 the
            // message is "Got 50". A text without placeholders comes back unchanged, and one
            // containing {1} or higher makes string.Format throw FormatException before Open is
            // reached.
            var message = string.Format(TextLocalizer.GetText("WhiteoutStCb", string.Empty), Data);
            // Data goes to Open as well as into the message, so the popup receives both the
            // rendered text and the raw value.
            Popup.Open(message, Data, Callback);
            // openPopups is reached through the type, not through manager, so every PopupManager
            // instance shares this list. In this method manager is passed only to
            // InstantiatePopup.
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddFormattedPathPopup(PopupManager manager)
        {
            // The braces in "{0}/" reach InstantiatePopup as literal characters, because this key
            // never goes through string.Format.
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("{0}/", manager, false);
            // This is the same text key as in AddNetworkErrorPopup, so for equal Data the two
            // popups show the same message.
            var message = string.Format(TextLocalizer.GetText("id", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddStoragePopup(PopupManager manager)
        {
            // The flag is true here, unlike the methods above.
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("storage", manager, true);
            var message = string.Format(TextLocalizer.GetText("mst_card_id", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddSecondHalfPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("（後半）", manager, false);
            // The text key is looked up as written and has no link to the instantiation key on the
            // previous line.
            var message = string.Format(TextLocalizer.GetText("option_gameoption_section_se", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddStaminaRecoveryPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("common_stamina_recovery_title", manager, true);
            var message = string.Format(TextLocalizer.GetText("menu_prebox_recieved_title", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddStorySelectEventPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("story/selectEvent", manager, false);
            var message = string.Format(TextLocalizer.GetText("helpUserData", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddNetworkErrorPopup(PopupManager manager)
        {
            // The readable sentence is used only as an instantiation key; the displayed message
            // comes from the "id" text below.
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("Network error.", manager, true);
            var message = string.Format(TextLocalizer.GetText("id", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddCardSePopup(PopupManager manager)
        {
            // AddMaxFollowerPopup uses the same instantiation key and flag but a different text
            // key, so only the message differs.
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("mst_card_id", manager, false);
            var message = string.Format(TextLocalizer.GetText("se_", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddMaxFollowerPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("mst_card_id", manager, false);
            var message = string.Format(TextLocalizer.GetText("user_max_follower", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddSePopup(PopupManager manager)
        {
            // "se_" is an instantiation key here, while AddCardSePopup uses the same string as a
            // text key. The two lookups are separate.
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("se_", manager, false);
            var message = string.Format(TextLocalizer.GetText("rewardDataList", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddWeekCdsPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("week_cds", manager, false);
            var message = string.Format(TextLocalizer.GetText("userInfo", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddPvpGeneratorPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("pvp/generator", manager, true);
            // The key is the four-character string "null", not a null reference, so GetText
            // receives an ordinary lookup key.
            var message = string.Format(TextLocalizer.GetText("null", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddTurnPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("turnID", manager, true);
            var message = string.Format(TextLocalizer.GetText("rare_rate", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddLevelUpInfoPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("result_lvup_upbp_info", manager, false);
            var message = string.Format(TextLocalizer.GetText("option_gameoption_button_fast", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }

        internal void AddRankPopup(PopupManager manager)
        {
            // The key and the flag, which is true here, are the only differences from the methods
            // above.
            Popup = PopupManager.InstantiatePopup<PopupRecovery>("rank", manager, true);
            var message = string.Format(TextLocalizer.GetText("followers", string.Empty), Data);
            Popup.Open(message, Data, Callback);
            PopupManager.openPopups.Add(Popup);
        }
    }
}
