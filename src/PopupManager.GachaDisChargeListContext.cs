/*
 * Creates popups through three nested helper classes, each of which holds the arguments for one
 * popup in its fields. A caller fills those fields and then calls one Add method with the
 * PopupManager. Every Add method follows the same three steps. It asks
 * PopupManager.InstantiatePopup for an instance of the popup type, using a fixed string key and a
 * fixed bool flag. It opens that instance with the field values. It then appends the instance to
 * the static PopupManager.openPopups list. The choice of method therefore fixes the key, the flag
 * and the open call, while the field keeps only the latest instance.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager> {
    private sealed partial class UserRegistCapture
    {
        /// <summary>
        /// The Title and Callback fields are read when this runs, so they must be set first. Each
        /// Add method in this class assigns Popup again, so a second call drops the field's
        /// reference to the first popup but not that popup's entry in openPopups.
        /// </summary>
        internal void AddRegistPopupRoot(PopupManager manager)
        {
            // The key and flag are literals, so nothing the caller sets can change which popup is
            // created. The key "." is passed unchanged, like every other key in this document.
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>(".", manager, true);
            // Opening happens before registration, and it passes the same Title and Callback
            // values that ShowRegistrationPopup receives in the result_lvup_get_num and fade
            // variants.
            Popup.ShowRegistrationPopup(Title, Callback);
            // openPopups is reached through the type name, so the whole PopupManager type shares
            // it. If the open call above throws, this line never runs and Popup refers to an
            // instance that was never listed.
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// This is the only method here that calls ShowEventPopup. Apart from that call and the
        /// key, it matches the root variant step for step.
        /// </summary>
        internal void AddRegistPopupEndTime(PopupManager manager)
        {
            // The flag is true here, as in the root, result_lvup_get_num, red and fade variants.
            // The consume-confirm, alwaysProcess and friend-menu variants pass false.
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("end_time", manager, true);
            Popup.ShowEventPopup(Title, Callback);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// This differs from AddRegistPopupRoot only in its key. Both use the true flag and
        /// ShowRegistrationPopup, so the two produce the same kind of call with different
        /// resources.
        /// </summary>
        internal void AddRegistPopupLevelUpReward(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("result_lvup_get_num", manager, true);
            Popup.ShowRegistrationPopup(Title, Callback);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// This shares ShowUnionPopup with AddRegistPopupFriendMenu, but it passes true where that
        /// method passes false.
        /// </summary>
        internal void AddRegistPopupRed(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("red", manager, true);
            Popup.ShowUnionPopup(Title, Callback);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// This is the only method in the class that calls ShowHiddenPopup. It also passes false,
        /// so it differs from the other variants in both flag and open call.
        /// </summary>
        internal void AddRegistPopupConsumeConfirm(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("gacha_consume_confirm_popup_not_billing_item", manager, false);
            Popup.ShowHiddenPopup(Title, Callback);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// This calls Popup.Open directly instead of one of the Show methods. It still takes the
        /// same two arguments, Title and Callback, in the same order.
        /// </summary>
        internal void AddRegistPopupAlwaysProcess(PopupManager manager)
        {
            // The key contains a slash, as some keys in the other classes do. It reaches
            // InstantiatePopup as a single string with nothing split or joined here.
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("main/alwaysProcess", manager, false);
            Popup.Open(Title, Callback);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// This matches AddRegistPopupRoot and AddRegistPopupLevelUpReward except for its key: the
        /// true flag, then ShowRegistrationPopup, then registration.
        /// </summary>
        internal void AddRegistPopupFade(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("fade", manager, true);
            Popup.ShowRegistrationPopup(Title, Callback);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// This is the last UserRegistCapture variant, and it pairs the false flag with
        /// ShowUnionPopup.
        /// </summary>
        internal void AddRegistPopupFriendMenu(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("option_menu_button_friend", manager, false);
            Popup.ShowUnionPopup(Title, Callback);
            PopupManager.openPopups.Add(Popup);
        }
    }

    /// <summary>
    /// Creates list popups from a Title and an EmissionSettings value. Every method creates a
    /// PopupGachaDisChargeList and then calls either Open or OpenImmediately with those two fields.
    /// </summary>
    private sealed class GachaDisChargeListContext
    {
        /// <summary>
        /// This holds the instance made by the most recent Add call. It is null until one of the
        /// methods has run.
        /// </summary>
        internal PopupGachaDisChargeList Popup;
        /// <summary>
        /// This is passed unchanged as the first argument to whichever open method is used. If the
        /// caller never sets it, it is null.
        /// </summary>
        internal string Title;
        /// <summary>
        /// This is passed unchanged as the second argument beside Title. It is never read or
        /// altered in this class.
        /// </summary>
        internal EmissionSettings Options;

        /// <summary>
        /// This uses Open. The birthday, area_no, face and similar variants use OpenImmediately
        /// with the same two arguments.
        /// </summary>
        internal void AddGachaListPopupLevel(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("level", manager, true);
            // The call reads Title and Options at this moment, so setting them later does not
            // reach this popup.
            Popup.Open(Title, Options);
            // Registration follows opening in every method of this class, so the popup is listed
            // only after its open call has returned.
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupUserCard(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("userCardID", manager, true);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupBirthday(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("birthday", manager, true);
            // This is the first method in the class to use OpenImmediately. Which open call runs
            // depends only on the method chosen, never on the field values.
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupArea(PopupManager manager)
        {
            // This pairs the false flag with OpenImmediately, while the birthday variant above
            // pairs true with it.
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("area_no", manager, false);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupTutorialStory(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("tutorial/selectMainStory", manager, true);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupActivity(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("currentActivity", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupId(PopupManager manager)
        {
            // The key "id" is passed with false, then Open, the same pattern as the
            // currentActivity variant just above.
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("id", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupMasterVersion(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("masterVersion", manager, true);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupShopAgeConfirm(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("shop_age_confirm_billing_over_popup1_title", manager, true);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupFace(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("face", manager, false);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupSkinshipTitle(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("skinship_window_title", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupElnotecMovie(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("ElnotecMV_00", manager, true);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupStoryList(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("story/storyList", manager, false);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupCardStoryTitle(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("cardstory_title", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupAnimationResult(PopupManager manager)
        {
            // The key contains dots and spaces and is still passed as one string, with no trimming
            // or parsing in this method.
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("Base Layer.10Ren_Result", manager, false);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupMasterCard(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("masterCardID", manager, true);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupLevelSummary(PopupManager manager)
        {
            // This uses the same key as AddGachaListPopupLevel. Only the false flag here, against
            // true there, separates the two InstantiatePopup calls.
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("level", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupCardIconType(PopupManager manager)
        {
            // The key reaches InstantiatePopup exactly as written, placeholder included, because
            // this method applies no formatting.
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("cad_icon_type_{0}", manager, true);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupPreboxFilter(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("menu_prebox_btn_filter_all", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupRetry(PopupManager manager)
        {
            // The key is a non-ASCII literal and, like the others, is passed unchanged together
            // with the true flag.
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("リトライ", manager, true);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupUserCardData(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("userCardData", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupAlphaSplitSprite(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("Custom/AlphaSplit/Sprite", manager, false);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupDelayTime(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("getDelayTime", manager, false);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupPersonalBonus(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("mst_personal_bonus", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupSelf(PopupManager manager)
        {
            // The key here is the same text as the popup class name, which sets it apart from the
            // other keys in this class.
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("PopupGachaDisChargeList", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupDeleteSettlement(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("shop/deleteSettlement", manager, true);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupMaxBp(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("user_max_bp", manager, false);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupUnionBattleTitle(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("unionbattle_title", manager, true);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupSkinshipStatus(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("skinshipcardstatus", manager, true);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupMaster(PopupManager manager)
        {
            // The key ends in a slash, and no name is appended to it before the call.
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("master/", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupTutorialMessage(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("Tutorial_Start_Message", manager, true);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupCardThumbnail(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("MenuPrefabs/CardThumnail", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupCharaId(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("charaID", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupCharaMessages(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("charaMessageList", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupCharaStand(PopupManager manager)
        {
            // AddGachaDetailPopupCharaStand passes this same key and the true flag too. Only the
            // generic type, and so the popup class created, differs.
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("chara_stand/chara_stand_", manager, true);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupTutorialSkipSkinship(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("Tutorial_Skip_Skinship", manager, false);
            Popup.Open(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupAttackEffect(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("atkEff", manager, true);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupUrRarity(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("ur", manager, false);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupZeroId(PopupManager manager)
        {
            // This and the 0.00 variant below use numeric-looking keys. Both are ordinary string
            // literals and are not parsed.
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("00", manager, true);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupZeroDecimal(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("0.00", manager, false);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
        internal void AddGachaListPopupCardNumber(PopupManager manager)
        {
            // This is the last variant in the class. It is the same three-step path with the true
            // flag and OpenImmediately.
            Popup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("cardNo", manager, true);
            Popup.OpenImmediately(Title, Options);
            PopupManager.openPopups.Add(Popup);
        }
    }

    private sealed partial class GachaDetailPopupAdder
    {
        /// <summary>
        /// This holds the detail popup made by the latest Add call in this class. Every method here
        /// creates a PopupGachaDisChargeDetail and opens it with the four fields below.
        /// </summary>
        internal PopupGachaDisChargeDetail DetailPopup;
        /// <summary>
        /// This is passed first to Open. Like Subtitle and Caption, it is null unless the caller
        /// sets it.
        /// </summary>
        internal string Text;
        /// <summary>
        /// This is passed second. Because it is a uint it cannot be negative, and it is 0 if the
        /// caller never sets it.
        /// </summary>
        internal uint ItemId;
        /// <summary>
        /// This is passed third, between ItemId and Caption, so the argument order must match
        /// Open's parameter order.
        /// </summary>
        internal string Subtitle;
        /// <summary>
        /// This is passed last. No method in this class reads or changes it apart from that Open
        /// call.
        /// </summary>
        internal string Caption;

        /// <summary>
        /// This is the first of the detail variants, which differ only in key and flag. Each one
        /// calls the same four-argument Open, so the fields must be set before any of them runs.
        /// </summary>
        internal void AddGachaDetailPopupMovie(PopupManager manager)
        {
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("movie/", manager, true);
            // The field values are read once here. Changing Text, ItemId, Subtitle or Caption
            // afterwards does not update this popup.
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            // As in the other classes, the popup is listed only after Open returns. It is not
            // listed if Open throws, although DetailPopup already refers to it.
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupAfLevel(PopupManager manager)
        {
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("af_level", manager, false);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupItemList(PopupManager manager)
        {
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("item/itemList", manager, true);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupUnderscore(PopupManager manager)
        {
            // The single-character key is passed with the true flag and goes through the same path
            // as every other detail variant.
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("_", manager, true);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupAreaDetail(PopupManager manager)
        {
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("PopupAreaDetail", manager, false);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupSignature(PopupManager manager)
        {
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("signature", manager, false);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupNextMenu(PopupManager manager)
        {
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("next_menu", manager, false);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupCharaStand(PopupManager manager)
        {
            // This shares its key and flag with AddGachaListPopupCharaStand, but the generic type
            // makes InstantiatePopup return a detail popup instead.
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("chara_stand/chara_stand_", manager, true);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupHpMax(PopupManager manager)
        {
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("hp_max", manager, false);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupIdToken(PopupManager manager)
        {
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("id_token", manager, false);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupCardListThumb(PopupManager manager)
        {
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("card_list_thum/ca_list_thum_", manager, false);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupSelf(PopupManager manager)
        {
            // As with the list class, the key here is the same text as the created class name,
            // PopupGachaDisChargeDetail.
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("PopupGachaDisChargeDetail", manager, false);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupVoiceDownload(PopupManager manager)
        {
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("voiceDownloadData", manager, true);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupToonMaterial(PopupManager manager)
        {
            // The key contains a space and a slash and is still passed as one literal string.
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("Custom/ToonCharacter Lit", manager, false);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupLastLoginTime(PopupManager manager)
        {
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("last_login_time", manager, false);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupLockFlag(PopupManager manager)
        {
            // The key lock_flg pairs with the true flag, while the neighbouring last_login_time
            // and voice/card/ variants pass false.
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("lock_flg", manager, true);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupVoiceCard(PopupManager manager)
        {
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("voice/card/", manager, false);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
        internal void AddGachaDetailPopupCoopMenu(PopupManager manager)
        {
            // This is the last detail variant: the false flag, then the four-argument Open, then
            // registration in the shared openPopups list.
            DetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("MenuCoopMain", manager, false);
            DetailPopup.Open(Text, ItemId, Subtitle, Caption);
            PopupManager.openPopups.Add(DetailPopup);
        }
    }
}
