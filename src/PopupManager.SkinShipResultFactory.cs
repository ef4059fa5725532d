/*
 * Opens popups of three kinds through small builder objects nested in PopupManager. One builder
 * opens a slider popup with Title, FirstNumber, SecondNumber, ThirdNumber, Sprites and OnSelected.
 * The other two open a result popup and a break-away confirm popup, each with a title, a body and
 * an action. A caller sets a builder's fields first, then calls one of its Show or Open methods
 * with the manager. Each method creates the popup through InstantiatePopup with its own string
 * key, the manager and a flag, keeps it in the builder's Popup field, opens it with the fields'
 * current values and adds it to the openPopups collection that all three builders share; the
 * methods differ only in key and flag.
 */
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class PerfumeSliderBuilder
    {
        /// <summary>
        /// Title, the three number fields, Sprites and OnSelected are read only when Open runs, so
        /// they must hold the wanted values before this call; reassigning a field afterwards does
        /// not change the arguments already passed.
        /// </summary>
        internal void ShowContinueConfirm(PopupManager manager)
        {
            // This key is full display text with {0} and {1} placeholders, and it reaches
            // InstantiatePopup unformatted: nothing in this method fills the placeholders.
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("- 所持戦刻石を消費してコンティニューしますか？\n所持戦刻石：{0}個 → <color=#ff3c3c>{1}個</color>", manager, false);
            // Open runs before the Add below, so if Open throws, Popup already points at the new
            // popup but openPopups never receives it.
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            // Each call appends a fresh entry. Calling the same method twice creates, opens and
            // registers two popups, and Popup then refers only to the second one.
            openPopups.Add(Popup);
        }

        internal void OpenTransferSlider(PopupManager manager)
        {
            // The key here is the popup class name. The flag is false, as in ShowContinueConfirm.
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("PopupTransferPerfumeSlider", manager, false);
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            openPopups.Add(Popup);
        }

        internal void ShowReplaceCard(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("replace_card_id", manager, false);
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            openPopups.Add(Popup);
        }

        internal void ShowUnionSelect(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("unionSelectIndex", manager, false);
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            openPopups.Add(Popup);
        }

        internal void ShowNextMenu(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("next_menu", manager, false);
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            openPopups.Add(Popup);
        }

        internal void ShowHelpUser(PopupManager manager)
        {
            // This method passes true where the builder's first five methods pass false. The flag
            // goes to InstantiatePopup untouched, and its effect is decided there.
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("helpUserID", manager, true);
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            openPopups.Add(Popup);
        }

        internal void ShowUserCardParam(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("userCardParamData", manager, true);
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            openPopups.Add(Popup);
        }

        internal void ShowVoiceOption(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("option_gameoption_section_voice", manager, false);
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            openPopups.Add(Popup);
        }

        internal void ShowPresentList(PopupManager manager)
        {
            // The key contains a slash but is still passed as one plain string. This builder does
            // no splitting or checking of keys.
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("presentBox/presentList", manager, false);
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            openPopups.Add(Popup);
        }

        internal void ShowDisplayFollow(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("com_display_follow", manager, true);
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            openPopups.Add(Popup);
        }

        internal void ShowRedPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("red", manager, false);
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            openPopups.Add(Popup);
        }

        internal void ShowBackData(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("back_data", manager, true);
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            openPopups.Add(Popup);
        }

        internal void ShowPreboxList(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("menu_prebox_list_title", manager, true);
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            openPopups.Add(Popup);
        }

        internal void ShowRevenue(PopupManager manager)
        {
            // The last method of this builder follows the same three steps, so any change to the
            // pattern has to be repeated in every method.
            Popup = InstantiatePopup<PopupTransferPerfumeSlider>("af_revenue", manager, true);
            Popup.Open(Title, FirstNumber, SecondNumber, ThirdNumber, Sprites, OnSelected);
            openPopups.Add(Popup);
        }
    }

    /// <summary>
    /// Builder for PopupSkinShipParamUpResult popups. Set Title, Body and OnClose, then call one
    /// method. Each method differs from the others only in the key and flag it passes to
    /// InstantiatePopup.
    /// </summary>
    private sealed class SkinShipResultFactory
    {
        /// <summary>
        /// Holds the popup created most recently by this builder. Each call overwrites it, while
        /// earlier popups remain listed in openPopups.
        /// </summary>
        internal PopupSkinShipParamUpResult Popup;
        internal string Title;
        /// <summary>
        /// Read at Open time together with Title. A builder reused for a second popup keeps the old
        /// text unless both fields are assigned again.
        /// </summary>
        internal string Body;
        /// <summary>
        /// Handed to Open as is; this builder never checks it for null before passing it on.
        /// </summary>
        internal System.Action OnClose;

        internal void ShowDlType(PopupManager manager)
        {
            // The flag here is true; ShowMegaPopup, below, passes false with a different key.
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("dlType", manager, true);
            // Open receives the three fields' values at this moment, and the popup is registered
            // only after Open returns.
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowMegaPopup(PopupManager manager)
        {
            // A single-character key takes the same path as the longer identifier keys.
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("兆", manager, false);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowMstItem(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("mst_item", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowCardStatus(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("back_cardStatusFlg", manager, false);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowTransferComplete(PopupManager manager)
        {
            // The whole literal sentence serves as the key. InstantiatePopup receives it exactly
            // as written, the same way it receives short identifier keys.
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("データの引き継ぎが完了しました。一度タイトルへ戻ります。", manager, false);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void OpenSkinShipResult(PopupManager manager)
        {
            // The class name is the key here, with false as the flag, the same as
            // OpenTransferSlider in the slider builder.
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("PopupSkinShipParamUpResult", manager, false);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowUnionId(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("mst_union_id", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowSixPopup(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("六", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowLevelUpReward(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("levelUpReward", manager, false);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowGreen(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("green", manager, false);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowCardDescription(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("card_description", manager, false);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowDot(PopupManager manager)
        {
            // Even a one-character key such as this goes straight to InstantiatePopup; nothing
            // here validates or looks it up first.
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>(".", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowZeroZero(PopupManager manager)
        {
            // This key and the one in ShowTripleZero differ in length and flag: this one passes
            // true, ShowTripleZero false.
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("00", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowOutlineColor(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("_OutlineColor", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowTripleZero(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("000", manager, false);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowUseAp(PopupManager manager)
        {
            // Like every method in this builder, the popup is created and opened here before the
            // Add on the next line.
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("use_ap", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowSystemUi(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("setSystemUiVisibility", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowWave(PopupManager manager)
        {
            // The wave character key is passed unchanged, with false as the flag.
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("〜", manager, false);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowRaidBoss(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("mst_raid_boss_id", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowDlEnd(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("dlEndFlg", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowMstUnionId(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("mstUnionID", manager, false);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowCharaId(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("mst_chara_id", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowToonShader(PopupManager manager)
        {
            // A key containing a space and a slash is still one string argument, and no trimming
            // happens before the call.
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("Custom/ToonCharacter Transparent", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowInvalidData(PopupManager manager)
        {
            // A literal text fragment is used as the key, with false as the flag.
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("は無効なデータです！", manager, false);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowName(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("name", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowBottleIcon(PopupManager manager)
        {
            // The {0} in this key is not filled in here; the string reaches InstantiatePopup with
            // the placeholder still in it.
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("skp_icon_bottle_{0}", manager, true);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowOffButton(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("com_btn_m_off_white", manager, false);
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }

        internal void ShowFilePathError(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipParamUpResult>("CheckFilePathError", manager, false);
            // Open comes before Add here too, so a failure inside Open leaves this popup out of
            // openPopups.
            Popup.Open(Title, Body, OnClose);
            openPopups.Add(Popup);
        }
    }

    private sealed partial class BreakAwayConfirmFactory
    {
        /// <summary>
        /// The most recent PopupSkinShipBreakAwayConfirm created by this builder. Each Show or Open
        /// call replaces it, and the older popups stay in openPopups.
        /// </summary>
        internal PopupSkinShipBreakAwayConfirm Popup;
        internal string Title;
        /// <summary>
        /// Passed to Open as the second argument after Title. It must be set before the call, since
        /// it is read only while Open runs.
        /// </summary>
        internal string Body;
        /// <summary>
        /// Passed straight to Open as the popup's action. This builder never invokes it itself and
        /// never checks it for null.
        /// </summary>
        internal System.Action Callback;

        internal void ShowBracketConfirm(PopupManager manager)
        {
            // The key is a lone bracket character and the flag is true; the builder treats it like
            // any other key.
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("]", manager, true);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowHelpCardConfirm(PopupManager manager)
        {
            // Each call here creates a new popup, even if one opened with the same key is still
            // listed in openPopups.
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("helpCardID", manager, true);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowAccessTokenConfirm(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("appAccessToken", manager, true);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowInputRequired(PopupManager manager)
        {
            // A literal text key with false as the flag, handled exactly like the identifier keys.
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("入力してください", manager, false);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowEndTime(PopupManager manager)
        {
            // Title, Body and Callback are read at this call, not when the builder was filled.
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("end_time", manager, true);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowCardNo(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("cardNo", manager, true);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowEventRaid(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("mstEventRaidID", manager, true);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowSkillInfo(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("skill_info", manager, true);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowQuestName(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("quest_name", manager, true);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowUnsavedTitle(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("unitedit_not_save_title", manager, true);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowZeroFour(PopupManager manager)
        {
            // This key passes false, whereas ShowCardNo and the keys around it pass true.
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("0000", manager, false);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void OpenBreakAwayConfirm(PopupManager manager)
        {
            // The class name is the key, matching the naming used by OpenSkinShipResult and
            // OpenTransferSlider.
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("PopupSkinShipBreakAwayConfirm", manager, false);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowMenuType(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("menu_type", manager, false);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowCorruptSaveConfirm(PopupManager manager)
        {
            // The multi-line text, newline escapes included, is itself the key and is passed
            // unchanged with true as the flag.
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("セーブデータが壊れている可能性があります、\nバックアップファイルから読み込みが可能です。\n\n読み込みますか？", manager, true);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowOpenMenu(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("open_menu", manager, true);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowSlash(PopupManager manager)
        {
            // A single slash serves as the key, with false as the flag.
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("/", manager, false);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowMuteConfirm(PopupManager manager)
        {
            // Same three steps as every method here, with true as the flag.
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("ミュート", manager, true);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }

        internal void ShowStorageAlert(PopupManager manager)
        {
            // The last confirm variant passes false. It still adds the popup to openPopups only
            // after Open has returned.
            Popup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("dl_alart_storage", manager, false);
            Popup.Open(Title, Body, Callback);
            openPopups.Add(Popup);
        }
    }
}
