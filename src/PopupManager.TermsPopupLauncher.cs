/*
 * Opens popups through small launcher objects nested in PopupManager. A caller fills a launcher's
 * fields (title, body or message, callbacks, labels), then calls one of its Open methods with the
 * manager. Every such method runs the same three steps. First, InstantiatePopup creates a popup of
 * the launcher's type from a string (a literal, or PrefabName), the manager and a true/false flag.
 * Next, an open or show method on that popup receives the launcher's fields. Last, the popup is
 * added to the static openPopups list shared by all launchers, and within one launcher the methods
 * differ only in the string, the flag and which show method runs.
 */
using System;

/// <summary>
/// ポップアップ管理
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
	#region ユニオン選択ポップアップ

	private sealed partial class PopupUnionSelectLauncher
	{
		/// <summary>
		/// Passes PrefabName and true to InstantiatePopup, then shows the popup with
		/// ShowUnionConfirm. Title, Body and OnClose are read from this launcher when the method
		/// runs, so they must be assigned before the call; a null OnClose is forwarded unchanged.
		/// </summary>
		internal void OpenCachedPopup(PopupManager manager)
		{
			// Popup is overwritten on every call, so after two calls this launcher refers only to
			// the second instance.
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, true);
			Popup.ShowUnionConfirm(Title, Body, OnClose);

			// Registration comes after the show call, so if ShowUnionConfirm throws, the popup is
			// created but never added to openPopups. Each call adds one more entry; nothing here
			// removes one.
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Same sequence as OpenCachedPopup, but it passes false to InstantiatePopup and fills the
		/// popup through ShowDeckEmptyConfirm.
		/// </summary>
		internal void OpenUncachedPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, false);
			Popup.ShowDeckEmptyConfirm(Title, Body, OnClose);

			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Makes exactly the same calls with the same arguments as OpenUncachedPopup: false flag,
		/// ShowDeckEmptyConfirm, then registration.
		/// </summary>
		internal void OpenTransientPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, false);
			Popup.ShowDeckEmptyConfirm(Title, Body, OnClose);

			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Uses the popup's general Open method rather than one of the Show variants, with the flag
		/// false.
		/// </summary>
		internal void OpenPopupDirect(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, false);
			Popup.Open(Title, Body, OnClose);

			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Passes true, like OpenCachedPopup, but the content comes from ShowQuestStartConfirm.
		/// </summary>
		internal void OpenCachedPopupEx(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, true);
			Popup.ShowQuestStartConfirm(Title, Body, OnClose);

			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Runs start to finish without awaiting anything: it returns once ShowRewardNotice has run
		/// and the popup is registered. The flag is true.
		/// </summary>
		internal void OpenCachedPopupAsync(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, true);
			Popup.ShowRewardNotice(Title, Body, OnClose);

			PopupManager.openPopups.Add(Popup);
		}
	}

	#endregion

	#region ストーリーリストポップアップ

	/// <summary>
	/// Launcher for PopupSkinShipReleaseStoryList popups. All of its methods call the same
	/// four-argument Open with Title, Message, OnClose and OnComplete. They vary only in the string
	/// literal handed to InstantiatePopup and the true/false flag.
	/// </summary>
	private sealed class StoryListPopupLauncher
	{
		/// <summary>
		/// The popup created by the most recent Open method of this launcher; every call replaces
		/// it.
		/// </summary>
		internal PopupSkinShipReleaseStoryList Popup;
		/// <summary>
		/// Passed as the first argument to Popup.Open by every method here, with Message as the
		/// second.
		/// </summary>
		internal string Title;
		internal string Message;
		/// <summary>
		/// OnClose and OnComplete are forwarded as two separate callbacks; which one the popup
		/// invokes, and when, is decided inside PopupSkinShipReleaseStoryList.
		/// </summary>
		internal Action OnClose;
		internal Action OnComplete;

		/// <summary>
		/// Passes "kamon_{0}" as it stands: no string.Format call runs here, so the placeholder
		/// reaches InstantiatePopup unfilled. Flag true.
		/// </summary>
		internal void OpenKamonStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("kamon_{0}", manager, true);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenNamedStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("name", manager, true);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenSpecialButtonStoryList(PopupManager manager)
		{
			// As in OpenKamonStoryList, the literal keeps its {0} placeholder, but this method
			// passes false.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("com_btn_l_special{0}", manager, false);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenToonStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("Custom/ToonCharacter", manager, true);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenTypedStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("type", manager, false);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenBillingStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("BillingManager", manager, false);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenStoryList(PopupManager manager)
		{
			// The string here matches the popup class name; flag false.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("PopupSkinShipReleaseStoryList", manager, false);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenEnemySkillStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("mst_enemy_skill_id", manager, false);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenIdStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("id", manager, true);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMultipliedStoryList(PopupManager manager)
		{
			// Another literal with an unfilled {0}, here after a multiplication sign; flag true.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("×{0}", manager, true);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenRevenueStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("af_revenue", manager, true);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenZeroStoryList(PopupManager manager)
		{
			// "0000" here and "00" in OpenDoubleZeroStoryList are distinct strings, so the two
			// methods hand different values to InstantiatePopup. They also differ in flag: true
			// here, false there.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("0000", manager, true);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenFriendReleaseStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("friend_follower_release_success", manager, false);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenEventStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("mst_event_id", manager, true);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDoubleZeroStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("00", manager, false);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenFilterItemStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("menu_prebox_btn_filter_item", manager, false);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenCdnStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("https://cdn.example", manager, false);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenLevelUpRewardStoryList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("levelUpRewardCount", manager, false);
			Popup.Open(Title, Message, OnClose, OnComplete);

			PopupManager.openPopups.Add(Popup);
		}
	}

	#endregion

	#region 利用規約ポップアップ

	/// <summary>
	/// Launcher for PopupTermsOfService popups, each of which gets a single callback. Its methods
	/// choose between the plain Open and several Show variants: ShowTermsCheckedNoYes,
	/// ShowTermsYesOnly, ShowTermsWithSkip, ShowTermsChecked, ShowTermsUnchecked,
	/// ShowTermsUnlockedYes and ShowTermsCheckedDeclineFallback. Each of these receives OnConfirm,
	/// and each method also picks its own string literal and flag.
	/// </summary>
	private sealed class TermsPopupLauncher
	{
		internal PopupTermsOfService Popup;
		/// <summary>
		/// The only callback handed to the popup; every method here forwards it unchanged, null
		/// included.
		/// </summary>
		internal Action OnConfirm;

		/// <summary>
		/// Flag true with the plain Open method; compare OpenSaleItemCountTerms, which uses the
		/// same Open but passes false.
		/// </summary>
		internal void OpenRewardCountTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("reward_count", manager, true);
			Popup.Open(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenSaleItemCountTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("sale_item_count", manager, false);
			Popup.Open(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenRankTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("rank", manager, false);
			// ShowTermsCheckedNoYes is shared by several methods here, such as those using "rank",
			// "menu_prebox_name", "_OutlineColor", "size" and "waveID"; they differ only in string
			// and flag.
			Popup.ShowTermsCheckedNoYes(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMenuPreboxNameTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("menu_prebox_name", manager, true);
			Popup.ShowTermsCheckedNoYes(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenZeroCodeTerms(PopupManager manager)
		{
			// "000" also appears in OpenZeroCodeConfirmTerms, which passes true and shows
			// ShowTermsCheckedDeclineFallback; this one passes false and uses ShowTermsYesOnly.
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("000", manager, false);
			Popup.ShowTermsYesOnly(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenCommonConfirmTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("PopupCommonConfirmMessage", manager, false);
			Popup.Open(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenOutlineColorTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("_OutlineColor", manager, false);
			Popup.ShowTermsCheckedNoYes(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenSkillConditionTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("skill_condition_type", manager, false);
			Popup.ShowTermsCheckedNoYes(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenIdTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("id", manager, false);
			// ShowTermsWithSkip is also called by OpenCharaIdTerms, OpenBannerListTerms and
			// OpenBackgroundTerms. The flag is false here and in OpenBannerListTerms, and true in
			// the other two.
			Popup.ShowTermsWithSkip(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenSizeTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("size", manager, true);
			Popup.ShowTermsCheckedNoYes(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenRedirectUriTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("redirect_uri", manager, true);
			Popup.ShowTermsYesOnly(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenFriendFollowTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("friend_follow_release", manager, true);
			// ShowTermsUnlockedYes is used only here and in OpenDeckFlagTerms, and both pass true.
			Popup.ShowTermsUnlockedYes(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenCharaIdTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("charaID", manager, true);
			Popup.ShowTermsWithSkip(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenEnemyUserTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("enemyUserID", manager, true);
			Popup.ShowTermsChecked(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenBattleMissionTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("battlemenu_ereainfo_mission", manager, false);
			Popup.ShowTermsChecked(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDeckIdTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("deckID", manager, true);
			Popup.ShowTermsYesOnly(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenFileIoTerms(PopupManager manager)
		{
			// The literal keeps both {0} and {1} placeholders unfilled; no formatting happens
			// before InstantiatePopup.
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("FileIO::{0}(path={1})", manager, false);
			Popup.ShowTermsYesOnly(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenBillingConfirmTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("billing_Confirmation_message", manager, false);
			Popup.ShowTermsYesOnly(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenCardStatusTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("CardStatus", manager, true);
			// ShowTermsCheckedDeclineFallback is used by three methods: this one,
			// OpenZeroCodeConfirmTerms and OpenBattleDirectionTerms. All three pass true.
			Popup.ShowTermsCheckedDeclineFallback(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenCardNumberTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("card_no", manager, true);
			Popup.Open(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenFormattedTerms(PopupManager manager)
		{
			// The literal holds a newline escape and two placeholders; it is passed without
			// formatting, with flag false.
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("[{0}]\n{1}", manager, false);
			Popup.ShowTermsCheckedNoYes(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenZeroCodeConfirmTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("000", manager, true);
			Popup.ShowTermsCheckedDeclineFallback(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenBannerListTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("bannerDataList", manager, false);
			Popup.ShowTermsWithSkip(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenGameOptionTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("option_gameoption_button_highfast", manager, true);
			Popup.ShowTermsChecked(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenAdvSkipTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("adv_skip_conf_message", manager, true);
			// ShowTermsUnchecked is shared with OpenResultRewardTerms, OpenCommaTerms,
			// OpenEtcTerms and OpenDownloadTerms. The flag is true here and in the Etc and
			// download methods, and false in the other two.
			Popup.ShowTermsUnchecked(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenQuestListTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("questListType", manager, false);
			Popup.ShowTermsChecked(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenResultRewardTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("result_reward_cammaformat", manager, false);
			Popup.ShowTermsUnchecked(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenCommaTerms(PopupManager manager)
		{
			// A one-character string is passed as the first argument, with flag false and
			// ShowTermsUnchecked.
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>(",", manager, false);
			Popup.ShowTermsUnchecked(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenCardSkillTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("card_skill_name", manager, false);
			Popup.ShowTermsYesOnly(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenBackgroundTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("backgroundImage", manager, true);
			Popup.ShowTermsWithSkip(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenBattleDirectionTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("バトル演出", manager, true);
			Popup.ShowTermsCheckedDeclineFallback(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenTermsOfService(PopupManager manager)
		{
			// The string matches the popup class name, as in OpenStoryList of the story launcher;
			// plain Open with false.
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("PopupTermsOfService", manager, false);
			Popup.Open(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDeckFlagTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("deckFlg", manager, true);
			Popup.ShowTermsUnlockedYes(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenEtcTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("Etc", manager, true);
			Popup.ShowTermsUnchecked(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDownloadTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("download", manager, true);
			Popup.ShowTermsUnchecked(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDoubleZeroTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("00", manager, true);
			Popup.ShowTermsYesOnly(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenStoryNameTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("story_name", manager, true);
			Popup.ShowTermsChecked(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenWaveIdTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("waveID", manager, true);
			Popup.ShowTermsCheckedNoYes(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenUserItemListTerms(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("userItemList", manager, false);
			Popup.ShowTermsCheckedNoYes(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDllListTerms(PopupManager manager)
		{
			// The last terms method: plain Open with flag false, the same pairing as
			// OpenTermsOfService and OpenCommonConfirmTerms.
			Popup = PopupManager.InstantiatePopup<PopupTermsOfService>("dllist.txt", manager, false);
			Popup.Open(OnConfirm);

			PopupManager.openPopups.Add(Popup);
		}
	}

	#endregion

	#region アラートポップアップ

	private sealed partial class AlertContext
	{
		/// <summary>
		/// The alert created by the latest Open method; each call replaces it.
		/// </summary>
		internal PopupAlert Alert;
		internal string Title;
		internal string Message;
		/// <summary>
		/// Invoked with an int by PopupAlert. This launcher only forwards it, so the meaning of the
		/// value is defined by the show method that receives it.
		/// </summary>
		internal Action<int> Callback;
		/// <summary>
		/// Forwarded unchanged, together with Callback, to whichever show method runs.
		/// </summary>
		internal string[] Labels;

		/// <summary>
		/// Opens a PopupAlert with ShowThreeButtonPopupB and flag false. Like every method in this
		/// class, it passes Title, Message, Callback and Labels in that order.
		/// </summary>
		internal void OpenAchievementAlert(PopupManager manager)
		{
			Alert = PopupManager.InstantiatePopup<PopupAlert>("achive_type", manager, false);
			Alert.ShowThreeButtonPopupB(Title, Message, Callback, Labels);

			PopupManager.openPopups.Add(Alert);
		}

		internal void OpenStoryNameAlert(PopupManager manager)
		{
			Alert = PopupManager.InstantiatePopup<PopupAlert>("story_name", manager, false);
			// Uses ShowThreeButtonPopup rather than the B variant used by OpenAchievementAlert;
			// both pass false.
			Alert.ShowThreeButtonPopup(Title, Message, Callback, Labels);

			PopupManager.openPopups.Add(Alert);
		}

		internal void OpenCorrelationAlert(PopupManager manager)
		{
			Alert = PopupManager.InstantiatePopup<PopupAlert>("mst_correlation_id", manager, true);
			// Flag true and ShowFourButtonPopup. The same Labels and Callback fields serve every
			// variant, so they must be set to suit whichever method is called.
			Alert.ShowFourButtonPopup(Title, Message, Callback, Labels);

			PopupManager.openPopups.Add(Alert);
		}

		internal void OpenEnemyUserAlert(PopupManager manager)
		{
			Alert = PopupManager.InstantiatePopup<PopupAlert>("enemyUserID", manager, true);
			// ShowConfirmPopup still receives Callback and Labels like the button variants; the
			// flag is true, matching OpenCorrelationAlert.
			Alert.ShowConfirmPopup(Title, Message, Callback, Labels);

			PopupManager.openPopups.Add(Alert);
		}
	}

	#endregion
}
