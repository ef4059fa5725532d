/*
 * Opens three kinds of popup: period selection, filters over lists of StillData, and description
 * popups. Every Show method takes the same three steps. It asks PopupManager.InstantiatePopup for
 * a popup of the needed type, passing a string key, the manager and a true or false flag. It then
 * calls Open with values read from the launcher's own fields, and appends the popup to the static
 * PopupManager.openPopups list that all launchers share. Callers must set those fields before any
 * Show call. The launcher field that holds the popup is replaced on each call, while openPopups
 * keeps every popup added.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class PopupManager : CommonBehaviour<PopupManager> {

	//期間のフィルター
	private sealed partial class PeriodPopupLauncher {

		/// <summary>
		/// Uses the key "PopupSelectPeriod" with flag false and opens the popup with Title, Items,
		/// OnClosed and Flags, so those members must be set first. Open runs before the list add,
		/// so if Open throws, PeriodPopup already refers to the new popup but openPopups never
		/// receives it.
		/// </summary>
		internal void ShowPeriodPopup(PopupManager manager)
		{
			//ウィンドウを生成
			PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("PopupSelectPeriod", manager, false);

			//照会情報を設定
			PeriodPopup.Open(Title, Items, OnClosed, Flags);

			//リストへ格納
			PopupManager.openPopups.Add(PeriodPopup);
		}

		/// <summary>
		/// Same three steps as ShowPeriodPopup, with its own key and flag true. PeriodPopup is
		/// overwritten, so after this call a period popup opened earlier is reachable only through
		/// openPopups.
		/// </summary>
		internal void ShowAutoEditPeriodPopup(PopupManager manager)
		{
			//ウィンドウを生成
			PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("OnAutoEditEnd : ", manager, true);

			//照会情報を設定
			PeriodPopup.Open(Title, Items, OnClosed, Flags);

			//リストへ格納
			PopupManager.openPopups.Add(PeriodPopup);
		}

		/// <summary>
		/// Flag true, like the auto-edit and unit-edit variants; only the key passed to
		/// InstantiatePopup sets these three apart.
		/// </summary>
		internal void ShowBackPeriodPopup(PopupManager manager)
		{
			//ウィンドウを生成
			PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("back", manager, true);

			//照会情報を設定
			PeriodPopup.Open(Title, Items, OnClosed, Flags);

			//リストへ格納
			PopupManager.openPopups.Add(PeriodPopup);
		}

		/// <summary>
		/// Flag true. Title, Items, OnClosed and Flags are read at the moment of this call, so a
		/// caller reusing one launcher must update them before each Show.
		/// </summary>
		internal void ShowUnitEditPeriodPopup(PopupManager manager)
		{
			//ウィンドウを生成
			PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("unitedit", manager, true);

			//照会情報を設定
			PeriodPopup.Open(Title, Items, OnClosed, Flags);

			//リストへ格納
			PopupManager.openPopups.Add(PeriodPopup);
		}

		/// <summary>
		/// Flag false, matching ShowPeriodPopup; the two differ only in the key string.
		/// </summary>
		internal void ShowNamePeriodPopup(PopupManager manager)
		{
			//ウィンドウを生成
			PeriodPopup = PopupManager.InstantiatePopup<PopupSelectPeriod>("name", manager, false);

			//照会情報を設定
			PeriodPopup.Open(Title, Items, OnClosed, Flags);

			//リストへ格納
			PopupManager.openPopups.Add(PeriodPopup);
		}
	}

	//静止画のフィルター
	private sealed class FilterPopupLauncher {
		/// <summary>
		/// Holds only the popup made by the latest Show call. Each call replaces it, so after two
		/// Show calls in a row the first popup is reachable only through openPopups.
		/// </summary>
		internal PopupStillFilter FilterPopup;
		/// <summary>
		/// Handed unchanged to PopupStillFilter.Open by every Show method in this class. Nothing
		/// here assigns it, so the caller must set it before a Show call.
		/// </summary>
		internal System.Collections.Generic.List<StillData> Items;
		/// <summary>
		/// Passed with Items to Open. This class never invokes it, so when it runs and with which
		/// list depends on PopupStillFilter.
		/// </summary>
		internal System.Action<System.Collections.Generic.List<StillData>> OnApply;

		/// <summary>
		/// Flag true. Example: with Items holding three StillData entries, this instantiates under
		/// "rule_image", opens the popup on that same list, and grows openPopups by one entry.
		/// </summary>
		internal void ShowRuleImageFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("rule_image", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true. Items and OnApply are read when this method runs, not when the launcher is
		/// created, so values set in between are the ones used.
		/// </summary>
		internal void ShowQuestTypeFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("quest_type", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Passes the same key, flag and Open arguments as ShowSecondCodeFilter, so either call
		/// sets up the popup in the same way.
		/// </summary>
		internal void ShowCodeZeroFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("00", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag false. Calling this twice adds two separate popups to openPopups, and FilterPopup
		/// ends up referring to the second one.
		/// </summary>
		internal void ShowAreaIdFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("mst_area_id", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true. Nothing here checks Items or OnApply for null before handing them to Open, so
		/// a null reaches the popup as it is.
		/// </summary>
		internal void ShowIdFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("id", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag false. The manager argument is only forwarded to InstantiatePopup and is not used
		/// in any other step.
		/// </summary>
		internal void ShowCardListFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("cardList", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag false, with the same Open arguments as the other filter methods; only the key and
		/// flag tell them apart.
		/// </summary>
		internal void ShowRaidBossNameFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("raid_boss_name", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag false. If InstantiatePopup throws, the assignment never happens, so FilterPopup
		/// keeps its previous value and openPopups is left unchanged.
		/// </summary>
		internal void ShowEventPointRateFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("battle_result_eventpoint_rate_text", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag false. The popup enters openPopups only after Open returns, so code that runs
		/// inside Open does not yet find it in the list.
		/// </summary>
		internal void ShowTitleFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("title", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Passes the same key, flag and Open arguments as ShowBattleDataOpenFilter, so the two
		/// calls set up the popup identically.
		/// </summary>
		internal void ShowBattleDataFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("battleData", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true. Like every method here it returns nothing, so a caller reaches the new popup
		/// through FilterPopup or openPopups.
		/// </summary>
		internal void ShowGachaResultFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("gachaResultList", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// The key starts with a space and is passed exactly as written; no trimming happens here.
		/// Flag true.
		/// </summary>
		internal void ShowSuffixFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>(" s", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag false; the same Items list and OnApply delegate go to Open as in the other filter
		/// methods.
		/// </summary>
		internal void ShowEventRewardFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("battle_result_eventreward_point", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag false. The key contains a slash and is forwarded unchanged to InstantiatePopup.
		/// </summary>
		internal void ShowBeginnerMissionFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("mission/receiveBeginnerMissionReward", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true; FilterPopup is replaced before Open runs, so it already refers to this popup
		/// during the Open call.
		/// </summary>
		internal void ShowSkinshipTitleFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("menu_com_title_skinship", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true; the key is used only for InstantiatePopup and is not passed to Open.
		/// </summary>
		internal void ShowEventPointTitleFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("battle_result_eventpoint_title", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true. openPopups grows by one on each successful call; nothing here removes earlier
		/// entries.
		/// </summary>
		internal void ShowFriendFollowFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("friend_follow_success", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true; shares its steps and Open arguments with ShowEventPointTitleFilter, differing
		/// only in the key.
		/// </summary>
		internal void ShowEventPointTextFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("battle_result_eventpoint_text", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true, with Items and OnApply passed to Open in that order.
		/// </summary>
		internal void ShowGetTypeFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("get_type", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true; the popup type stays PopupStillFilter whatever the key.
		/// </summary>
		internal void ShowBackMenuFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("back_menu", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true. ShowNamePeriodPopup uses the same key text but asks for a PopupSelectPeriod
		/// with flag false.
		/// </summary>
		internal void ShowNameFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("name", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag false; the key is passed with its leading capital letter as written.
		/// </summary>
		internal void ShowPlayFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("Play", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// The key is the same text as the popup type name PopupStillFilter. Flag false.
		/// </summary>
		internal void ShowDefaultFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("PopupStillFilter", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Identical to ShowBattleDataFilter in key, flag and Open arguments.
		/// </summary>
		internal void ShowBattleDataOpenFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("battleData", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true; a null Items list is forwarded to Open unchecked.
		/// </summary>
		internal void ShowEventScriptFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("event_script_list", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true; the key is passed as one unbroken string.
		/// </summary>
		internal void ShowDailyMissionFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("mstDailyMissionDetailID", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag false; FilterPopup is replaced even if an earlier filter popup is still open.
		/// </summary>
		internal void ShowUnionRankingFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("unionbattle_ranking_getpoint_title", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Identical in key, flag and arguments to ShowCodeZeroFilter.
		/// </summary>
		internal void ShowSecondCodeFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("00", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag false; an exception from Open leaves FilterPopup set but the popup missing from
		/// openPopups.
		/// </summary>
		internal void ShowPushTokenFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("devicePushToken", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag false, with the same three steps as the other filter methods.
		/// </summary>
		internal void ShowDeckFlagFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("deckFlg", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// The key holds {0}, {1} and {2} placeholders and is passed as written; nothing here
		/// formats it. Flag true.
		/// </summary>
		internal void ShowCharaFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("chara_{0}_{1}_00_{2}", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true; Items and OnApply must be set before this call, as with every filter method.
		/// </summary>
		internal void ShowSetTitleFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("set_title", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true; the manager is passed straight through to InstantiatePopup.
		/// </summary>
		internal void ShowBackEventPageFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("back_eventpage", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		//チュートリアルIDフィルター
		internal void ShowTutorialGeneratorFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("tutorial/battleGenerator", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		//時刻指定フィルター
		internal void ShowTimeFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("time", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true; the key reaches InstantiatePopup unchanged.
		/// </summary>
		internal void ShowArmyIdFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("select_army_id", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true; after this call openPopups holds the new popup as its last entry.
		/// </summary>
		internal void ShowAlbumContentFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("card_status_takeout_album_content", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag false; OnApply is handed over, not called, here.
		/// </summary>
		internal void ShowSortFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("sort", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true, with the shared Open call on Items and OnApply.
		/// </summary>
		internal void ShowPvpBattleSelectFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("menu_pvpbattleselect", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// The key keeps its {0} placeholder unformatted when passed on. Flag false.
		/// </summary>
		internal void ShowKamonBlurFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("kamon_blur_{0}", manager, false);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}

		/// <summary>
		/// Flag true; like the rest, it overwrites FilterPopup and appends to openPopups.
		/// </summary>
		internal void ShowQuestListTypeFilter(PopupManager manager)
		{
			//ウィンドウを生成
			FilterPopup = PopupManager.InstantiatePopup<PopupStillFilter>("questListType", manager, true);

			//照会情報を設定
			FilterPopup.Open(Items, OnApply);

			//リストへ格納
			PopupManager.openPopups.Add(FilterPopup);
		}
	}

	//説明文ポップアップ
	private sealed partial class DescriptionPopupBuilder {
		/// <summary>
		/// Refers only to the popup from the latest Show call; earlier description popups remain
		/// only in openPopups.
		/// </summary>
		internal PopupDescription Description2;
		/// <summary>
		/// Text handed to PopupDescription.Open. Nothing here assigns it, so the caller must set it
		/// before any Show call.
		/// </summary>
		internal string Description;
		/// <summary>
		/// Passed to Open untouched. This class never calls it, so when it runs depends on
		/// PopupDescription.
		/// </summary>
		internal System.Action OnClose;
		/// <summary>
		/// Passed as the third Open argument, after Description and OnClose. This class neither
		/// reads nor checks it, so a null or empty array goes straight through.
		/// </summary>
		internal string[] Arguments;

		/// <summary>
		/// Flag true. Opens with Description, OnClose and Arguments in that order, the same order
		/// used by every method of this class.
		/// </summary>
		internal void ShowCardDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("card/ca_", manager, true);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag false; if InstantiatePopup throws, Description2 keeps its earlier popup.
		/// </summary>
		internal void ShowAreaMissionDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("mst_area_mission", manager, false);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag false; the key goes only to InstantiatePopup and never to Open.
		/// </summary>
		internal void ShowCorrelationDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("mst_correlation_id", manager, false);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// The key keeps its {0} placeholder as written; Arguments is not applied to it here. Flag
		/// false.
		/// </summary>
		internal void ShowTabDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("com_btn_tab_{0}", manager, false);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag true; the key ends with an underscore and is passed unchanged.
		/// </summary>
		internal void ShowMovieDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("Movie_", manager, true);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag false; Open reads the three fields at this moment.
		/// </summary>
		internal void ShowEvolutionDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("haveEvolutionFlg", manager, false);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// The key is the same text as the popup type name PopupDescription. Flag true.
		/// </summary>
		internal void ShowDefaultDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("PopupDescription", manager, true);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag true; the popup enters openPopups only after Open returns.
		/// </summary>
		internal void ShowPasswordDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("password", manager, true);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag false; calling this twice leaves two popups in openPopups.
		/// </summary>
		internal void ShowScriptDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("scriptName", manager, false);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag false, with the shared Open arguments.
		/// </summary>
		internal void ShowAnnounceDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("MenuEventAnnounce", manager, false);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// The key ends with a slash and is passed as written. Flag false.
		/// </summary>
		internal void ShowSkinshipDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("skinship/", manager, false);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag true; OnClose is forwarded, not invoked.
		/// </summary>
		internal void ShowSoundDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("se_play", manager, true);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag false; Description2 is replaced before Open runs.
		/// </summary>
		internal void ShowCardstoryDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("skinship_cardstory_release_popup_title", manager, false);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag true; Arguments may be null here without any check.
		/// </summary>
		internal void ShowCardIdDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("mstCardID3", manager, true);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag true; the key contains a slash and is forwarded unchanged.
		/// </summary>
		internal void ShowRaidThumbDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("raid_thum/raid_", manager, true);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag true; the key is passed to InstantiatePopup as written.
		/// </summary>
		internal void ShowChipsDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("チップスマスタは読み込まれていない", manager, true);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag true, using the same three steps as the other description methods.
		/// </summary>
		internal void ShowStoreErrorDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("billing_ios_store_upd_error_msg", manager, true);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag true; only the key sets it apart from ShowPayload-free variants with flag true.
		/// </summary>
		internal void ShowPayloadDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("developerPayload", manager, true);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag false; the key is forwarded unchanged.
		/// </summary>
		internal void ShowRaidDefeatDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("- レイドボス敗走", manager, false);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag true; an exception from Open keeps this popup out of openPopups.
		/// </summary>
		internal void ShowBackDataDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("back_data", manager, true);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// Flag false; the key is passed as written.
		/// </summary>
		internal void ShowEffectDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("ef_020000001_01", manager, false);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}

		/// <summary>
		/// The key begins with a {0} placeholder left unformatted here. Flag true.
		/// </summary>
		internal void ShowContributionDescription(PopupManager manager)
		{
			//ウィンドウを生成
			Description2 = PopupManager.InstantiatePopup<PopupDescription>("{0}個人貢献度：", manager, true);

			//照会情報を設定
			Description2.Open(Description, OnClose, Arguments);

			//リストへ格納
			PopupManager.openPopups.Add(Description2);
		}
	}
}
