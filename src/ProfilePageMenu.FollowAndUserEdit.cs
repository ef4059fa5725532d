/*
 * Drives a profile page that shows either the player's own profile or another user's, and handles
 * loading its data, editing the user name, following or releasing a follow, and leaving the page.
 * Entry is through Init or InitKamonTitle: each either reuses what the page already holds or
 * starts a coroutine that sets pageMode and targetUserId and sends the friend/userMypage request,
 * whose response starts a further coroutine. The back handler, the title choice and every follow
 * call read pageMode and targetUserId, so those must be set first. Server edits pass small state
 * objects carrying the flow type and this menu into the response callback, and follow changes go
 * through UserSession.CNDOLHCDKOD with a numeric code and a refresh callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public partial class ProfilePageMenu : BaseMenu {
    /// <summary>
    /// Leaves the page by a route that depends on pageMode: a friend's profile goes through
    /// ScreenManager.NDKNKEFJJPH, and the own profile fades out through ScreenManager.FadeOut.
    /// </summary>
    protected void OnBackPressed()
    {
        base.OnBack();
        // Cleared before either transition starts; OnHome sets the same flag to true instead.
        ScreenManager.FNOHEOJKIOF = false;
        if (pageMode == PageMode.Friend)
        {
            // The delegate is created only when the field is null, so a value already stored there
            // is kept, and later presses reuse the same instance.
            if (backToFriendListAction == null) { backToFriendListAction = GoToBootScene; }
            ScreenManager.NDKNKEFJJPH(backToFriendListAction);
        }
        else
        {
            if (backToMainMenuAction == null) { backToMainMenuAction = GoToLoginBonus; }
            ScreenManager.FadeOut(backToMainMenuAction);
        }
    }

    private void RequestFollow()
    {
        // Code 2 is passed with ApplyProfileAndStatusResponse as the callback, the same callback
        // RequestFollowRelease and the Follow branch of OnFollowButtonClick use.
        UserSession.CNDOLHCDKOD(targetUserId, profileName, 2, new Action<FriendListData>(ApplyProfileAndStatusResponse));
    }
    /// <summary>
    /// Returns a DelayRoutineState object as the iterator. The routine's steps belong to that
    /// object, so calling this method runs none of them. EmptyRoutineTwo and EmptyRoutineThree have
    /// the same body.
    /// </summary>
    private IEnumerator EmptyRoutineOne()
    {
        return new DelayRoutineState();
    }

    private static void GoToMainMenu()
    {
        UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
    }

    private void RemoveQueuedIds()
    {
        // A null list is skipped, so the method can run before any ids have been queued. The list
        // itself is not cleared, so a second call releases the same ids again.
        if (pendingCardIds != null)
        {
            // The loop starts at index 0, so every entry is released by this method.
            for (int i = 0; i < pendingCardIds.Count; i++)
            {
                SpriteLoader.ReleaseAsset(pendingCardIds[i]);
            }
        }
    }


    /// <summary>
    /// Validates the typed name against the name held by UserSession.AMNGAMJLOPC() and a length
    /// range, then sends it through SendUserEditRequest; every failing case shows the length popup.
    /// </summary>
    public void SubmitUserNameEdit()
    {
        SoundManager.PlaySE(6);
        string newStatus = m_UserProfileUI.m_UserNameInput.text;
        // string.Compare with two arguments compares using the current culture and returns 0 only
        // for equal strings. An unchanged name therefore falls to the final else branch and gets
        // the same popup as a bad length.
        if (string.Compare(newStatus, UserSession.AMNGAMJLOPC()) != 0)
        {
            // Both bounds are inclusive and Length counts UTF-16 code units. For example, with
            // bounds of 2 and 10, a 10-character name passes and an 11-character name shows the
            // popup.
            if (newStatus.Length >= BuildConfig.InitialPage && newStatus.Length <= BuildConfig.MaxListCount)
            {
                SendUserEditRequest(FlowType.USERNAME, newStatus);
            }
            else
            {
                ShowNameLengthPopupRetry(BuildConfig.InitialPage, BuildConfig.MaxListCount);
            }
        }
        else
        {
            ShowNameLengthPopupRetry(BuildConfig.InitialPage, BuildConfig.MaxListCount);
        }
    }
    /// <summary>
    /// Only seeds a CardReleaseRoutineState with the id list and this menu; the routine's work
    /// happens when the returned object is iterated. RunIdListRoutineAlt has the same body.
    /// </summary>
    private IEnumerator RunIdListRoutine(List<uint> unitIds)
    {
        CardReleaseRoutineState state = new CardReleaseRoutineState();
        state.AGDHCCMKOEK = unitIds;
        state.AHMEGPJLBHK = this;
        return state;
    }
    /// <summary>
    /// Sends a name edit: the flow type is stored on the ApiRequestState so the response callback
    /// LKIJKDKMABN knows which field was changed, and the same value is also sent as an integer.
    /// </summary>
    private void SendUserEditRequest(FlowType flowType, string value)
    {
        ApiRequestState state = new ApiRequestState();
        state.IAHKJNHIAOE = flowType;
        state.AHMEGPJLBHK = this;
        Hashtable requestParams = new Hashtable();
        requestParams["unitedit_deck_empty_title"] = UserSession.UserId;
        requestParams["newStoryNames"] = value;
        requestParams["gachaListParam"] = (int)state.IAHKJNHIAOE;
        // The last argument is false here, while RequestCharaStatus passes true to
        // SendLoadingRequest; EmptyRoutineThree serves as the failure routine.
        Api.SendLoadingRequest("gacha/emissionsCardDetail", requestParams, new Action<object>(state.LKIJKDKMABN), new Func<IEnumerator>(EmptyRoutineThree), false);
    }
    [DebuggerHidden]
    private IEnumerator RunIdCoroutine(List<uint> unitIds, uint groupId)
    {
        CardListRoutineState state = new CardListRoutineState();
        state.UnitIds = unitIds;
        state.GroupId = groupId;
        state.Menu = this;
        return state;
    }
    private IEnumerator RunIdListRoutineAlt(List<uint> unitIds)
    {
        CardReleaseRoutineState state = new CardReleaseRoutineState();
        state.AGDHCCMKOEK = unitIds;
        state.AHMEGPJLBHK = this;
        return state;
    }


    /// <summary>
    /// Matches SubmitUserNameEdit, except that it compares with UserSession.PEAHOKJANEH, plays
    /// sound 2, sends through RequestUserNameChange and warns through ShowNickNameLengthWarning.
    /// </summary>
    public void OnUserNameChangeBtn()
    {
        SoundManager.PlaySE(2);
        string newStatus = m_UserProfileUI.m_UserNameInput.text;
        if (string.Compare(newStatus, UserSession.PEAHOKJANEH) != 0)
        {
            if (newStatus.Length >= BuildConfig.InitialPage && newStatus.Length <= BuildConfig.MaxListCount)
            {
                RequestUserNameChange(FlowType.USERNAME, newStatus);
            }
            else
            {
                ShowNickNameLengthWarning(BuildConfig.InitialPage, BuildConfig.MaxListCount);
            }
        }
        else
        {
            ShowNickNameLengthWarning(BuildConfig.InitialPage, BuildConfig.MaxListCount);
        }
    }
    private static void LoadMainMenu()
    {
        UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
    }
    private void UpdateFriendTypeImage(int friendType)
    {
        // The image is turned on first so that any non-zero type leaves it visible; type 0 turns
        // it straight back off and returns before any sprite is set.
        m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(true);

        if (friendType == 0)
        {
            m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(false);
            return;
        }

        // The sprite is looked up in the common atlas by the label name that TextKeys2 returns for
        // the type.
        string FriendType = TextKeys2.GetDisplayFollowLabel(friendType);
        ImageHelper.SetAtlasSprite(m_FriendProfileUI.m_FriendTypeImg, m_CommonUIAtlas, FriendType);
    }
    private void RequestPendingSettlement(FlowType flowType, string value)
    {
        ApiRequestState state = new ApiRequestState();
        state.IAHKJNHIAOE = flowType;
        state.AHMEGPJLBHK = this;
        Hashtable requestParams = new Hashtable();
        // The keys and the endpoint name are sent exactly as written; the response reaches
        // state.OHNENHHMBKI, and EmptyRoutineTwo is the failure routine.
        requestParams["未決済のアイテムがあるので処理を行います。"] = UserSession.UserId;
        requestParams["option_gameoption_parcent"] = value;
        requestParams["mst_chara_id"] = (int)state.IAHKJNHIAOE;
        Api.SendRequestTypeOne("userID", requestParams, new Action<object>(state.OHNENHHMBKI), new Func<IEnumerator>(EmptyRoutineTwo), false);
    }
    public void DoNothing()
    {
    }
    /// <summary>
    /// When args has a cardStatus entry, the page keeps its current data and uses the pageMode left
    /// from the earlier load to choose the title. Any other args start LoadDataRoutine, which sets
    /// pageMode and sends the load request.
    /// </summary>
    public override void Init(Dictionary<string, object> args)
    {
        base.Init(args);
        ShowSkinShipLayout();
        if (args.ContainsKey("cardStatus"))
        {
            if (pageMode == PageMode.User)
            { 
                CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TextKeys.PMEEEJHBPOK, string.Empty));
            }
            else
            {
                CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
            }
            // cachedResetScreenAction is shared with InitKamonTitle, so whichever method runs
            // first decides which delegate both of them reuse later.
            if (cachedResetScreenAction == null) { cachedResetScreenAction = delegate () { ScreenManager.FNOHEOJKIOF = false; }; }
            ScreenManager.FadeIn(cachedResetScreenAction);
        }
        else
        {
            StartCoroutine(LoadDataRoutine(args));
        }
    }

    /// <summary>
    /// Seeds a FlagHolder with the response, the edited field and this menu for the routine that
    /// handles an edit result. ShowResultRoutine has the same body.
    /// </summary>
    private IEnumerator HandleResultRoutine(object responseData, FlowType flowType)
    {
        FlagHolder state = new FlagHolder();
        state.SourceData = responseData;
        state.EditField = flowType;
        state.OwnerMenu = this;
        return state;
    }
    private static void LoadSceneByCode()
    {
        UnitySceneManager.LoadMenu((SceneId)(-73), null, true);
    }
    /// <summary>
    /// Has the same body as LoadPageRoutine, LoadDataRoutine and LoadDataRoutineAlt, so any change
    /// to the request has to be made in each of them.
    /// </summary>
    private IEnumerator InitDataRoutine(Dictionary<string, object> args)
    {
        Hashtable requestParams = new Hashtable();
        requestParams["userID"] = UserSession.UserId;
        uint value = 0u;
        if (args.ContainsKey("targetUserID"))
        {
            pageMode = PageMode.Friend;
            // This is an unboxing cast, so the stored value must be exactly a uint. A boxed int
            // with the same number throws InvalidCastException here.
            value = (uint)args["targetUserID"];
            targetUserId = value;
            CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
        }
        else
        {
            pageMode = PageMode.User;
            value = UserSession.UserId;
            CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TextKeys.PMEEEJHBPOK, string.Empty));
        }
        requestParams["friendUserID"] = value;
        // The response is handed to a new coroutine started by CreateRequestRoutine.
        // CreateCloseRoutine is the failure routine, and true is passed as the final flag.
        Api.Request("friend/userMypage", requestParams, delegate (object responseData) {
            StartCoroutine(CreateRequestRoutine(responseData));
        }, new Func<IEnumerator>(CreateCloseRoutine), true);
        // Ends the coroutine in the same step that sends the request, so it finishes without
        // waiting for the server; the response starts its own coroutine.
        yield break;
    }
    public void OnFollowButtonClick()
    {
        SoundManager.PlaySE(0);
        // Only two states send a request. Follow sends code 0 and refreshes through
        // ApplyProfileAndStatusResponse, and state 5 sends code 5 and refreshes through
        // ApplyFriendProfileResponse. FollowRelease and every other state make the click do
        // nothing here.
        switch (followState)
        {
            case FollowState.Follow:
                UserSession.CNDOLHCDKOD(targetUserId, profileName, 0, new Action<FriendListData>(ApplyProfileAndStatusResponse));
                break;
            case (FollowState)5:
                UserSession.CNDOLHCDKOD(targetUserId, profileName, 5, new Action<FriendListData>(ApplyFriendProfileResponse));
                break;
            default:
                break;
        }
    }
    private IEnumerator EmptyRoutineTwo()
    {
        return new DelayRoutineState();
    }
    /// <summary>
    /// Sets the screen flag to true, the opposite of OnBackPressed, and then fades out to the main
    /// menu through a delegate cached on first use.
    /// </summary>
    public void OnHome()
    {
        SoundManager.PlaySE(2);
        ScreenManager.FNOHEOJKIOF = true;
        if (cachedMainMenuAction == null) { cachedMainMenuAction = LoadMainMenu; }
        ScreenManager.FadeOut(cachedMainMenuAction);
    }
    private void ShowNameLengthPopup(int minLength, int maxLength)
    {
        PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.CMKBDBHDLPD, string.Empty), string.Format(TextLocalizer.GetText(TextKeys.MNIBBIDOAPO, string.Empty), minLength, maxLength), null, true);
    }
    private void UpdateFollowButtons(int flowType)
    {
        // Cases 0 and 1 show only the middle button (index 1), and cases 2 and 3 show buttons 0
        // and 2 with button 2 always red. Values outside 0 to 3 leave followState and every button
        // unchanged.
        switch (flowType)
        {
            case 1:
                // Case 1 differs from case 0 only in using the red sprite, the JHDGELMOBJB label
                // and the FollowRelease state, while case 0 uses green, NJICEEBFMHA and Follow.
                followState = FollowState.FollowRelease;
                m_FriendProfileUI.m_BtnImgs[0].gameObject.SetActive(false);
                m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(true);
                m_FriendProfileUI.m_BtnImgs[2].gameObject.SetActive(false);
                ImageHelper.SetAtlasSprite(m_FriendProfileUI.m_BtnImgs[1], m_CommonUIAtlas, ButtonOffRedSprite);
                m_FriendProfileUI.m_Labels[1].text = TextLocalizer.GetText(TextKeys.JHDGELMOBJB, string.Empty);
                break;
            case 2:
                followState = FollowState.Follow;
                m_FriendProfileUI.m_BtnImgs[0].gameObject.SetActive(true);
                m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(false);
                m_FriendProfileUI.m_BtnImgs[2].gameObject.SetActive(true);
                ImageHelper.SetAtlasSprite(m_FriendProfileUI.m_BtnImgs[0], m_CommonUIAtlas, ButtonOffGreenSprite);
                ImageHelper.SetAtlasSprite(m_FriendProfileUI.m_BtnImgs[2], m_CommonUIAtlas, ButtonOffRedSprite);
                m_FriendProfileUI.m_Labels[0].text = TextLocalizer.GetText(TextKeys.NJICEEBFMHA, string.Empty);
                m_FriendProfileUI.m_Labels[2].text = TextLocalizer.GetText(TextKeys.JHHLDCAHFHL, string.Empty);
                break;
            case 3:
                followState = FollowState.FollowRelease;
                m_FriendProfileUI.m_BtnImgs[0].gameObject.SetActive(true);
                m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(false);
                m_FriendProfileUI.m_BtnImgs[2].gameObject.SetActive(true);
                ImageHelper.SetAtlasSprite(m_FriendProfileUI.m_BtnImgs[0], m_CommonUIAtlas, ButtonOffRedSprite);
                ImageHelper.SetAtlasSprite(m_FriendProfileUI.m_BtnImgs[2], m_CommonUIAtlas, ButtonOffRedSprite);
                m_FriendProfileUI.m_Labels[0].text = TextLocalizer.GetText(TextKeys.JHDGELMOBJB, string.Empty);
                m_FriendProfileUI.m_Labels[2].text = TextLocalizer.GetText(TextKeys.JHHLDCAHFHL, string.Empty);
                break;
            case 0:
                followState = FollowState.Follow;
                m_FriendProfileUI.m_BtnImgs[0].gameObject.SetActive(false);
                m_FriendProfileUI.m_BtnImgs[1].gameObject.SetActive(true);
                m_FriendProfileUI.m_BtnImgs[2].gameObject.SetActive(false);
                ImageHelper.SetAtlasSprite(m_FriendProfileUI.m_BtnImgs[1], m_CommonUIAtlas, ButtonOffGreenSprite);
                m_FriendProfileUI.m_Labels[1].text = TextLocalizer.GetText(TextKeys.NJICEEBFMHA, string.Empty);
                break;
            default:
                break;
        }
    }
    [DebuggerHidden]
    private IEnumerator ShowResultRoutine(object responseData, FlowType flowType)
    {
        FlagHolder state = new FlagHolder();
        state.SourceData = responseData;
        state.EditField = flowType;
        state.OwnerMenu = this;
        return state;
    }
    /// <summary>
    /// Mirrors Init but checks a different key, shows a different layout and title categories, and
    /// uses ScreenManager.LGLHMDAMHPJ and CreateResponseRoutine. Because cachedResetScreenAction is
    /// shared, a delegate already stored by Init is reused here in place of ClearScreenFlag.
    /// </summary>
    public void InitKamonTitle(Dictionary<string, object> args)
    {
        base.Init(args);
        ShowHomeLayoutA();
        if (args.ContainsKey("kamon_blur_{0}"))
        {
            if (pageMode == PageMode.User)
            {
                CommonUI.ShowTitle(CommonUI.ContentCategory.Gacha, TextLocalizer.GetText(TextKeys.PMEEEJHBPOK, string.Empty));
            }
            else
            {
                CommonUI.ShowTitle((CommonUI.ContentCategory)5, TextLocalizer.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
            }
            if (cachedResetScreenAction == null) { cachedResetScreenAction = ClearScreenFlag; }
            ScreenManager.LGLHMDAMHPJ(cachedResetScreenAction);
        }
        else
        {
            StartCoroutine(CreateResponseRoutine(args));
        }
    }
    public void ShowUserConfirmDialog()
    {
        SoundManager.PlaySE(4, true);
        // The format string is TextKeys.PPPBDAAEKJP joined to the localized text, with profileName
        // filling its placeholder; confirming the dialog calls OnUnfollowConfirmed.
        PopupManager.DLOJKAKHNOL(TextLocalizer.GetText(TextKeys.JHHLDCAHFHL, string.Empty), string.Format(TextKeys.PPPBDAAEKJP + TextLocalizer.GetText(TextKeys.LHIPONNBAKH, string.Empty), profileName), null, 7, null, new Action(OnUnfollowConfirmed), 0);
    }
    private static void GoToLoginBonus()
    {
        UnitySceneManager.LoadMenu(SceneId.LoginBonus, null, false);
    }
    private void RequestBlockUser()
    {
        // Code 7 is sent with ApplyFriendStatusResponse as the callback, which differs from the
        // callback used by the follow and release calls.
        UserSession.CNDOLHCDKOD(targetUserId, profileName, 7, new Action<FriendListData>(ApplyFriendStatusResponse));
    }
    private static void GoToLoginBonusAlt()
    {
        UnitySceneManager.LoadMenu(SceneId.LoginBonus, null, false);
    }
    private IEnumerator LoadPageRoutine(Dictionary<string, object> args)
    {
        Hashtable requestParams = new Hashtable();
        requestParams["userID"] = UserSession.UserId;
        uint value = 0u;
        if (args.ContainsKey("targetUserID"))
        {
            pageMode = PageMode.Friend;
            value = (uint)args["targetUserID"];
            targetUserId = value;
            CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
        }
        else
        {
            pageMode = PageMode.User;
            value = UserSession.UserId;
            CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TextKeys.PMEEEJHBPOK, string.Empty));
        }
        requestParams["friendUserID"] = value;
        Api.Request("friend/userMypage", requestParams, delegate (object responseData) {
            StartCoroutine(CreateRequestRoutine(responseData));
        }, new Func<IEnumerator>(CreateCloseRoutine), true);
        yield break;
    }
    private void RequestCharaStatus(FlowType flowType, string value)
    {
        ApiRequestState state = new ApiRequestState();
        state.IAHKJNHIAOE = flowType;
        state.AHMEGPJLBHK = this;
        Hashtable requestParams = new Hashtable();
        requestParams["id"] = UserSession.UserId;
        requestParams["status_lvl2"] = value;
        requestParams["text/"] = ((int)state.IAHKJNHIAOE);
        // Passes true as the last argument, unlike SendUserEditRequest; the response goes to
        // state.NJGONCDAEFM, and CreateErrorRoutine handles failure.
        Api.SendLoadingRequest("charaID", requestParams, new Action<object>(state.NJGONCDAEFM), new Func<IEnumerator>(CreateErrorRoutine), true);
    }
    private static void GoToBootScene()
    {
        UnitySceneManager.LoadMenu(SceneId.Boot, null, true);
    }
    /// <summary>
    /// All three name-length popups have the same body and fill the localized message with the
    /// minimum and maximum, in that order.
    /// </summary>
    private void ShowNameLengthPopupAlt(int minLength, int maxLength)
    {
        PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.CMKBDBHDLPD, string.Empty), string.Format(TextLocalizer.GetText(TextKeys.MNIBBIDOAPO, string.Empty), minLength, maxLength), null, true);
    }

    private void ShowNameLengthPopupRetry(int minLength, int maxLength)
    {
        PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.CMKBDBHDLPD, string.Empty), string.Format(TextLocalizer.GetText(TextKeys.MNIBBIDOAPO, string.Empty), minLength, maxLength), null, true);
    }

    [DebuggerHidden]
    private IEnumerator LoadDataRoutine(Dictionary<string, object> args)
    {
        Hashtable requestParams = new Hashtable();
        requestParams["userID"] = UserSession.UserId;
        uint value = 0u;
        if (args.ContainsKey("targetUserID"))
        {
            pageMode = PageMode.Friend;
            value = (uint)args["targetUserID"];
            targetUserId = value;
            CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
        }
        else
        {
            pageMode = PageMode.User;
            value = UserSession.UserId;
            CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TextKeys.PMEEEJHBPOK, string.Empty));
        }
        requestParams["friendUserID"] = value;
        Api.Request("friend/userMypage", requestParams, delegate (object responseData) {
            StartCoroutine(CreateRequestRoutine(responseData));
        }, new Func<IEnumerator>(CreateCloseRoutine), true);
        yield break;
    }
    private IEnumerator EmptyRoutineThree()
    {
        return new DelayRoutineState();
    }
    private IEnumerator LoadDataRoutineAlt(Dictionary<string, object> args)
    {
        Hashtable requestParams = new Hashtable();
        requestParams["userID"] = UserSession.UserId;
        uint value = 0u;
        if (args.ContainsKey("targetUserID"))
        {
            pageMode = PageMode.Friend;
            value = (uint)args["targetUserID"];
            targetUserId = value;
            CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
        }
        else
        {
            pageMode = PageMode.User;
            value = UserSession.UserId;
            CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TextKeys.PMEEEJHBPOK, string.Empty));
        }
        requestParams["friendUserID"] = value;
        Api.Request("friend/userMypage", requestParams, delegate (object responseData) {
            StartCoroutine(CreateRequestRoutine(responseData));
        }, new Func<IEnumerator>(CreateCloseRoutine), true);
        yield break;
    }
    [DebuggerHidden]
    private IEnumerator WaitRoutine()
    {
        // Returns an IdleRoutineState as the iterator without running any of its steps.
        return new IdleRoutineState();
    }
    private void RequestFollowRelease()
    {
        // Sends code 1 with the same callback as RequestFollow, so both requests refresh the
        // profile through ApplyProfileAndStatusResponse.
        UserSession.CNDOLHCDKOD(targetUserId, profileName, 1, new Action<FriendListData>(ApplyProfileAndStatusResponse));
    }
}
