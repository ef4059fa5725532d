/*
 * Opens popups of three component types for PopupManager through small launcher objects: a caller
 * fills a launcher's fields, then calls one of its entry methods. Each entry method calls
 * PopupManager.InstantiatePopup with a string name, the manager and a boolean, and stores the
 * result in the launcher's popup field. It then passes the launcher's stored values to an open or
 * show method on that popup, and last appends the popup to the static PopupManager.openPopups list
 * that every launcher shares. The methods differ only in the name string, the boolean and, for
 * search results, which show method is called. Fields are read at call time, so they must be set
 * beforehand.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class FriendListPopupLauncher
    {
        /// <summary>
        /// Builds a PopupFriendListSort from the name shown with the boolean false and opens it
        /// with the launcher's Caption, Index and OnSelect. Registration in openPopups happens only
        /// after Open returns, so an exception thrown by Open leaves the new popup stored in
        /// FriendListPopup but absent from the list.
        /// </summary>
        internal void ShowGachaConsumeConfirm(PopupManager manager)
        {
            // Assigning here replaces any popup stored by an earlier call on this launcher; the
            // earlier popup is still in openPopups if it was added there, so the list, not this
            // field, holds every popup opened so far.
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("PopupGachaConsumeConfirm", manager, false);
            // Open receives the three launcher values as they are at this moment, so changes to
            // Caption, Index or OnSelect made after this call do not reach this popup through this
            // method.
            FriendListPopup.Open(Caption, Index, OnSelect);
            // Adding after Open means the list only gains popups whose Open call returned
            // normally.
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same three steps as ShowGachaConsumeConfirm, but with the boolean true; the boolean is
        /// passed straight through to InstantiatePopup and used nowhere else in this class.
        /// </summary>
        internal void ShowRecovery(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("PopupRecovery", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Opens the sort popup under this name with the boolean true, with the same Caption, Index
        /// and OnSelect hand-off and list registration as the other methods here.
        /// </summary>
        internal void ShowRaidItemValue(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("raid_item_value", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Passes false as the boolean; apart from the name this matches ShowGachaConsumeConfirm
        /// step for step.
        /// </summary>
        internal void ShowMissingGridLayoutPopup(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("not found GridLayoutGroup", manager, false);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Uses the boolean true; the popup ends up in both FriendListPopup and openPopups, like
        /// every method in this launcher.
        /// </summary>
        internal void ShowBattleComeBack(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("battleComeBackID", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// ShowCardIdPopup and ShowCardIdList pass the same name and the same boolean true, so they
        /// make identical calls; ShowCardIdInfo uses the same name with false.
        /// </summary>
        internal void ShowCardIdPopup(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("mstCardID", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Passes false; the popup type stays PopupFriendListSort whatever name is given, because
        /// the type argument is fixed for every method in this launcher.
        /// </summary>
        internal void ShowLimitFlag(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("limitFlg", manager, false);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean false and this name.
        /// </summary>
        internal void ShowSubheadName(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("subheadName", manager, false);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean false; the name string is handed to InstantiatePopup
        /// exactly as written.
        /// </summary>
        internal void ShowRightButtonUrl(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("rightBtnUrl", manager, false);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Passes this name unchanged with the boolean true, then opens and registers the popup as
        /// the other methods do.
        /// </summary>
        internal void ShowComSymbol(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("com_symbol_{0:D3}", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean true and this name.
        /// </summary>
        internal void ShowWhiteColor(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("#ffffffff", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Identical calls to ShowCardIdPopup: same name, same boolean, same Open arguments and the
        /// same list registration.
        /// </summary>
        internal void ShowCardIdList(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("mstCardID", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean true.
        /// </summary>
        internal void ShowFriendFollowerLimit(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("friend_follower_limit", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean false.
        /// </summary>
        internal void ShowAggregationFlag(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("aggregationFlg", manager, false);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean true.
        /// </summary>
        internal void ShowNextMenu(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("next_menu", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean true; Index is passed to Open as is, with no range check
        /// in this method.
        /// </summary>
        internal void ShowUserCardList(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("userCardList", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean true.
        /// </summary>
        internal void ShowUserDeckList(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("userDeckDataList", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean true.
        /// </summary>
        internal void ShowWeekTuesday(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("common_week_tuesday", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// The name here matches the popup's component type name; otherwise the steps and the
        /// boolean false are those of ShowGachaConsumeConfirm.
        /// </summary>
        internal void OpenFriendListPopup(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("PopupFriendListSort", manager, false);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean false.
        /// </summary>
        internal void ShowCharaPopup(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("chara", manager, false);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean false.
        /// </summary>
        internal void ShowEventLoginBonus(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("eventLoginBonusDataList", manager, false);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Shares its name with ShowCardIdPopup and ShowCardIdList but passes false, the only
        /// difference among those three.
        /// </summary>
        internal void ShowCardIdInfo(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("mstCardID", manager, false);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean false.
        /// </summary>
        internal void ShowAchiveType(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("achive_type", manager, false);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean true; SearchResultPopupLauncher also has a method using
        /// this name, but that one builds a PopupFriendSearchResult.
        /// </summary>
        internal void ShowCardRare(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("card_rare", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean true.
        /// </summary>
        internal void ShowFirstRewards(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("first_rewards", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean true.
        /// </summary>
        internal void ShowLastLoginTime(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("last_login_time", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Same sequence with the boolean false.
        /// </summary>
        internal void ShowOptionItemListDateLimit(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("option_itemlist_date_limit", manager, false);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }

        /// <summary>
        /// Last entry of this launcher: same sequence with the boolean true.
        /// </summary>
        internal void ShowBannerImage(PopupManager manager)
        {
            FriendListPopup = PopupManager.InstantiatePopup<PopupFriendListSort>("banner_image", manager, true);
            FriendListPopup.Open(Caption, Index, OnSelect);
            PopupManager.openPopups.Add(FriendListPopup);
        }
    }

    /// <summary>
    /// Launcher for PopupFriendSearchResult: a caller sets Caption, Options, Icon and the two
    /// callbacks, then calls one entry method. That method instantiates the popup by name, passes
    /// all five values to Open or to one of the ShowResult variants A to I, and adds the popup to
    /// openPopups. The same five arguments in the same order go to every variant, so the choice of
    /// variant is the only per-method difference besides the name and boolean.
    /// </summary>
    private sealed class SearchResultPopupLauncher
    {
        /// <summary>
        /// Holds the popup from the most recent entry-method call; each call overwrites it.
        /// </summary>
        internal PopupFriendSearchResult SearchResultPopup;
        internal string Caption;
        /// <summary>
        /// Summary data handed unchanged as the second argument to whichever show or open method is
        /// called.
        /// </summary>
        internal UserSummaryResponse Options;
        internal Sprite Icon;
        /// <summary>
        /// Confirmation callback taking a uint and a string; this class only forwards it and never
        /// invokes it.
        /// </summary>
        internal Action<uint, string> OnConfirmed;
        /// <summary>
        /// Cancellation callback, forwarded like OnConfirmed and never invoked here.
        /// </summary>
        internal Action OnCancelled;

        /// <summary>
        /// Uses ShowResultE with the boolean false; ShowReceiveReward, ShowSuccess and
        /// ShowTargetStates also call ShowResultE with false, differing only in the name.
        /// </summary>
        internal void ShowOffWhiteButton(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("com_btn_m_off_white", manager, false);
            SearchResultPopup.ShowResultE(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// Calls ShowResultG with the boolean true; several other methods here also use
        /// ShowResultG, with various names and booleans.
        /// </summary>
        internal void ShowPlaceholderPopup(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("_", manager, true);
            SearchResultPopup.ShowResultG(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// Calls ShowResultD with the boolean true; ShowServerUrl is the other method here that
        /// uses ShowResultD.
        /// </summary>
        internal void ShowBackData(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("back_data", manager, true);
            SearchResultPopup.ShowResultD(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        internal void ShowReceiveReward(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("receiveRewardFlg", manager, false);
            SearchResultPopup.ShowResultE(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// ShowDashPopup and ShowDashConfirm pass the same name and both call ShowResultF; they
        /// differ only in the boolean, false here and true there.
        /// </summary>
        internal void ShowDashPopup(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("-", manager, false);
            SearchResultPopup.ShowResultF(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// Calls ShowResultH with the boolean true, as does ShowUserCardParam under another name.
        /// </summary>
        internal void ShowSymbolCode(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("com_symbol_{0:D3}", manager, true);
            SearchResultPopup.ShowResultH(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        internal void ShowSelfSaleCount(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("self_sale_count", manager, false);
            SearchResultPopup.ShowResultG(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// Calls ShowResultC with the boolean true; ShowDllList does the same with another name,
        /// while ShowCoopBattle uses ShowResultC with false.
        /// </summary>
        internal void ShowGachaList(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("gachaListParam", manager, true);
            SearchResultPopup.ShowResultC(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// Calls ShowResultD with the boolean true, passing the name string to InstantiatePopup
        /// exactly as written.
        /// </summary>
        internal void ShowServerUrl(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("https://dev-script.example", manager, true);
            SearchResultPopup.ShowResultD(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// Calls ShowResultF with the boolean true; the name is passed as written.
        /// </summary>
        internal void ShowSizedTextFormat(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("{0}/<size=24>{1}</size>", manager, true);
            SearchResultPopup.ShowResultF(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        internal void ShowDllList(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("dllist.txt", manager, true);
            SearchResultPopup.ShowResultC(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        internal void ShowCardRareSearch(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("card_rare", manager, true);
            SearchResultPopup.ShowResultG(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// The only method here that calls ShowResultB; it passes false.
        /// </summary>
        internal void ShowPurchaseFailed(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("purchaseFailedEvent: ", manager, false);
            SearchResultPopup.ShowResultB(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// Uses the popup's Open method rather than a ShowResult variant, with the same five
        /// arguments; OpenFriendSearchResult is the only other method that calls Open.
        /// </summary>
        internal void OpenEnemyUser(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("enemyUserID", manager, false);
            SearchResultPopup.Open(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// Calls ShowResultI with the boolean true; ShowEndScenario, ShowNumberFormat and
        /// ShowDeckEmptyTitle also use ShowResultI.
        /// </summary>
        internal void ShowIdToken(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("IDToken", manager, true);
            SearchResultPopup.ShowResultI(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// The name matches the component type name; opens through Open with the boolean false,
        /// like OpenEnemyUser.
        /// </summary>
        internal void OpenFriendSearchResult(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("PopupFriendSearchResult", manager, false);
            SearchResultPopup.Open(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        internal void ShowSuccess(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("Success", manager, false);
            SearchResultPopup.ShowResultE(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        internal void ShowEndScenario(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("end_scenario_id", manager, false);
            SearchResultPopup.ShowResultI(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// Calls ShowResultG with the boolean true.
        /// </summary>
        internal void ShowSettlement(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("settlementID", manager, true);
            SearchResultPopup.ShowResultG(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        internal void ShowNumberFormat(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("#,0", manager, true);
            SearchResultPopup.ShowResultI(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// Calls ShowResultA with the boolean false; ShowMultiSelect2 is the other ShowResultA
        /// caller and passes true.
        /// </summary>
        internal void ShowUserId(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("userID", manager, false);
            SearchResultPopup.ShowResultA(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        internal void ShowTargetStates(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("target_states", manager, false);
            SearchResultPopup.ShowResultE(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        internal void ShowPosition(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("pos", manager, true);
            SearchResultPopup.ShowResultG(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        internal void ShowDeckEmptyTitle(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("unitedit_deck_empty_title", manager, true);
            SearchResultPopup.ShowResultI(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// Calls ShowResultG with the boolean true, passing the name as written.
        /// </summary>
        internal void ShowNumericCode(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("YOUR_SENDER_ID", manager, true);
            SearchResultPopup.ShowResultG(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        internal void ShowUserCardParam(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("userCardParamData", manager, true);
            SearchResultPopup.ShowResultH(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// Calls ShowResultC with the boolean false.
        /// </summary>
        internal void ShowCoopBattle(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("coopBattleData", manager, false);
            SearchResultPopup.ShowResultC(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        internal void ShowMultiSelect2(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("PopupMultiSelect", manager, true);
            SearchResultPopup.ShowResultA(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }

        /// <summary>
        /// Same name and variant as ShowDashPopup, but with the boolean true.
        /// </summary>
        internal void ShowDashConfirm(PopupManager manager)
        {
            SearchResultPopup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("-", manager, true);
            SearchResultPopup.ShowResultF(Caption, Options, Icon, OnConfirmed, OnCancelled);
            PopupManager.openPopups.Add(SearchResultPopup);
        }
    }

    private sealed partial class OptionMainBuilder
    {
        /// <summary>
        /// Holds the PopupOptionMain from the latest entry-method call; each call replaces it.
        /// </summary>
        internal PopupOptionMain OptionPopup;
        /// <summary>
        /// Passed as the only argument to the popup's Open; this builder never calls it itself.
        /// </summary>
        internal Action OnClose;

        /// <summary>
        /// Instantiates a PopupOptionMain by name with the boolean true, opens it with OnClose,
        /// then adds it to openPopups. The four other methods in this builder follow the same
        /// order.
        /// </summary>
        internal void ShowUserMaxBp(PopupManager manager)
        {
            OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("user_max_bp", manager, true);
            OptionPopup.Open(OnClose);
            PopupManager.openPopups.Add(OptionPopup);
        }

        /// <summary>
        /// Same steps with the boolean true. The popup is a PopupOptionMain, not the search result
        /// popup that the launchers above also build from this name.
        /// </summary>
        internal void ShowDashOption(PopupManager manager)
        {
            OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("-", manager, true);
            OptionPopup.Open(OnClose);
            PopupManager.openPopups.Add(OptionPopup);
        }

        /// <summary>
        /// Same steps with the boolean true and this name.
        /// </summary>
        internal void ShowEditionType(PopupManager manager)
        {
            OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("editionType", manager, true);
            OptionPopup.Open(OnClose);
            PopupManager.openPopups.Add(OptionPopup);
        }

        /// <summary>
        /// Same steps with the boolean true.
        /// </summary>
        internal void ShowOneDayItemUsed(PopupManager manager)
        {
            OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("item_oneday_used", manager, true);
            OptionPopup.Open(OnClose);
            PopupManager.openPopups.Add(OptionPopup);
        }

        /// <summary>
        /// The only method in this builder that passes false; otherwise identical to the others.
        /// </summary>
        internal void ShowRankingReceiveTime(PopupManager manager)
        {
            OptionPopup = PopupManager.InstantiatePopup<PopupOptionMain>("ranking_receive_time", manager, false);
            OptionPopup.Open(OnClose);
            PopupManager.openPopups.Add(OptionPopup);
        }
    }
}
