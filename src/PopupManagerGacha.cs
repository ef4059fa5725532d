/*
 * Opens PopupGachaUnionChange popups from values staged on a UnionChangePopupFactory. A caller
 * fills Message, Amount, Items and Callback first. An Add method then instantiates the popup by
 * key through PopupManager.InstantiatePopup, passes those four values to one of the popup's Open
 * variants, and appends the popup to the static openPopups list. The methods differ in the key,
 * the third InstantiatePopup argument and which Open variant they call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ポップアップの管理
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
    /// <summary>
    /// Holds the inputs for a popup and a reference to the last one created. Reusing an instance
    /// keeps the earlier inputs unless they are reassigned between calls.
    /// </summary>
    private sealed class UnionChangePopupFactory
    {
        /// <summary>
        /// Every Add method overwrites this, so after several calls it names only the most recent
        /// popup.
        /// </summary>
        internal PopupGachaUnionChange UnionChangePopup;
        internal string Message;
        internal int Amount;
        /// <summary>
        /// The same list object is handed to the Open variant. Nothing in this class copies or
        /// checks it.
        /// </summary>
        internal List<UnionItemInfo> Items;
        /// <summary>
        /// Forwarded to the popup unchanged; this class never invokes it itself.
        /// </summary>
        internal System.Action<int> Callback;

        internal void AddBracketUnionChangePopup(PopupManager manager)
        {
            UnionChangePopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("]", manager, true);
            // Every Open variant here takes the same four arguments in the same order. Switching a
            // method to another variant therefore needs no change to the staged fields.
            UnionChangePopup.OpenAltStart(Message, Amount, Items, Callback);
            // Registration comes after opening, so if the Open variant throws, the created popup
            // is left out of openPopups.
            PopupManager.openPopups.Add(UnionChangePopup);
        }

        internal void AddAnnihilationTypePopup(PopupManager manager)
        {
            UnionChangePopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("annihilationType", manager, false);
            UnionChangePopup.OpenAltNotify(Message, Amount, Items, Callback);
            PopupManager.openPopups.Add(UnionChangePopup);
        }

        internal void AddEnemyCardListPopup(PopupManager manager)
        {
            UnionChangePopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("enemyCardDataList", manager, true);
            UnionChangePopup.OpenAltFalse(Message, Amount, Items, Callback);
            PopupManager.openPopups.Add(UnionChangePopup);
        }

        internal void AddRaidBossDefeatPopup(PopupManager manager)
        {
            // The whole multi-line string, newlines included, is the key passed to
            // InstantiatePopup.
            UnionChangePopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("- レイドボスに敗北しました。\nボス出現画面より再挑戦することができます。\n※再挑戦時、フレンドのデッキを借りて戦うことも\n可能です。", manager, true);
            UnionChangePopup.OpenAltTrue(Message, Amount, Items, Callback);
            PopupManager.openPopups.Add(UnionChangePopup);
        }

        internal void AddContinuePopup(PopupManager manager)
        {
            UnionChangePopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("- コンティニュー", manager, false);
            // Shares OpenAltTrue with AddRaidBossDefeatPopup but passes false instead of true, and
            // uses a different key.
            UnionChangePopup.OpenAltTrue(Message, Amount, Items, Callback);
            PopupManager.openPopups.Add(UnionChangePopup);
        }

        internal void AddBlankPopup(PopupManager manager)
        {
            // The key is a single space and is passed as is, with no trimming here.
            UnionChangePopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>(" ", manager, true);
            UnionChangePopup.OpenAltAnchored(Message, Amount, Items, Callback);
            PopupManager.openPopups.Add(UnionChangePopup);
        }

        internal void AddGachaResultPopup(PopupManager manager)
        {
            UnionChangePopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("gachaResultList", manager, true);
            UnionChangePopup.OpenAltHidden(Message, Amount, Items, Callback);
            PopupManager.openPopups.Add(UnionChangePopup);
        }

        internal void AddGachaConfirmPopup(PopupManager manager)
        {
            UnionChangePopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("gacha_consume_confirm_popup_title", manager, true);
            // Same Open variant as AddEnemyCardListPopup and the same flag, so these calls differ
            // only in key.
            UnionChangePopup.OpenAltFalse(Message, Amount, Items, Callback);
            PopupManager.openPopups.Add(UnionChangePopup);
        }

        internal void AddSenburaLinkPopup(PopupManager manager)
        {
            UnionChangePopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("http://portal.example", manager, false);
            UnionChangePopup.OpenAltFalse(Message, Amount, Items, Callback);
            PopupManager.openPopups.Add(UnionChangePopup);
        }

        internal void AddUnionChangePopup(PopupManager manager)
        {
            UnionChangePopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("PopupGachaUnionChange", manager, false);
            // This is the one method in this class that calls plain Open rather than an OpenAlt
            // variant.
            UnionChangePopup.Open(Message, Amount, Items, Callback);
            PopupManager.openPopups.Add(UnionChangePopup);
        }

        internal void AddEventStoryTimePopup(PopupManager manager)
        {
            UnionChangePopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("eventstory_time_format", manager, true);
            UnionChangePopup.OpenAltFalse(Message, Amount, Items, Callback);
            PopupManager.openPopups.Add(UnionChangePopup);
        }

        internal void AddUserIdPopup(PopupManager manager)
        {
            UnionChangePopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("userID", manager, true);
            // Uses OpenAltStart, as AddBracketUnionChangePopup does, with the same flag but a
            // different key.
            UnionChangePopup.OpenAltStart(Message, Amount, Items, Callback);
            PopupManager.openPopups.Add(UnionChangePopup);
        }

        internal void AddCharaVoicePopup(PopupManager manager)
        {
            UnionChangePopup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("chara_voice_file_name", manager, true);
            // OpenAltInactive is called by no other method in this class.
            UnionChangePopup.OpenAltInactive(Message, Amount, Items, Callback);
            PopupManager.openPopups.Add(UnionChangePopup);
        }
    }
}
