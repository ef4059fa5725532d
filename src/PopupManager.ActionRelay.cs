/*
 * Opens popups through three nested helpers, each holding the inputs that one kind of popup needs.
 * Every Open method follows the same path: call InstantiatePopup with a string key, the manager
 * and a flag, store the result in the helper's popup field, call the popup's Open, then add it to
 * the shared openPopups list. The ranking and raid-help helpers pass their stored data and a
 * selection callback into Open. ActionRelay calls Open with no arguments and hooks the popup's
 * Hidden event to a handler, which runs the stored Callback when the popup hides. Each helper
 * keeps a reference only to the popup it opened most recently.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RectTransform = UnityEngine.RectTransform;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class RankingPopupOpener
	{
		/// <summary>
		/// Passes true as the third argument. In this helper, only the "id", "off" and
		/// "mst_event_id" openers do the same; the others pass false.
		/// </summary>
		internal void OpenMinLevelRanking(PopupManager manager)
		{
			// Overwrites RankingPopup. If a second opener runs on the same helper, this field
			// points only at the newest popup, and the earlier one can be reached only through
			// openPopups.
			RankingPopup = InstantiatePopup<PopupRankingSort>("min_level", manager, true);
			// Open receives RankingData, Index and OnChanged as they are at this moment, so they
			// must be set before any Open method on this helper is called.
			RankingPopup.Open(RankingData, Index, OnChanged);
			// The popup is added only after Open returns. If InstantiatePopup or Open throws,
			// nothing is added to the list.
			openPopups.Add (RankingPopup);
		}

		internal void OpenEvolutionRanking(PopupManager manager)
		{
			// Same sequence as OpenMinLevelRanking, with a different key and the flag false.
			// Nothing here checks for null, so a null RankingData or OnChanged goes straight to
			// the popup.
			RankingPopup = InstantiatePopup<PopupRankingSort>("evolution", manager, false);
			RankingPopup.Open(RankingData, Index, OnChanged);
			openPopups.Add (RankingPopup);
		}

		internal void OpenGachaDischargeRanking(PopupManager manager)
		{
			RankingPopup = InstantiatePopup<PopupRankingSort>("gacha_discharge_popup_top_explain", manager, false);
			RankingPopup.Open(RankingData, Index, OnChanged);
			openPopups.Add (RankingPopup);
		}

		internal void OpenMenuPreboxRanking(PopupManager manager)
		{
			RankingPopup = InstantiatePopup<PopupRankingSort>("menu_prebox_name", manager, false);
			RankingPopup.Open(RankingData, Index, OnChanged);
			openPopups.Add (RankingPopup);
		}

		internal void OpenIdRanking(PopupManager manager)
		{
			// The key is passed as a plain string and is not interpreted here. Only
			// InstantiatePopup decides what it selects.
			RankingPopup = InstantiatePopup<PopupRankingSort>("id", manager, true);
			RankingPopup.Open(RankingData, Index, OnChanged);
			openPopups.Add (RankingPopup);
		}

		internal void OpenMuteRanking(PopupManager manager)
		{
			RankingPopup = InstantiatePopup<PopupRankingSort>("ミュート", manager, false);
			RankingPopup.Open(RankingData, Index, OnChanged);
			openPopups.Add (RankingPopup);
		}

		internal void OpenBillingErrorRanking(PopupManager manager)
		{
			RankingPopup = InstantiatePopup<PopupRankingSort>("billing_useid_error_ttl", manager, false);
			RankingPopup.Open(RankingData, Index, OnChanged);
			openPopups.Add (RankingPopup);
		}

		internal void OpenOffRanking(PopupManager manager)
		{
			RankingPopup = InstantiatePopup<PopupRankingSort>("off", manager, true);
			RankingPopup.Open(RankingData, Index, OnChanged);
			openPopups.Add (RankingPopup);
		}

		internal void OpenStoryIdRanking(PopupManager manager)
		{
			// Each ranking opener differs from the others only in this key and the flag; the Open
			// arguments and the list step are identical.
			RankingPopup = InstantiatePopup<PopupRankingSort>("story_id", manager, false);
			RankingPopup.Open(RankingData, Index, OnChanged);
			openPopups.Add (RankingPopup);
		}

		internal void OpenSlideRanking(PopupManager manager)
		{
			RankingPopup = InstantiatePopup<PopupRankingSort>("slideL", manager, false);
			RankingPopup.Open(RankingData, Index, OnChanged);
			openPopups.Add (RankingPopup);
		}

		internal void OpenUnionBattleRanking(PopupManager manager)
		{
			RankingPopup = InstantiatePopup<PopupRankingSort>("unionbattle_top_before_period", manager, false);
			RankingPopup.Open(RankingData, Index, OnChanged);
			openPopups.Add (RankingPopup);
		}

		internal void OpenMstEventRanking(PopupManager manager)
		{
			// Last ranking opener, with the flag true. Like the others, it adds to openPopups
			// every time it is called, so calling it twice adds two popups.
			RankingPopup = InstantiatePopup<PopupRankingSort>("mst_event_id", manager, true);
			RankingPopup.Open(RankingData, Index, OnChanged);
			openPopups.Add (RankingPopup);
		}
	}

	/// <summary>
	/// Holds the inputs for a PopupRaidHelpSelect and opens it under one of many string keys. The
	/// class is not partial, so InstantiatePopup and openPopups, which it calls without an
	/// instance, must be static members reachable from the enclosing class.
	/// </summary>
	private sealed class RaidHelpPopupOpener
	{
		/// <summary>
		/// Null until an Open method runs, and replaced by each later one.
		/// </summary>
		internal PopupRaidHelpSelect RaidHelpPopup;
		/// <summary>
		/// Entries, Sprites and OnChosen are handed to Open unchanged, so callers must fill them
		/// before opening. The helper never copies or checks them.
		/// </summary>
		internal List<FriendProfile> Entries;
		internal Dictionary<uint, Sprite> Sprites;
		/// <summary>
		/// Receives an int chosen in the popup. What that int means is decided by
		/// PopupRaidHelpSelect.
		/// </summary>
		internal Action<int> OnChosen;

		internal void OpenCoopPointSelect(PopupManager manager)
		{
			// Flag false. Apart from the key and this flag, every raid-help opener is the same
			// four-step sequence.
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("coop_point_28", manager, false);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenBackDataSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("back_data", manager, false);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenStoneCountSelect(PopupManager manager)
		{
			// Flag true, as in most of this helper's openers from OpenElnotecSelect onward.
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("stoneCount", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenSeSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("SE", manager, false);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenSlashSelect(PopupManager manager)
		{
			// A single "/" is passed as the key, with no path handling here.
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("/", manager, false);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenElnotecSelect(PopupManager manager)
		{
			// The key contains a "{0}" placeholder, but it is passed as is, without string.Format.
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("ElnotecBV_{0}", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenUserBpSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("user_bp", manager, false);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenMstSkillSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("mst_skill", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenAfCurrencySelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("af_currency", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenUnionRewardSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("UnionBattleUnionRewardMenu", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenSelfSaleCountSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("self_sale_count", manager, false);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenUserIdSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("user_id", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenCautionSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("注意", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenRaidHelpSelect(PopupManager manager)
		{
			// The key here is the popup type's own name.
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("PopupRaidHelpSelect", manager, false);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenInventoryErrorSelect(PopupManager manager)
		{
			// The key keeps its trailing colon and space, exactly as written.
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("queryInventoryFailedEvent: ", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenDeleteFileSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("DeleteFile", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenCommonAlertSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("common_alert", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenCoopMyRankSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("coop_ranking_myrank", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenParam2Select(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("param2_name", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenCurrentActivitySelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("currentActivity", manager, false);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenMissionClearSelect(PopupManager manager)
		{
			// Non-ASCII keys are passed the same way as the others, with no encoding step.
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("ミッション達成", manager, false);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenTypeSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("type", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenSetFlagsSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("setFlags", manager, false);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenTextSelect(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("text/", manager, true);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}

		internal void OpenPresentTextSelect(PopupManager manager)
		{
			// Last raid-help opener. Like the others, it reuses the same Entries, Sprites and
			// OnChosen, so all popups opened from one helper share them.
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>("present_text", manager, false);
			RaidHelpPopup.Open(Entries, Sprites, OnChosen);
			openPopups.Add (RaidHelpPopup);
		}
	}

	private sealed partial class ActionRelay
	{
		/// <summary>
		/// The news popup opened most recently by this relay; each Open method replaces it.
		/// </summary>
		internal PopupNews NewsPopup;
		/// <summary>
		/// One callback shared by every close handler below. It is read when a popup hides, not
		/// when it opens, so assigning it after opening still takes effect.
		/// </summary>
		internal Action Callback;

		/// <summary>
		/// Each news opener calls Open before subscribing to Hidden, and adds the popup to the list
		/// only after subscribing.
		/// </summary>
		internal void OpenRaidSprNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("raid_spr", manager, false);
			NewsPopup.Open();
			// Subscribing adds a delegate to this relay to the popup's event, so the relay stays
			// reachable for as long as the popup holds that delegate.
			NewsPopup.Hidden += InvokeOnClose2;
			openPopups.Add (NewsPopup);
		}

		/// <summary>
		/// Every InvokeOnClose handler has this same body. It ignores the popup argument and runs
		/// Callback once if it is not null; with a null Callback, hiding does nothing more.
		/// </summary>
		internal void InvokeOnClose1(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void InvokeOnClose2(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void OpenContinueNews(PopupManager manager)
		{
			// The key contains a "{0}" placeholder and a newline, but it is passed unformatted.
			NewsPopup = InstantiatePopup<PopupNews>("- 所持戦刻石を消費してコンティニューしますか？\n所持戦刻石：{0}個", manager, true);
			NewsPopup.Open();
			// Handlers are attached by number in no particular order. Because their bodies are
			// identical, which number is attached makes no difference to what runs.
			NewsPopup.Hidden += InvokeOnClose19;
			openPopups.Add (NewsPopup);
		}

		internal void OpenLoadSceneNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("load_scene", manager, false);
			NewsPopup.Open();
			NewsPopup.Hidden += InvokeOnClose6;
			openPopups.Add (NewsPopup);
		}

		internal void OpenKeyedNews(PopupManager manager)
		{
			// The key is passed verbatim, like every other key.
			NewsPopup = InstantiatePopup<PopupNews>("<ERj4Ib}P>", manager, true);
			NewsPopup.Open();
			NewsPopup.Hidden += InvokeOnClose5;
			openPopups.Add (NewsPopup);
		}

		/// <summary>
		/// Same null-checked call of Callback as InvokeOnClose1.
		/// </summary>
		internal void InvokeOnClose3(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void OpenFirstRewardsNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("first_rewards", manager, false);
			NewsPopup.Open();
			NewsPopup.Hidden += InvokeOnClose13;
			openPopups.Add (NewsPopup);
		}

		internal void OpenPreboxDateNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("menu_prebox_date_recieved", manager, false);
			NewsPopup.Open();
			NewsPopup.Hidden += InvokeOnClose12;
			openPopups.Add (NewsPopup);
		}

		internal void OpenLevelUpRewardNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("levelUpRewardCount", manager, true);
			NewsPopup.Open();
			NewsPopup.Hidden += InvokeOnClose16;
			openPopups.Add (NewsPopup);
		}

		/// <summary>
		/// Uses InvokeOnClose1. Like every other handler, it runs the same shared Callback.
		/// </summary>
		internal void OpenStoryNameNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("story_name", manager, false);
			NewsPopup.Open();
			NewsPopup.Hidden += InvokeOnClose1;
			openPopups.Add (NewsPopup);
		}

		internal void InvokeOnClose4(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void InvokeOnClose5(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void InvokeOnClose6(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void InvokeOnClose7(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void OpenStoryTitleNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("story_title", manager, true);
			NewsPopup.Open();
			// Subscribes RaiseDismissed rather than an InvokeOnClose handler, so what happens on
			// hiding depends on that method.
			NewsPopup.Hidden += RaiseDismissed;
			openPopups.Add (NewsPopup);
		}

		internal void OpenCardStatusNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("cardStatus", manager, true);
			NewsPopup.Open();
			// Uses RaiseClosed, the only opener here that does.
			NewsPopup.Hidden += RaiseClosed;
			openPopups.Add (NewsPopup);
		}

		internal void InvokeOnClose8(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void OpenNewsPopup(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("PopupNews", manager, false);
			NewsPopup.Open();
			// If this relay opens several popups, each one calls the same Callback when it hides.
			NewsPopup.Hidden += InvokeOnClose6;
			openPopups.Add (NewsPopup);
		}

		internal void InvokeOnClose9(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void OpenAreaNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("areaID", manager, false);
			NewsPopup.Open();
			NewsPopup.Hidden += InvokeOnClose17;
			openPopups.Add (NewsPopup);
		}

		internal void InvokeOnClose10(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void OpenCoopPointNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("coop_allpoint_point_text", manager, true);
			NewsPopup.Open();
			NewsPopup.Hidden += InvokeOnClose6;
			openPopups.Add (NewsPopup);
		}

		internal void InvokeOnClose11(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void OpenWhiteNews(PopupManager manager)
		{
			// The key is passed as a string, like the others.
			NewsPopup = InstantiatePopup<PopupNews>("#ffffffff", manager, true);
			NewsPopup.Open();
			NewsPopup.Hidden += InvokeOnClose8;
			openPopups.Add (NewsPopup);
		}

		internal void OpenStorySelectEventNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("story/selectEvent", manager, false);
			NewsPopup.Open();
			NewsPopup.Hidden += InvokeOnClose2;
			openPopups.Add (NewsPopup);
		}

		internal void InvokeOnClose12(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void InvokeOnClose13(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void InvokeOnClose14(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void InvokeOnClose15(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void OpenUnionSelectNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("PopupUnionSelect", manager, true);
			NewsPopup.Open();
			// Hooks InvokeOnClose21, whose body matches every other handler here.
			NewsPopup.Hidden += InvokeOnClose21;
			openPopups.Add (NewsPopup);
		}

		internal void InvokeOnClose16(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void OpenMstUnionNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("mstUnionID", manager, true);
			NewsPopup.Open();
			NewsPopup.Hidden += InvokeOnClose10;
			openPopups.Add (NewsPopup);
		}

		internal void InvokeOnClose17(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void InvokeOnClose18(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void OpenTotalPowerNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("status_total_power", manager, true);
			NewsPopup.Open();
			// Also uses RaiseDismissed, the same as the "story_title" opener.
			NewsPopup.Hidden += RaiseDismissed;
			openPopups.Add (NewsPopup);
		}

		internal void InvokeOnClose19(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		internal void InvokeOnClose20(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		/// <summary>
		/// Last news opener. It shares InvokeOnClose8 with the "#ffffffff" opener.
		/// </summary>
		internal void OpenCardDescriptionNews(PopupManager manager)
		{
			NewsPopup = InstantiatePopup<PopupNews>("card_description", manager, false);
			NewsPopup.Open();
			NewsPopup.Hidden += InvokeOnClose8;
			openPopups.Add (NewsPopup);
		}

		internal void InvokeOnClose21(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}

		/// <summary>
		/// Final handler, the same as the rest: it runs Callback only when it is non-null.
		/// </summary>
		internal void InvokeOnClose22(PopupBase popup)
		{
			if (Callback != null) {
				Callback();
			}
		}
	}
}
