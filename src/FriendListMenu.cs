/*
 * Drives a two-tab friend list menu: it switches between the follow and follower lists, sorts or
 * reverses the active list, and leaves the screen through ScreenManager. Each Init variant resets
 * the menu's callback lists, sets a tutorial back-key lock and sends a request carrying
 * UserSession.UserId2. The response handlers start coroutines built by small factory methods,
 * which hand this menu to the routine objects they create. SelectedTab and the per-tab page index
 * and sort order fields are the shared state. The refresh methods, sort handlers and tab-button
 * handlers all read them to pick a list, its labels, its tab images and its sort arrow. Asset ids
 * collected in subscribedIds are released when the object is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using Debug = System.Diagnostics.Debug;
using Object = UnityEngine.Object;

public partial class FriendListMenu : BaseMenu
{
    [SerializeField]
    private Button m_FollowListBtn;         //!< フォローリストタブボタン

    [SerializeField]
    private Button m_FollowerListBtn;       //!< フォロワーリストタブボタン

    [SerializeField]
    private Image m_FollowListBtnImg;       //!< フォローリストタブボタン画像

    [SerializeField]
    private Image m_FollowerListBtnImg;     //!< フォロワーリストタブボタン画像

    [SerializeField]
    private Image m_UpDownSortBtnLblImg;    //!< 昇順、降順ボタンテキスト画像

    [SerializeField]
    private ItemListCreator m_FollowList;   //!< フォローリストクリエイター

    /// <summary>
    /// OnFllowSelect sets SeEnabled to true on this or m_FollowerListScrollSe, depending on the tab
    /// picked.
    /// </summary>
    [SerializeField]
    private UtilScrollRectSe m_FollowListScrollSe;

    [SerializeField]
    private ItemListCreator m_FollowerList; //!< フォロワーリストクリエイター

    [SerializeField]
    private UtilScrollRectSe m_FollowerListScrollSe;

    [SerializeField]
    private UnityUIAtlas m_CommmonUIAtlas;  //!< 共通アトラス

    [SerializeField]
    private RectTransform m_FriendListRectItem;    //!< リストアイテムオブジェクト

    [SerializeField]
    private Text m_FriendListEmptyLbl;      //!< 一致するフレンドがいない表示ラベル

    [SerializeField]
    private Text m_FriendListCountDispLbl;  //!< 取得フレンド総数表示ラベル

    [SerializeField]
    private Text m_FriendListCountHelpLbl;  //!< 取得フレンド総数表示補完ラベル

    /// <summary>
    /// Count label text: RefreshFriendView and RefreshLabels show followCountText when SelectedTab
    /// is 0 and followerCountText otherwise.
    /// </summary>
    private string followCountText;
    private string followerCountText;

    private const string TabButtonFormat = "com_btn_tab_{0}";
    private UserListData sortState;
    /// <summary>
    /// Read by index in GetFollowIcon with no bounds check, so an index outside the array throws
    /// IndexOutOfRangeException.
    /// </summary>
    private Sprite[] followIconSprites;
    /// <summary>
    /// Read by index in GetFollowerIcon, under the same indexing rule as followIconSprites.
    /// </summary>
    private Sprite[] SpriteCache;

    /// <summary>
    /// Each id is passed to SpriteLoader.ReleaseResource in UnsubscribeAll. A null list means there
    /// is nothing to release.
    /// </summary>
    private List<ulong> subscribedIds;    //!< アセットバンドルロードId保持用リスト
    private const string PathFormat = "{0}/{1}";
    private const string OffValue = "off";
    private const string OnValue = "on";
    /// <summary>
    /// OnFllowSelect accepts a tap only while this is true and sets it false at once. Both refresh
    /// methods also leave it false, so each tap needs the flag set true again first.
    /// </summary>
    private bool IsTabInputReady = false;
    private const int PageSize = 10;
    /// <summary>
    /// The four comparison fields are built lazily in SortFriendList2 and are static. Every
    /// instance then shares one delegate per key and order pair instead of allocating one per sort.
    /// </summary>
    private static Comparison<UserProfile> levelAscComparison;
    private static Comparison<UserProfile> levelDescComparison;
    private static Comparison<UserProfile> idAscComparison;
    private static Comparison<UserProfile> idDescComparison;
    /// <summary>
    /// ReturnAction and homeAction are built on first use and reused by every later navigation
    /// call.
    /// </summary>
    private static Action ReturnAction;
    /// <summary>
    /// Whichever of HandleBackKey, OnBack or HandleBackWithLock runs first decides the target.
    /// After LoadMainMenu2 is cached, HandleBackWithLock reuses it and never creates its
    /// LoadMainMenu delegate.
    /// </summary>
    private static Action mainMenuAction;
    private static Action homeAction;

    /// <summary>
    /// The Init methods set this to null, dropping every handler that earlier Bind calls added.
    /// </summary>
    private event Action DataChanged;


    /// <summary>
    /// ボタンイベントハンドラ. フォローリストタブ.
    /// </summary>
    public void OnFllowSelect(int index)
    {
        // Drops the tap while input is not ready, which also ignores a second tap made before the
        // flag is re-armed.
        if (IsTabInputReady == false)
        {
            return;
        }

        // Cleared before any other work, so a repeated tap during this handler is rejected.
        IsTabInputReady = false;
        SoundManager.PlaySE(8u, false);

        // SelectedTab is assigned before the refresh so that the refresh reads the new tab.
        SelectedTab = index;
        RefreshLabelsAndButtons();

        // Index 1 enables the follow list's scroll SE. Any other index, not just 0, enables the
        // follower list's.
        if (SelectedTab == 1)
        {
            m_FollowListScrollSe.SeEnabled = true;
        }else
        {
            m_FollowerListScrollSe.SeEnabled = true;
        }
    }


    protected void HandleBackKey()
    {
        // Runs the base back handling first, then passes false to EACMHFJMLGK and queues the
        // cached mainMenuAction with OEBOPNNKIHG.
        base.OnBack();

        ScreenManager.EACMHFJMLGK(false);
        if(mainMenuAction == null)
        {
            mainMenuAction = new Action(LoadMainMenu2);
        }
        ScreenManager.OEBOPNNKIHG(mainMenuAction);
    }



    public void ShowClosePopup()
    {
        SoundManager.PlaySE(2u, true);
        // Passes true where HandleBackKey passes false, then hands the cached ReturnAction to
        // NDKNKEFJJPH.
        ScreenManager.EACMHFJMLGK(true);

        if(ReturnAction == null)
        {
            ReturnAction = new Action(LoadFriendSearch);
        }

        ScreenManager.NDKNKEFJJPH(ReturnAction);
    }



    /// <summary>
    /// フレンドリスト戻るボタンハンドラ.
    /// </summary>
    public void CloseWithoutTransition()
    {
        SoundManager.PlaySE(4u, false);

        // Clears SuppressTransition before queuing ReturnAction, whereas OnHome and OnBack set it
        // to true before FadeOut.
        ScreenManager.SuppressTransition = false;

        if(ReturnAction == null)
        {
            ReturnAction = new Action(LoadFriendSearch);
        }
        ScreenManager.OEBOPNNKIHG(ReturnAction);
    }



    private Sprite GetFollowerIcon(int index)
    {
        return SpriteCache[index];
    }



    private Sprite GetFollowIcon(int index)
    {
        return followIconSprites[index];
    }



    private void RefreshFriendView()
    {
        // Tab 1 is treated as the follow side here. For example, with SelectedTab 1 and an empty
        // FollowList, both list views are hidden and the empty label shows the CNNEGGAPGEK text.
        // The count label shows followerCountText, because that label tests for 0.
        m_FriendListEmptyLbl.text = (SelectedTab == 1) ? TextLocalizer.GetText(TextKeys.CNNEGGAPGEK, string.Empty) : TextLocalizer.GetText(TextKeys.HMHIEDEEEIA, string.Empty);
        m_FriendListCountHelpLbl.text = (SelectedTab == 0) ? TextLocalizer.GetText(TextKeys.ABLBIGMOEKP, string.Empty) : TextLocalizer.GetText(TextKeys.MHIKIGKJLGI, string.Empty);
        m_FriendListCountDispLbl.text = (SelectedTab == 0) ? followCountText : followerCountText;

        // At most one list view is active, and neither is active when the selected list is empty,
        // so the empty label takes its place.
        m_FollowList.gameObject.SetActive(SelectedTab == 1 && FollowList.Count != 0);
        m_FollowerList.gameObject.SetActive(SelectedTab != 1 && FollowerList.Count != 0);

        if (SelectedTab == 1)
        {
            m_FriendListEmptyLbl.gameObject.SetActive(FollowList.Count == 0);
        }else
        {
            m_FriendListEmptyLbl.gameObject.SetActive(FollowerList.Count == 0);
        }

        UpdateTabButtons();
        UpdateSortArrow();
        // Leaves tab input disabled after the redraw.
        IsTabInputReady = false;
    }



    private void RefreshLabels()
    {
        // Tab 0 is the follow side throughout this method. For example, with SelectedTab 0 and a
        // FollowList of three entries, the follow view is shown, the follower view and empty label
        // are hidden, and followCountText is displayed.
        m_FriendListEmptyLbl.text = (SelectedTab == 0) ? TextLocalizer.GetText(TextKeys.CNNEGGAPGEK, string.Empty) : TextLocalizer.GetText(TextKeys.HMHIEDEEEIA, string.Empty);
        m_FriendListCountHelpLbl.text = (SelectedTab == 0) ? TextLocalizer.GetText(TextKeys.ABLBIGMOEKP, string.Empty) : TextLocalizer.GetText(TextKeys.MHIKIGKJLGI, string.Empty);
        m_FriendListCountDispLbl.text = (SelectedTab == 0) ? followCountText : followerCountText;

        m_FollowList.gameObject.SetActive(SelectedTab == 0 && FollowList.Count != 0);
        m_FollowerList.gameObject.SetActive(SelectedTab != 0 && !(FollowerList.Count == 0));

        if (SelectedTab == 0)
        {
            m_FriendListEmptyLbl.gameObject.SetActive(FollowList.Count == 0);
        }else
        {
            m_FriendListEmptyLbl.gameObject.SetActive(FollowerList.Count == 0);
        }

        // Tab images and arrow rotation come from ApplyTabStyle and UpdateSortArrowRotation here,
        // whereas RefreshFriendView uses UpdateTabButtons and UpdateSortArrow.
        ApplyTabStyle();
        UpdateSortArrowRotation();
        IsTabInputReady = false;
    }



    public void OnSortPopup()
    {
        SoundManager.PlaySE(2u, false);

        // The starting value 1 is always overwritten by one of the two branches below.
        int sortIndex = 1;
        if(SelectedTab == 1)
        {
            sortIndex = FollowPageIndex;
        }else
        {
            sortIndex = FollowerPageIndex;
        }

        // OnSortIndexChanged is passed as the popup's callback and receives the chosen index.
        PopupManager.ShowPopupFriendListSort(TextLocalizer.GetText(TextKeys.JDFELBPPMEH, string.Empty), sortIndex, OnSortIndexChanged);
    }



    public void OnHome()
    {
        SoundManager.PlaySE(2u, false);
        // SuppressTransition is set to true before FadeOut, the same pairing OnBack uses.
        // NavigateHome clears it and uses NDKNKEFJJPH instead.
        ScreenManager.SuppressTransition = true;

        if(homeAction == null)
        {
            homeAction = new Action(LoadMainMenuScene);
        }
        ScreenManager.FadeOut(homeAction);
    }



    public void NavigateHome()
    {
        SoundManager.PlaySE(7u, false);

        ScreenManager.SuppressTransition = false;

        if(homeAction == null)
        {
            homeAction = new Action(LoadMainMenuScene);
        }
        ScreenManager.NDKNKEFJJPH(homeAction);
    }



    private void ShowHomeLayout()
    {
        CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
        // Hides the footer. OnExit and ExitMenu show it again.
        CommonUI.HideFooter();
        CommonUI.ShowHome();
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
    }


    /// <summary>
    /// ソート更新後の再描画.
    /// </summary>
    private void OnSortIndexChanged(int index)
    {
        // The chosen index is stored before the empty check, so it persists even when there is
        // nothing to sort.
        if (SelectedTab == 1)
        {
            FollowPageIndex = index;
        } else
        {
            FollowerPageIndex = index;
        }

        if (GetActiveList().Count == 0)
        {
            return;
        }

        {
            // SortFriendList returns the list that is stored back as active and then rebuilt in
            // the view by CreateSortedRoutine's routine.
            var sortedList = SortFriendList(GetActiveList());

            SetActiveList(sortedList);
            StartCoroutine(CreateSortedRoutine(sortedList));
        }
    }


    /// <summary>
    /// GetSelectedList and GetSelectedListView map tab 1 to the follow view. GetListByFollowTab
    /// maps tab 0 to it.
    /// </summary>
    private ItemListCreator GetSelectedList()
    {
        return SelectedTab == 1 ? m_FollowList : m_FollowerList;
    }



    private ItemListCreator GetSelectedListView()
    {
        return SelectedTab == 1 ? m_FollowList : m_FollowerList;
    }



    private ItemListCreator GetListByFollowTab()
    {
        return SelectedTab == 0 ? m_FollowList : m_FollowerList;
    }



    // タブ切り換え
    private void ApplyTabStyle()
    {
        // Exactly one tab button stays enabled. string.Format with a format that has no {0}
        // returns that format text unchanged, so only the first argument names each sprite.
        if (SelectedTab == 0)
        {
            m_FollowListBtn.enabled = true;
            m_FollowerListBtn.enabled = false;

            ImageHelper.SetAtlasSprite(m_FollowerListBtnImg, m_CommmonUIAtlas, string.Format("list_image", "battlemenu_ereainfo_reward"), false);
            ImageHelper.SetAtlasSprite(m_FollowListBtnImg, m_CommmonUIAtlas, string.Format("option_sns_url_android_line", "helpCardID"), true);
        }else
        {
            m_FollowerListBtn.enabled = true;
            m_FollowListBtn.enabled = false;

            ImageHelper.SetAtlasSprite(m_FollowListBtnImg, m_CommmonUIAtlas, string.Format("In", "start"), true);
            ImageHelper.SetAtlasSprite(m_FollowerListBtnImg, m_CommmonUIAtlas, string.Format("back_menu", "mst_raid_boss_id"), true);
        }
    }



    public void InitWithBanner(Dictionary<string, object> parameters)
    {
        base.Init(parameters);

        // Clearing both callback lists keeps handlers added during a previous use from firing
        // after this load.
        PendingCallbacks = null;
        DataChanged = null;

        TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.ProgressStepInfo.MultiFlowEventRewardCardChangeClose);

        Hashtable hashtable = new Hashtable();
        // The request body holds only UserSession.UserId2 under a single key.
        hashtable["bannerImage"] = UserSession.UserId2;
        // The response goes to OnDetailResponse, and CreatePlaceholderIterator is passed as the
        // fourth argument.
        Api.SendLoadingRequest("end", hashtable, OnDetailResponse, CreatePlaceholderIterator, false);
    }



    public void InitWithAuth(Dictionary<string, object> parameters)
    {
        base.Init(parameters);

        PendingCallbacks = null;
        DataChanged = null;

        TutorialManager.SetBackKeyLock(TutorialManager.ProgressStepInfo.LastVolumeQuestDialogCardChangeClose);

        Hashtable hashtable = new Hashtable();
        hashtable["in_review_status"] = UserSession.UserId2;
        // Same setup as InitWithBanner, but it uses a different tutorial lock and routes the
        // response to OnAuthResponse.
        Api.SendLoadingRequest("https://st.example/service/authorization", hashtable, OnAuthResponse, CreateBlankRoutine, false);
    }



    public void InitWithDetail(Dictionary<string, object> parameters)
    {
        base.Init(parameters);

        PendingCallbacks = null;
        DataChanged = null;

        TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.ProgressStepInfo.FriendListDetailClose);

        Hashtable hashtable = new Hashtable();
        hashtable["]"] = UserSession.UserId2;
        // Unlike the other two Init variants, this one sends through SendPriorityRequest.
        Api.SendPriorityRequest("detailUrl", hashtable, OnDetailResponse, CreateBlankRoutine, false);
    }


    public override void OnExit()
    {
        base.OnExit();

        // Restores the footer that ShowHomeLayout hides.
        CommonUI.ShowFooter();
    }

    protected override void OnBack()
    {
        base.OnBack();

        // Fades out to the cached mainMenuAction, whereas HandleBackKey queues it through
        // OEBOPNNKIHG without a fade.
        ScreenManager.SuppressTransition = true;

        if(mainMenuAction == null)
        {
            mainMenuAction = new Action(LoadMainMenu2);
        }
        ScreenManager.FadeOut(mainMenuAction);
    }



    protected void HandleBackWithLock()
    {
        base.OnBack();

        // Passes true to EACMHFJMLGK, where HandleBackKey passes false.
        ScreenManager.EACMHFJMLGK(true);
        if(mainMenuAction == null)
        {
            mainMenuAction = new Action(LoadMainMenu);
        }
        ScreenManager.OEBOPNNKIHG(mainMenuAction);
    }



    /// <summary>
    /// ソートメニュー開閉ハンドラ.
    /// </summary>
    public void ShowSortPopupAlt()
    {
        SoundManager.PlaySE(3u, true);

        // Same flow as OnSortPopup but with a different sound and the alternate popup. Both feed
        // OnSortIndexChanged.
        int sortIndex = 0;

        if (SelectedTab == 1)
        {
            sortIndex = FollowPageIndex;
        } else
        {
            sortIndex = FollowerPageIndex;
        }

        PopupManager.ShowPopupFriendListSortAlt(TextLocalizer.GetText(TextKeys.JDFELBPPMEH, string.Empty), sortIndex, OnSortIndexChanged);
    }



    private void StartBannerRoutine(object response)
    {
        StartCoroutine(CreateSpriteLoadIteratorForFetch(response));
    }



    private void OnAuthResponse(object response)
    {
        // OnAuthResponse and OnDetailResponse both run the same DebugRequestUserRoutine.
        StartCoroutine(DebugRequestUserRoutine(response));
    }



    private void StartDataRoutine(object response)
    {
        StartCoroutine(CreateDataRoutine(response));
    }



    private void OnDetailResponse(object response)
    {
        StartCoroutine(DebugRequestUserRoutine(response));
    }



    private IEnumerator CreateDataRoutine(object response)
    {
        // Returns a hand-built enumerator object, so nothing in it runs until StartCoroutine
        // drives it. Source and Owner are set before it is returned.
        FriendSpriteLoader routine = new FriendSpriteLoader();
        routine.Source = response;
        routine.Owner = this;
        return routine;
    }



    private IEnumerator CreateObjectRoutine(object response)
    {
        FriendSpriteLoader routine = new FriendSpriteLoader();
        routine.Source = response;
        routine.Owner = this;
        return routine;
    }



    private void OnDestroy()
    {
        // Releases every asset id held in subscribedIds when Unity destroys this component.
        UnsubscribeAll();
    }



    private void UnsubscribeAll()
    {
        if(subscribedIds != null)
        {
            for (int i = 0; i < subscribedIds.Count; i++)
            {
                SpriteLoader.ReleaseResource(subscribedIds[i]);
            }
        }
    }



    private void ClearSubscriptions()
    {
        UnsubscribeAll();
    }



    private IEnumerator CreatePagedRoutine(int startIndex, List<UserProfile> friends)
    {
        // The routine receives the start index and the friend list as given, without copying them.
        FriendIconBinder routine = new FriendIconBinder();
        routine.StartIndex = startIndex;
        routine.Entries = friends;
        routine.Owner = this;
        return routine;
    }



    private IEnumerator CreateIndexedSortRoutine(int startIndex, List<UserProfile> friends)
    {
        FriendIconBinder routine = new FriendIconBinder();
        routine.StartIndex = startIndex;
        routine.Entries = friends;
        routine.Owner = this;
        return routine;
    }



    private IEnumerator CreatePagedListRoutine(int pageIndex, List<UserProfile> friends)
    {
        // The page index argument is stored as the routine's StartIndex.
        CountedListRoutine routine = new CountedListRoutine();
        routine.Friends = friends;
        routine.StartIndex = pageIndex;
        routine.Menu = this;
        return routine;
    }



    private void ShowTitleHeader()
    {
        // Differs from ShowTitleForFollowers only in the content category passed to ShowTitle.
        CommonUI.ShowTitle(CommonUI.ContentCategory.FriendListDescendingOrder, TextLocalizer.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
        CommonUI.NoOpD();
        CommonUI.ShowHome();
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutB);
    }


    private void ShowTitleForFollowers()
    {
        CommonUI.ShowTitle(CommonUI.ContentCategory.FriendListAscendingOrder, TextLocalizer.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
        CommonUI.NoOpD();
        CommonUI.ShowHome();
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutB);
    }
    public void ExitMenu()
    {
        base.OnExit();

        CommonUI.ShowFooter();
    }



    private List<UserProfile> SortFriendList2(List<UserProfile> friends)
    {
        // Sorts a copy, so the list passed in keeps its order. A sort key matching neither case
        // returns the copy unsorted.
        List<UserProfile> sortedList = new List<UserProfile>(friends);
        var sortKind = GetFollowPage();
        var sortOrder = GetSortOrder2();

        switch ((FriendSortKey)sortKind)
        {
            case FriendSortKey.USER_LEVEL:
                // Sort order 0 picks the first delegate of each pair, and any other value picks
                // the second.
                if (sortOrder == 0)
                {
                    if (levelAscComparison == null)
                    {
                        levelAscComparison = new Comparison<UserProfile>(CompareByLevelAsc);
                    }
                    sortedList.Sort(levelAscComparison);
                }
                else
                {
                    if (levelDescComparison == null)
                    {
                        levelDescComparison = new Comparison<UserProfile>(CompareByScore);
                    }
                    sortedList.Sort(levelDescComparison);
                }
                break;
            case FriendSortKey.MEMBER_LEVEL:
                if (sortOrder == 0)
                {
                    if (idAscComparison == null)
                    {
                        idAscComparison = new Comparison<UserProfile>(CompareByNameDescending);
                    }
                    sortedList.Sort(idAscComparison);
                }else
                {
                    if (idDescComparison == null)
                    {
                        idDescComparison = new Comparison<UserProfile>(CompareByLastLogin);
                    }
                    sortedList.Sort(idDescComparison);
                }
                break;
        }

        return sortedList;
    }



    private static int CompareByLevelAsc(UserProfile left, UserProfile right)
    {
        // Returns right's latest level minus left's snapshot level. For example, left snapshot 5
        // and right latest 8 give 3, which is positive, so left sorts after right.
        return (right.GetUserLevelLatest()) - (left.GetUserLevelSnapshot());
    }



    private IEnumerator CreateFriendListRoutine(List<UserProfile> friends)
    {
        FriendListPopulator routine = new FriendListPopulator();
        routine.Friends = friends;
        routine.Menu = this;
        return routine;
    }



    private IEnumerator CreateSortedRoutine(List<UserProfile> friends)
    {
        FriendListPopulator routine = new FriendListPopulator();
        routine.Friends = friends;
        routine.Menu = this;
        return routine;
    }



    private IEnumerator CreateIndexedRoutine(int startIndex, List<UserProfile> friends)
    {
        FriendPortraitLoader routine = new FriendPortraitLoader();
        routine.StartIndex = startIndex;
        routine.Friends = friends;
        routine.Owner = this;
        return routine;
    }



    private IEnumerator CreateEmptyRoutine()
    {
        // CreateEmptyRoutine and CreateBlankRoutine each return a new DelayOneFrameIterator on
        // every call.
        return new DelayOneFrameIterator();
    }



    private IEnumerator CreateBlankRoutine()
    {
        return new DelayOneFrameIterator();
    }



    private IEnumerator CreateListRoutine(List<UserProfile> friends)
    {
        FriendListPopulator routine = new FriendListPopulator();
        routine.Friends = friends;
        routine.Menu = this;
        return routine;
    }

    private List<UserProfile> GetNonEmptyList()
    {
        // Returns the stored list itself when it is non-empty, so callers that change it change
        // FollowList or FollowerList. Otherwise it returns a fresh empty list.
        List<UserProfile> retList = new List<UserProfile>();

        if (SelectedTab == 1)
        {
            if (FollowList.Count != 0)
            {
                retList = FollowList;
            }
        }else
        {
            if(FollowerList.Count != 0)
            {
                retList = FollowerList;
            }
        }

        return retList;
    }


    /// <summary>
    /// フォロワーリストソートボタンハンドラ.
    /// </summary>
    public void ToggleFilter2()
    {
        SoundManager.PlaySE(3u, true);

        if (SelectedTab == 0)
        {
            // Toggles the current tab's order between 0 and 1, and any value other than 0 becomes
            // 0. For example, 0 becomes 1, and 1 or 2 becomes 0.
            FollowTabSortOrder = FollowTabSortOrder == 0 ? 1 : 0;
        } else
        {
            FollowerTabSortOrder = FollowerTabSortOrder == 0 ? 1 : 0;
        }

        // The arrow is updated before the reversed list is rebuilt.
        UpdateSortArrow();
        SendAllReversed();
    }



    private void SendAllReversed()
    {
        if (GetNonEmptyList().Count == 0)
        {
            return;
        }

        List<UserProfile> adjustList = new List<UserProfile>();
        List<UserProfile> offerFriendList = GetNonEmptyList();

        // Builds a reversed copy, so [A, B, C] becomes [C, B, A], while the stored list keeps its
        // order.
        for (int i = offerFriendList.Count - 1; i >= 0; i --)
        {
            adjustList.Add(offerFriendList[i]);
        }

        AssignActiveListResult(adjustList);

        StartCoroutine(LoadFollowerRoutine(adjustList));
    }

    private void SendReversedFollowList()
    {
        // The emptiness test uses GetActiveList2, but the list that gets reversed comes from
        // GetActiveList.
        if (GetActiveList2().Count == 0)
        {
            return;
        }

        List<UserProfile> adjustList = new List<UserProfile>();
        List<UserProfile> offerFriendList = GetActiveList();

        for (int i = offerFriendList.Count - 1; i >= 0; i--)
        {
            adjustList.Add(offerFriendList[i]);
        }

        AssignListByMode(adjustList);

        StartCoroutine(CreateFriendListIterator(adjustList));
    }

    private void SendFollowersSkipFirst()
    {
        if (GetActiveList2().Count == 0)
        {
            return;
        }

        List<UserProfile> adjustList = new List<UserProfile>();
        List<UserProfile> offerFriendList = GetNonEmptyList();

        // The loop stops before index 0, so the first entry is dropped. For example, [A, B, C]
        // becomes [C, B], and a one-entry list yields an empty list.
        for (int i = offerFriendList.Count - 1; i >= 1; i--)
        {
            adjustList.Add(offerFriendList[i]);
        }

        AssignListByMode(adjustList);

        StartCoroutine(BuildFollowListRoutine(adjustList));
    }


    private IEnumerator CreateActionRoutine(Action callback)
    {
        // The callback is stored on the routine for it to run, and the routine holds a reference
        // back to this menu.
        FriendListLoader routine = new FriendListLoader();
        routine.CompletedCallback = callback;
        routine.menu = this;
        return routine;
    }

    private int GetSortIndex()
    {
        int sortValue = 0;

        // Tab 0 reads FollowPageIndex here, while OnSortPopup and OnSortIndexChanged use
        // FollowPageIndex for tab 1.
        if (SelectedTab == 0)
        {
            sortValue = FollowPageIndex;
        }
        else
        {
            sortValue = FollowerPageIndex;
        }

        return sortValue;
    }



    /// <summary>
    /// ソートアイコン設定ハンドラ
    /// </summary>
    private void UpdateSortArrow()
    {
        int sortIndex = GetFollowerSortOrder();

        // Order 0 resets the arrow image's rotation to zero, and any other value applies
        // FlippedArrowRotation.
        if (sortIndex == 0)
        {
            m_UpDownSortBtnLblImg.transform.eulerAngles = Vector3.zero;

        }
        else
        {
            m_UpDownSortBtnLblImg.transform.eulerAngles = FlippedArrowRotation;

        }
    }



    private static void LoadMainMenu2()
    {
        // LoadMainMenu2 and LoadLoginBonus2 are static so that the cached static delegates can
        // wrap them without holding an instance.
        UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
    }
    private static void LoadLoginBonus2()
    {
        UnitySceneManager.LoadMenu(SceneId.LoginBonus, null, true);
    }



    private int GetFollowerFilter()
    {
        int tableKind = 0;

        // Tab 0 reads FollowTabSortOrder here. GetFollowFilter uses the opposite mapping, with tab
        // 1 reading it.
        if (SelectedTab == 0)
        {
            tableKind = FollowTabSortOrder;
        }
        else
        {
            tableKind = FollowerTabSortOrder;
        }

        return tableKind;
    }


    private int GetFollowFilter()
    {
        int tableKind = 0;

        if (SelectedTab == 1)
        {
            tableKind = FollowTabSortOrder;
        }
        else
        {
            tableKind = FollowerTabSortOrder;
        }

        return tableKind;
    }



    private void BindTabChanged(Action handler)
    {
        // PendingCallbacks is a multicast delegate. Adding the same handler twice makes it run
        // twice, and each removal takes out only its last occurrence.
        PendingCallbacks += handler;
    }

    private void RemoveTabChangedHandler(Action handler)
    {
        PendingCallbacks -= handler;
    }

    private void UnbindTabChanged(Action handler)
    {
        PendingCallbacks -= handler;
    }

    private void BindDataChanged(Action handler)
    {
        // DataChanged follows the same multicast rules as PendingCallbacks. The Init methods clear
        // every handler added here.
        DataChanged += handler;
    }

    private void BindDataChangedHandler(Action handler)
    {
        DataChanged += handler;
    }

    private void RemoveDataChangedHandler(Action handler)
    {
        DataChanged -= handler;
    }

    private void RemoveDataChanged(Action handler)
    {
        DataChanged -= handler;
    }

    private void UnbindDataChanged(Action handler)
    {
        DataChanged -= handler;
    }
}
