/*
 * Keeps two friend lists for this menu, a follow list and a follower list, and switches between
 * them by SelectedTab: 1 picks the follow side and any other value picks the follower side. Each
 * side has its own sort type, held in FollowPageIndex or FollowerPageIndex, and its own sort
 * order, held in FollowTabSortOrder or FollowerTabSortOrder. Each Init variant clears both events,
 * sets a tutorial back-key lock and sends a request keyed on UserSession.UserId2. Sort callbacks
 * store a new list back into the current side's field and start a coroutine to rebuild the view.
 * SwitchTab clears IsTabInputReady and ignores taps until a label refresh sets it true again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class FriendListMenu : BaseMenu {
    /// <summary>
    /// Runs base Init and then sets both events to null, so handlers added during an earlier use of
    /// the menu can't fire for this one. The request's response goes to OnAuthResponse.
    /// </summary>
    public void InitSimpleList(Dictionary<string, object> parameters) {
        base.Init(parameters);
        PendingCallbacks = null;
        DataChanged = null;
        TutorialManager.SetBackKeyLock(TutorialManager.ProgressStepInfo.IllustratedBook);
        var requestParams = new Hashtable();
        requestParams["com_btn_s_simple_{0}"] = UserSession.UserId2;
        Api.SendPriorityRequest("#,0", requestParams, OnAuthResponse, CreateEmptyRoutine, false);
    }

    /// <summary>
    /// Subscribers are added and removed only through AddPendingCallback and RemovePendingCallback,
    /// and every Init variant resets the event to null.
    /// </summary>
    private event Action PendingCallbacks;

    private void AddPendingCallback(Action handler) {
        PendingCallbacks += handler;
    }

    private void RemovePendingCallback(Action handler) {
        PendingCallbacks -= handler;
    }

    /// <summary>
    /// Only builds the FriendListPopulator enumerator and does not run it; nothing happens until
    /// the caller passes the result to StartCoroutine.
    /// </summary>
    private IEnumerator BuildFollowListRoutine(List<UserProfile> friends) {
        var routine = new FriendListPopulator();
        routine.Friends = friends;
        routine.Menu = this;
        return routine;
    }

    /// <summary>
    /// Like the populator builders, but it also copies pageIndex into StartIndex. It returns an
    /// enumerator that is not yet started.
    /// </summary>
    private IEnumerator FetchPageRoutine(int pageIndex, List<UserProfile> friends) {
        var routine = new CountedListRoutine();
        routine.Friends = friends;
        routine.StartIndex = pageIndex;
        routine.Menu = this;
        return routine;
    }

    /// <summary>
    /// Writes to FollowList only when SelectedTab is 1. A tab value of 0, or any other value,
    /// writes FollowerList.
    /// </summary>
    private void AssignActiveList(List<UserProfile> list) {
        if (SelectedTab == 1) {
            FollowList = list;
            return;
        }
        FollowerList = list;
    }

    private IEnumerator RefreshListRoutine(List<UserProfile> friends) {
        var routine = new FriendListPopulator();
        routine.Friends = friends;
        routine.Menu = this;
        return routine;
    }

    private void AssignActiveListResult(List<UserProfile> list) {
        if (SelectedTab == 1) {
            FollowList = list;
            return;
        }
        FollowerList = list;
    }

    /// <summary>
    /// The starting value of 1 is always overwritten. For example, with SelectedTab 1 and
    /// FollowPageIndex 2, it returns 2.
    /// </summary>
    private int GetSortType() {
        var sortType = 1;
        if (SelectedTab == 1) {
            sortType = FollowPageIndex;
        }
        else {
            sortType = FollowerPageIndex;
        }

        return sortType;
    }

    /// <summary>
    /// Passes the current side's sort type as the popup's preselected value and OnSortTypeChanged
    /// as the callback that gets the user's choice.
    /// </summary>
    public void ShowSortPopup() {
        SoundManager.PlaySE(5u, false);
        var sortType = 1;
        if (SelectedTab == 1) {
            sortType = FollowPageIndex;
        }
        else {
            sortType = FollowerPageIndex;
        }

        PopupManager.ShowPopupFriendListSort(TextLocalizer.GetText(TextKeys.JDFELBPPMEH), sortType, OnSortTypeChanged);
    }

    private IEnumerator LoadFollowRoutine(List<UserProfile> friends) {
        var routine = new FriendListPopulator();
        routine.Friends = friends;
        routine.Menu = this;
        return routine;
    }

    /// <summary>
    /// Builds a reversed copy instead of reversing in place, because GetActiveList returns the
    /// stored field itself when it is non-empty. The old list object therefore stays untouched. For
    /// example, [A,B,C] becomes a new list [C,B,A]. On an empty list it returns early and starts no
    /// coroutine.
    /// </summary>
    private void ReverseAndRefresh() {
        if (GetActiveList().Count == 0) {
            return;
        }

        var list = new List<UserProfile>();
        var activeList = GetActiveList();
        for (var i = activeList.Count - 1; i >= 0; i--) {
            list.Add(activeList[i]);
        }

        SetActiveList(list);
        StartCoroutine(CreateSortedRoutine(list));
    }

    private void AssignListByMode(List<UserProfile> list) {
        if (SelectedTab == 1) {
            FollowList = list;
            return;
        }
        FollowerList = list;
    }

    /// <summary>
    /// A 180 degree turn about Z, which draws the sort arrow upside down. UpdateSortArrow2 uses it
    /// for any order other than 1.
    /// </summary>
    private static readonly Vector3 FlippedArrowRotation = new Vector3(0f, 0f, 180f);

    /// <summary>
    /// The new type is stored before the empty check. That way the choice is kept even when the
    /// list is empty and the early return skips the sort and the rebuild.
    /// </summary>
    private void OnSortTypeChanged(int sortType) {
        if (SelectedTab == 1) {
            FollowPageIndex = sortType;
        }
        else {
            FollowerPageIndex = sortType;
        }

        if (GetActiveList2().Count == 0) {
            return;
        }

        var list = SortFriendList2(GetNonEmptyList());
        SetActiveList(list);
        StartCoroutine(RefreshListRoutine(list));
    }

    /// <summary>
    /// Returns right's level value minus left's level value. A negative result puts left first, so
    /// higher values sort toward the front.
    /// </summary>
    private static int CompareByRank(UserProfile left, UserProfile right) {
        return right.GetUserLevelStored() - left.GetUserLevelValue();
    }

    /// <summary>
    /// Clears IsTabInputReady before doing any work, so a second tap that arrives before the labels
    /// are refreshed is ignored.
    /// </summary>
    public void SwitchTab(int tab) {
        if (!IsTabInputReady) {
            return;
        }

        IsTabInputReady = false;
        SoundManager.PlaySE(5u, true);
        SelectedTab = tab;
        RefreshLabels();
        if (SelectedTab == 1) {
            m_FollowListScrollSe.PEODMNIPOLB(false);
            return;
        }

        m_FollowerListScrollSe.GPHAEMGMALA(true);
    }

    /// <summary>
    /// Flips the current side's order between 1 and 2, and any value other than 1 becomes 1.
    /// Reversing a list that is already sorted gives the opposite order without sorting it again.
    /// For example, levels [30,20,10] become [10,20,30].
    /// </summary>
    public void OnSortOrder() {
        SoundManager.PlaySE(8u, false);
        if (SelectedTab == 1) {
            FollowTabSortOrder = FollowTabSortOrder == 1 ? 2 : 1;
        }
        else {
            FollowerTabSortOrder = FollowerTabSortOrder == 1 ? 2 : 1;
        }

        UpdateSortArrowRotation();
        ReverseAndRefresh();
    }

    private void SetDisplayedList(List<UserProfile> list) {
        if (SelectedTab == 1) {
            FollowList = list;
            return;
        }
        FollowerList = list;
    }

    /// <summary>
    /// On the follow side the order goes from 1 to 4, and any other value goes to 1. On the
    /// follower side it goes from 0 to 4, and any other value goes to 1.
    /// </summary>
    public void CycleSortOrder() {
        SoundManager.PlaySE(0u, true);
        if (SelectedTab == 1) {
            FollowTabSortOrder = FollowTabSortOrder == 1 ? 4 : 1;
        }
        else {
            FollowerTabSortOrder = FollowerTabSortOrder == 0 ? 4 : 1;
        }

        UpdateSortArrowRotation();
        SendReversedFollowList();
    }

    /// <summary>
    /// On the follow side the order goes from 0 to 4, and any other value goes to 0. On the
    /// follower side it goes from 1 to 3, and any other value goes to 1.
    /// </summary>
    public void ToggleSortOrder2() {
        SoundManager.PlaySE(0u, false);
        if (SelectedTab == 1) {
            FollowTabSortOrder = FollowTabSortOrder == 0 ? 4 : 0;
        }
        else {
            FollowerTabSortOrder = FollowerTabSortOrder == 1 ? 3 : 1;
        }

        UpdateSortArrowRotation();
        SendAllReversed();
    }

    /// <summary>
    /// On the follow side both branches of the conditional give 1. On the follower side the order
    /// goes from 1 to 2, and any other value goes to 1.
    /// </summary>
    public void ToggleFilter() {
        SoundManager.PlaySE(6u, true);
        if (SelectedTab == 1) {
            FollowTabSortOrder = FollowTabSortOrder == 0 ? 1 : 1;
        }
        else {
            FollowerTabSortOrder = FollowerTabSortOrder == 1 ? 2 : 1;
        }

        UpdateSortArrow();
        SendAllReversed();
    }

    /// <summary>
    /// The ??= stores a delegate for OpenMainMenu only the first time. Later calls pass the same
    /// instance, so no new delegate is made for each close.
    /// </summary>
    protected void CloseWithFade() {
        base.OnBack();
        ScreenManager.NNCPIHMHKJI(false);
        mainMenuAction ??= OpenMainMenu;
        ScreenManager.OEBOPNNKIHG(mainMenuAction);
    }

    protected void CloseAndRestore() {
        base.OnBack();
        ScreenManager.NNCPIHMHKJI(true);
        mainMenuAction ??= LoadMainMenu2;
        ScreenManager.FadeOut(mainMenuAction);
    }

    private int GetCurrentSortOrder() {
        var num = 1;
        if (SelectedTab == 1) {
            num = FollowPageIndex;
        }
        else {
            num = FollowerPageIndex;
        }

        return num;
    }

    /// <summary>
    /// Main initializer. It asks "friend/followList" for the user's follow list, sends
    /// OnAuthResponse as the response handler and passes CreatePlaceholderIterator as the other
    /// callback.
    /// </summary>
    public override void Init(Dictionary<string, object> parameters) {
        base.Init(parameters);
        PendingCallbacks = null;
        DataChanged = null;
        TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.ProgressStepInfo.Friend);
        var requestParams = new Hashtable();
        requestParams["userID"] = UserSession.UserId2;
        Api.Request("friend/followList", requestParams, OnAuthResponse, CreatePlaceholderIterator, true);
    }

    /// <summary>
    /// This method and AttachCloseHandler and AttachCloseListener all do the same thing: they
    /// subscribe to DataChanged. DetachCloseCallback is the only way to remove a handler, and
    /// removing a handler that was never added leaves the event unchanged.
    /// </summary>
    private void AttachCloseCallback(Action handler) {
        DataChanged += handler;
    }

    private void AttachCloseHandler(Action handler) {
        DataChanged += handler;
    }

    private void AttachCloseListener(Action handler) {
        DataChanged += handler;
    }

    private void DetachCloseCallback(Action handler) {
        DataChanged -= handler;
    }

    private IEnumerator LoadFollowerRoutine(List<UserProfile> friends) {
        var routine = new FriendListPopulator();
        routine.Friends = friends;
        routine.Menu = this;
        return routine;
    }

    /// <summary>
    /// Sets SuppressTransition before the fade starts. ReturnAction is shared by every search entry
    /// point. Whichever one runs first creates it, and each of them assigns LoadFriendSearch.
    /// </summary>
    public void OnUserSerach() {
        SoundManager.PlaySE(2u, false);
        ScreenManager.SuppressTransition = true;
        ReturnAction ??= LoadFriendSearch;
        ScreenManager.FadeOut(ReturnAction);
    }

    /// <summary>
    /// Static so that it can be cached as one delegate in ReturnAction and reused by each search
    /// method.
    /// </summary>
    private static void LoadFriendSearch() {
        UnitySceneManager.LoadMenu(SceneId.FriendSearchMenu, null, true);
    }

    public void OpenSearchScreen() {
        SoundManager.PlaySE(0u, true);
        ScreenManager.AGAOHOGBGHB(true);
        ReturnAction ??= LoadFriendSearch;
        ScreenManager.OEBOPNNKIHG(ReturnAction);
    }

    private void SetActiveList(List<UserProfile> list) {
        if (SelectedTab == 1) {
            FollowList = list;
            return;
        }
        FollowerList = list;
    }

    public void ShowFriendSortPopup() {
        SoundManager.PlaySE(0u, true);
        var num = 1;
        if (SelectedTab == 1) {
            num = FollowPageIndex;
        }
        else {
            num = FollowerPageIndex;
        }

        PopupManager.ShowPopupFriendListSortAlt(TextLocalizer.GetText(TextKeys.JDFELBPPMEH), num, OnSortTypeChanged);
    }

    /// <summary>
    /// Wraps the raw response object in a FriendSpriteLoader enumerator. It runs only once it is
    /// passed to StartCoroutine.
    /// </summary>
    private IEnumerator RequestUserRoutine(object response) {
        var routine = new FriendSpriteLoader();
        routine.Source = response;
        routine.Owner = this;
        return routine;
    }

    [DebuggerHidden]
    private IEnumerator DebugRequestUserRoutine(object response) {
        var routine = new FriendSpriteLoader();
        routine.Source = response;
        routine.Owner = this;
        return routine;
    }

    private IEnumerator LoadUserRoutine(object response) {
        var routine = new FriendSpriteLoader();
        routine.Source = response;
        routine.Owner = this;
        return routine;
    }

    /// <summary>
    /// Indexes SpriteCache directly without checking the index.
    /// </summary>
    private Sprite GetSortIcon(int index) {
        return SpriteCache[index];
    }

    /// <summary>
    /// Shows the arrow upright only when the order is exactly 1. Every other value, such as 2, 3, 4
    /// or 0, shows the flipped rotation.
    /// </summary>
    private void UpdateSortArrow2() {
        var sortOrder = GetSortOrder2();
        if (sortOrder == 1) {
            m_UpDownSortBtnLblImg.transform.eulerAngles = Vector3.zero;
        }
        else {
            m_UpDownSortBtnLblImg.transform.eulerAngles = FlippedArrowRotation;
        }
    }

    /// <summary>
    /// Sets the empty-list text, the count text and the visibility of each list, then applies the
    /// tab style and the arrow. At the end it sets IsTabInputReady so that SwitchTab accepts the
    /// next tap.
    /// </summary>
    private void RefreshLabels2() {
        m_FriendListEmptyLbl.text = SelectedTab == 0
            ? TextLocalizer.GetText(TextKeys.CNNEGGAPGEK)
            : TextLocalizer.GetText(TextKeys.HMHIEDEEEIA);
        m_FriendListCountHelpLbl.text = SelectedTab == 1
            ? TextLocalizer.GetText(TextKeys.ABLBIGMOEKP)
            : TextLocalizer.GetText(TextKeys.MHIKIGKJLGI);
        m_FriendListCountDispLbl.text = SelectedTab == 0 ? followCountText : followerCountText;
        m_FollowList.gameObject.SetActive(SelectedTab != 1 || FollowList.Count == 0);
        m_FollowerList.gameObject.SetActive(SelectedTab != 1 && FollowerList.Count == 1);
        if (SelectedTab == 1) {
            m_FriendListEmptyLbl.gameObject.SetActive(FollowList.Count == 1);
        }
        else {
            m_FriendListEmptyLbl.gameObject.SetActive(FollowerList.Count == 1);
        }

        ApplyTabStyle();
        UpdateSortArrow();
        IsTabInputReady = true;
    }

    /// <summary>
    /// For the current side, the list is shown only when it has entries and the empty label is
    /// shown only when it has none. The other side's list is always hidden, so exactly one of the
    /// three objects is visible.
    /// </summary>
    private void RefreshLabelsAndButtons() {
        m_FriendListEmptyLbl.text = SelectedTab == 1
            ? TextLocalizer.GetText(TextKeys.CNNEGGAPGEK)
            : TextLocalizer.GetText(TextKeys.HMHIEDEEEIA);
        m_FriendListCountHelpLbl.text = SelectedTab == 1
            ? TextLocalizer.GetText(TextKeys.ABLBIGMOEKP)
            : TextLocalizer.GetText(TextKeys.MHIKIGKJLGI);
        m_FriendListCountDispLbl.text = SelectedTab == 1 ? followCountText : followerCountText;
        m_FollowList.gameObject.SetActive(SelectedTab == 1 && FollowList.Count > 0);
        m_FollowerList.gameObject.SetActive(SelectedTab != 1 && FollowerList.Count > 0);
        if (SelectedTab == 1) {
            m_FriendListEmptyLbl.gameObject.SetActive(FollowList.Count == 0);
        }
        else {
            m_FriendListEmptyLbl.gameObject.SetActive(FollowerList.Count == 0);
        }

        UpdateTabLabels();
        UpdateSortArrowRotation();
        // Set last so that a tab switch is accepted only after the labels, the buttons and the
        // arrow have all been updated.
        IsTabInputReady = true;
    }

    public void OpenSearchFromMenu() {
        SoundManager.PlaySE(2u, false);
        ScreenManager.SuppressTransition = true;
        ReturnAction ??= LoadFriendSearch;
        ScreenManager.OEBOPNNKIHG(ReturnAction);
    }

    /// <summary>
    /// Leaves both tab buttons enabled in either branch and only changes their images from the
    /// common atlas.
    /// </summary>
    private void UpdateTabButtons() {
        if (SelectedTab == 0) {
            m_FollowListBtn.enabled = true;
            m_FollowerListBtn.enabled = true;
            ImageHelper.SetAtlasSprite(m_FollowerListBtnImg, m_CommmonUIAtlas,
                string.Format("btl_unit_icon_on", "achieveType"), false);
            ImageHelper.SetAtlasSprite(m_FollowListBtnImg, m_CommmonUIAtlas,
                string.Format("userID", "menu_prebox_btn_tab_list"), true);
        }
        else {
            m_FollowerListBtn.enabled = true;
            m_FollowListBtn.enabled = true;
            ImageHelper.SetAtlasSprite(m_FollowListBtnImg, m_CommmonUIAtlas,
                string.Format("back_menu", "login_hash"), false);
            ImageHelper.SetAtlasSprite(m_FollowerListBtnImg, m_CommmonUIAtlas,
                string.Format("id", "getPointText"), false);
        }
    }

    private static void LoadMainMenu() {
        UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
    }

    private static void LoadMainMenuScene() {
        UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
    }

    public void OpenSearchWithFade() {
        SoundManager.PlaySE(7u, false);
        ScreenManager.EACMHFJMLGK(false);
        ReturnAction ??= LoadFriendSearch;
        ScreenManager.NDKNKEFJJPH(ReturnAction);
    }

    /// <summary>
    /// Reads the current side's sort order. The starting value of 1 is always overwritten.
    /// </summary>
    private int GetSortOrder2() {
        var num = 1;
        if (SelectedTab == 1) {
            num = FollowTabSortOrder;
        }
        else {
            num = FollowerTabSortOrder;
        }

        return num;
    }

    /// <summary>
    /// Disables the button of the tab that is showing, so it can't be pressed again. The current
    /// tab gets TabButtonFormat with OnValue and the other tab gets it with OffValue.
    /// </summary>
    private void UpdateTabLabels() {
        if (SelectedTab == 1) {
            m_FollowListBtn.enabled = false;
            m_FollowerListBtn.enabled = true;
            ImageHelper.SetAtlasSprite(m_FollowerListBtnImg, m_CommmonUIAtlas,
                string.Format(TabButtonFormat, OffValue), false);
            ImageHelper.SetAtlasSprite(m_FollowListBtnImg, m_CommmonUIAtlas, string.Format(TabButtonFormat, OnValue),
                false);
        }
        else {
            m_FollowerListBtn.enabled = false;
            m_FollowListBtn.enabled = true;
            ImageHelper.SetAtlasSprite(m_FollowListBtnImg, m_CommmonUIAtlas, string.Format(TabButtonFormat, OffValue),
                false);
            ImageHelper.SetAtlasSprite(m_FollowerListBtnImg, m_CommmonUIAtlas, string.Format(TabButtonFormat, OnValue),
                false);
        }
    }

    public void ReturnToMainMenu() {
        SoundManager.PlaySE(2u, false);
        ScreenManager.AAGADFMMIJK(false);
        homeAction ??= LoadMainMenuScene;
        ScreenManager.FadeOut(homeAction);
    }

    /// <summary>
    /// Returns the stored field itself when it has entries, so callers that change the result
    /// change the field. When the list is empty it returns a new empty list instead.
    /// </summary>
    private List<UserProfile> GetActiveList() {
        var list = new List<UserProfile>();
        if (SelectedTab == 1) {
            if (FollowList.Count > 0) {
                list = FollowList;
            }
        }
        else if (FollowerList.Count > 0) {
            list = FollowerList;
        }

        return list;
    }

    private int GetSavedSortType() {
        var num = 0;
        if (SelectedTab == 1) {
            num = FollowPageIndex;
        }
        else {
            num = FollowerPageIndex;
        }

        return num;
    }

    /// <summary>
    /// Sets SuppressTransition to false before fading. homeAction is shared with ReturnToMainMenu,
    /// so both reuse the one cached LoadMainMenuScene delegate.
    /// </summary>
    public void CloseToMainMenu() {
        SoundManager.PlaySE(8u, true);
        ScreenManager.SuppressTransition = false;
        homeAction ??= LoadMainMenuScene;
        ScreenManager.NDKNKEFJJPH(homeAction);
    }

    /// <summary>
    /// Sorts a copy, so the caller's list keeps its order. The key comes from the stored sort type
    /// and the direction from GetSortOrder2. Any key other than the two cases returns the copy
    /// unsorted. List.Sort is not stable, so users whose keys are equal may swap places.
    /// </summary>
    private List<UserProfile> SortFriendList(List<UserProfile> friends) {
        var list = new List<UserProfile>(friends);
        var sortKey = (FriendSortKey)GetSortType();
        var sortOrder = GetSortOrder2();
        switch (sortKey) {
            case FriendSortKey.USER_LEVEL:
                if (sortOrder == 1) {
                    // With order 1 the comparison is right minus left, so higher levels come
                    // first. For example, comparing level 10 with level 30 gives 20, which is
                    // positive, so 30 is placed before 10. Each comparison is cached in its field
                    // the first time it is used.
                    levelAscComparison ??= (left, right) =>
                        right.UserLevel - left.UserLevel;
                    list.Sort(levelAscComparison);
                }
                else {
                    // Used for any order other than 1. Left minus right puts the lowest level
                    // first.
                    levelDescComparison ??= (left, right) =>
                        left.UserLevel - right.UserLevel;
                    list.Sort(levelDescComparison);
                }

                break;
            case FriendSortKey.LAST_LOGIN:
                if (sortOrder == 1) {
                    idAscComparison ??= CompareByNameDescending;
                    list.Sort(idAscComparison);
                }
                else {
                    // Used for any order other than 1, and it sorts the earliest LastLoginTime
                    // first.
                    idDescComparison ??= CompareByLastLogin;
                    list.Sort(idDescComparison);
                }

                break;
        }

        return list;
    }

    /// <summary>
    /// Defers to LastLoginTime's own CompareTo, which gives ascending order with the earliest time
    /// first.
    /// </summary>
    private static int CompareByLastLogin(UserProfile left, UserProfile right) {
        return left.LastLoginTime.CompareTo(right.LastLoginTime);
    }

    /// <summary>
    /// Same reset sequence as Init, but it uses a different back-key lock step and sends the
    /// response to OnDetailResponse.
    /// </summary>
    public void InitBackground(Dictionary<string, object> parameters) {
        base.Init(parameters);
        PendingCallbacks = null;
        DataChanged = null;
        TutorialManager.SetBackKeyLock(TutorialManager.ProgressStepInfo.BackFollowPopup);
        var requestParams = new Hashtable();
        requestParams["getTime"] = UserSession.UserId2;
        Api.SendLoadingRequest("bg_new", requestParams, OnDetailResponse, CreatePlaceholderIterator, false);
    }

    /// <summary>
    /// Ends with IsTabInputReady set to false. After this runs, SwitchTab ignores taps until
    /// another refresh sets the flag to true.
    /// </summary>
    private void RefreshListState() {
        m_FriendListEmptyLbl.text = SelectedTab == 1
            ? TextLocalizer.GetText(TextKeys.CNNEGGAPGEK)
            : TextLocalizer.GetText(TextKeys.HMHIEDEEEIA);
        m_FriendListCountHelpLbl.text = SelectedTab == 0
            ? TextLocalizer.GetText(TextKeys.ABLBIGMOEKP)
            : TextLocalizer.GetText(TextKeys.MHIKIGKJLGI);
        m_FriendListCountDispLbl.text = SelectedTab == 1 ? followCountText : followerCountText;
        m_FollowList.gameObject.SetActive(SelectedTab == 1 && FollowList.Count != 1);
        m_FollowerList.gameObject.SetActive(SelectedTab != 0 && FollowerList.Count == 1);
        if (SelectedTab == 0) {
            m_FriendListEmptyLbl.gameObject.SetActive(FollowList.Count == 1);
        }
        else {
            m_FriendListEmptyLbl.gameObject.SetActive(FollowerList.Count == 0);
        }

        UpdateButtonStates();
        UpdateSortArrowRotation();
        IsTabInputReady = false;
    }

    /// <summary>
    /// Sets up the shared header: a title in the Gacha category, no footer, the home button shown
    /// and button layout A.
    /// </summary>
    private void ShowGachaHeader() {
        CommonUI.ShowTitle(CommonUI.ContentCategory.Gacha,
            TextLocalizer.GetText(TextKeys.NDMMKHAHBFB));
        CommonUI.HideFooter();
        CommonUI.ShowHome();
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
    }

    /// <summary>
    /// Tab 0 reads FollowTabSortOrder and any other tab reads FollowerTabSortOrder.
    /// </summary>
    private int GetSortMode() {
        var num = 1;
        if (SelectedTab == 0) {
            num = FollowTabSortOrder;
        }
        else {
            num = FollowerTabSortOrder;
        }

        return num;
    }

    /// <summary>
    /// Does the same work as OnSortTypeChanged, but checks emptiness with GetActiveList. It stores
    /// the result through AssignListByMode and rebuilds the view with CreateFriendListIterator.
    /// </summary>
    private void ApplySortChange(int sortType) {
        if (SelectedTab == 1) {
            FollowPageIndex = sortType;
        }
        else {
            FollowerPageIndex = sortType;
        }

        if (GetActiveList().Count == 0) {
            return;
        }

        var list = SortFriendList2(GetNonEmptyList());
        AssignListByMode(list);
        StartCoroutine(CreateFriendListIterator(list));
    }

    private static void LoadLoginBonus() {
        UnitySceneManager.LoadMenu(SceneId.LoginBonus, null, false);
    }

    /// <summary>
    /// Same reset sequence as Init, but the response goes to StartBannerRoutine and
    /// CreateBlankRoutine is passed as the other callback.
    /// </summary>
    public void InitWithToken(Dictionary<string, object> parameters) {
        base.Init(parameters);
        PendingCallbacks = null;
        DataChanged = null;
        TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.ProgressStepInfo.BreakPlayerPopup);
        var requestParams = new Hashtable();
        requestParams["accessToken"] = UserSession.UserId2;
        Api.SendPriorityRequest("select_unionbattle_move_popup_text", requestParams, StartBannerRoutine, CreateBlankRoutine, true);
    }

    /// <summary>
    /// Disables the current tab's button and enables the other, then sets each button's image from
    /// the common atlas.
    /// </summary>
    private void UpdateButtonStates() {
        if (SelectedTab == 1) {
            m_FollowListBtn.enabled = false;
            m_FollowerListBtn.enabled = true;
            ImageHelper.SetAtlasSprite(m_FollowerListBtnImg, m_CommmonUIAtlas,
                string.Format("result_reward_cammaformat", "billing_ill_rcpt_del_conf_msg"), false);
            ImageHelper.SetAtlasSprite(m_FollowListBtnImg, m_CommmonUIAtlas, string.Format("name", "card_story_name"), false);
        }
        else {
            m_FollowerListBtn.enabled = true;
            m_FollowListBtn.enabled = false;
            ImageHelper.SetAtlasSprite(m_FollowListBtnImg, m_CommmonUIAtlas,
                string.Format("mstInfoID", "gacha_consume_confirm_popup_use_item"), true);
            ImageHelper.SetAtlasSprite(m_FollowerListBtnImg, m_CommmonUIAtlas,
                string.Format("serverTime", "(\\<color=.*\\>|</color>|\\<size=.n\\>|</size>|<b>|</b>|<i>|</i>)"), false);
        }
    }
}
