/*
 * Opens PopupAutoUnitEdit popups through AutoUnitEditPopupFactory. A caller assigns Callback, then
 * calls one Add method. That method instantiates the popup by a string key via
 * PopupManager.InstantiatePopup, opens it with Callback as its only argument, and appends it to
 * the static openPopups list shared across PopupManager. No message or data is staged here, so the
 * key and the third InstantiatePopup argument are the only inputs that vary between methods.
 * AutoUnitEditPopup is overwritten on every call and names only the latest popup.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ポップアップの管理
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
    /// <summary>
    /// Fields are read when an Add method runs. One instance can open several popups in turn, but
    /// it keeps just the last one in AutoUnitEditPopup.
    /// </summary>
    private sealed class AutoUnitEditPopupFactory
    {
        /// <summary>
        /// Assigned from InstantiatePopup before Open is called, so it already holds the new popup
        /// even if Open then throws.
        /// </summary>
        internal PopupAutoUnitEdit AutoUnitEditPopup;
        /// <summary>
        /// Takes a List&lt;CardData4&gt;. This class only forwards the delegate to Open and never
        /// calls it, so when it runs and with what list is decided by the popup.
        /// </summary>
        internal System.Action<List<CardData4>> Callback;

        internal void AddBattleRewardPopup(PopupManager manager)
        {
            // The third argument is false here; the methods below alternate between true and
            // false.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("battlemenu_ereainfo_reward", manager, false);
            // Open receives nothing but Callback, so no other staged value reaches the popup from
            // this class.
            AutoUnitEditPopup.Open(Callback);
            // Added after Open returns, so an exception in Open leaves the created popup out of
            // openPopups.
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddFileUrlPopup(PopupManager manager)
        {
            // The key is handed over literally; nothing here parses or checks it.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("file:///", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddAmpersandPopup(PopupManager manager)
        {
            // A one-character key, passed with the flag set to true.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("&", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddMenuQuestionPopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("option_menu_button_question", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddSnsLinePopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("option_sns_url_android_line", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddAutoUnitEditPopup(PopupManager manager)
        {
            // The key matches the popup's type name, with the flag false.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("PopupAutoUnitEdit", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddEventTypePopup(PopupManager manager)
        {
            // AddEventTypeNamePopup uses a differently spelled key with the same flag, so the two
            // look up different keys.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("event_type", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddCharaPopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("chara", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddFileNamePopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("file_name", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddItemThumbPopup(PopupManager manager)
        {
            // The key ends in an underscore, and nothing is appended to it before the call.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("item/item_thum_", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddRegistrationIdPopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("mRegisterationId", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddIdPopup(PopupManager manager)
        {
            // Key "id" with the flag true. AddIdSelectPopup issues exactly the same calls.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("id", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddTwoPopup(PopupManager manager)
        {
            // The key is the one-character string "2", not a number.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("2", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddTroopItemPopup(PopupManager manager)
        {
            // The key contains a slash and is passed whole as one string.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("MenuPrefabs/TroopItem", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddBackDataPopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("backData", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddAchieveIdPopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("achieveID", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddSimpleButtonPopup(PopupManager manager)
        {
            // The "{0}" in this key is not filled in here. InstantiatePopup receives the braces as
            // literal text.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("com_btn_s_simple_{0}", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddEventTypeNamePopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("eventType", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddGachaBattlePopup(PopupManager manager)
        {
            // Same key-plus-callback pattern. Whether this popup differs from the others depends
            // only on this key and the true flag.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("gacha_consume_confirm_popup_get_battle", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddTutorialGachaPopup(PopupManager manager)
        {
            // Another slash-containing key, passed whole with the flag true.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("tutorial/gachaExec", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddFileVersionPopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("file_version", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddColorCodePopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("#3c3c3cff", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddBushoLevelPopup(PopupManager manager)
        {
            // Only the key and the true flag set this popup apart from the others in the class.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("result_busho_plus_lv", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddStorySubTitlePopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("story_sub_title", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddPvpGeneratorEditPopup(PopupManager manager)
        {
            // RecoveryPopupBuilderB uses the same key with true and type PopupRecovery. Here it is
            // instantiated as PopupAutoUnitEdit with false.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("pvp/generator", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddDeviceCodePopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("deviceCd", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddZeroCodePopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("00000", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddIdSelectPopup(PopupManager manager)
        {
            // Same key, flag, Open call and registration as AddIdPopup, so the two methods issue
            // identical calls.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("id", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddSkinshipCardPopup(PopupManager manager)
        {
            // Flag false with its own key; the rest follows the shared pattern.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("skinshipCardList", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddUnionDescriptionPopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("union_description", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddPathPopup(PopupManager manager)
        {
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("path", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddSaveFilePopup(PopupManager manager)
        {
            // The file-name-like key is passed literally, with the flag false.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("senbura_srv.sav", manager, false);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }

        internal void AddMenuTypePopup(PopupManager manager)
        {
            // Like the rest, this leaves AutoUnitEditPopup pointing at the popup just registered,
            // replacing any earlier reference.
            AutoUnitEditPopup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("menu_type", manager, true);
            AutoUnitEditPopup.Open(Callback);
            PopupManager.openPopups.Add(AutoUnitEditPopup);
        }
    }
}
