/*
 * Runs a profile screen that shows either the local user's editable profile or another player's
 * profile, with pageMode deciding which. Each edit to the name or nickname input is filtered
 * through UserSession. The change button is then enabled or grayed by comparing the trimmed text
 * with the stored value and a BuildConfig length range. Submit handlers repeat the check and send
 * a Hashtable form through Api, whose success callback starts a coroutine object built by a
 * Create*Routine factory. Follow actions call UserSession.CNDOLHCDKOD with an integer mode and
 * report back to ApplyFriendStatusResponse, while navigation fades out through delegates cached in
 * static fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class ProfilePageMenu : BaseMenu {

	[SerializeField] private GameObject m_FriendProfileObj = null;
    [SerializeField] private GameObject m_UserProfileObj = null;
	/// <summary>
	/// Holds the name and nickname inputs, labels and change buttons. The value-check and submit
	/// handlers dereference it without a null check, so it must be assigned in the Inspector.
	/// </summary>
	[SerializeField] private UserProfilePageUI m_UserProfileUI = null;
	[SerializeField] private FriendProfilePageUI m_FriendProfileUI = null;
	[SerializeField] private UnityEngine.UI.Text m_TotalPowerLbl = null;
	/// <summary>
	/// Supplies the change-button sprites, named from ButtonSpriteFormat, and the friend-type icon
	/// sprites.
	/// </summary>
	[SerializeField] private UnityUIAtlas m_CommonUIAtlas = null;
    [SerializeField] private BattleCardThum m_CardThumnail = null;
    [SerializeField] private Transform m_UnitsCardListRoot = null;
    [SerializeField] UnityEngine.UI.Image m_CardStandTexture = null;

    /// <summary>
    /// The dark label colour goes on an enabled, white button and the white label colour on a
    /// disabled, gray one, so the text contrasts with the button background.
    /// </summary>
    private static readonly Color32 ActiveTextColor = new Color32( 80, 80, 80, 255 );
    private static readonly Color32 InactiveTextColor = new Color32( 255, 255, 255, 255 );

    /// <summary>
    /// The two positions differ only in y, -70 when hidden and 0 when shown, so moving between them
    /// slides a panel vertically by 70 units.
    /// </summary>
    private static readonly Vector3 HiddenPanelPosition	= new Vector3( -408, -70, 0 );
    private static readonly Vector3 ShownPanelPosition	= new Vector3( -408, 0, 0 );

    /// <summary>
    /// These identify the profile being viewed. Every follow request passes them to
    /// UserSession.CNDOLHCDKOD, and profileName is also formatted into the confirmation popups.
    /// targetUserId is 0 until something sets it.
    /// </summary>
    private uint targetUserId = 0;
	private string profileName;

	private const string ButtonOffRedSprite	= "com_btn_m_off_red";
	private const string ButtonOffGreenSprite			= "com_btn_m_off_green";

	/// <summary>
	/// The {0} is replaced by WhiteTint or GrayTint, so an enabled button gets
	/// "com_btn_s_simple_white" and a disabled one "com_btn_s_simple_gray".
	/// </summary>
	private const string ButtonSpriteFormat		= "com_btn_s_simple_{0}";

	private const string WhiteTint	= "white";
	private const string GrayTint		= "gray";

    /// <summary>
    /// OnFollowAndRelease reads this to pick a request: Follow sends mode 1, FollowRelease sends
    /// mode 2, and any other value sends nothing.
    /// </summary>
    private FollowState followState = FollowState.Follow;

    /// <summary>
    /// OnBack and OnBackToFriendOrMain read this: Friend returns toward the friend list or boot
    /// scene, and any other mode returns to the main menu.
    /// </summary>
    private PageMode pageMode = PageMode.Friend;

    private Sprite[] cardSprites = null;

    /// <summary>
    /// Holds asset ids that are handed to SpriteLoader.ReleaseAsset. When it is null, both release
    /// loops do nothing.
    /// </summary>
    private List<ulong> pendingCardIds = null;

    /// <summary>
    /// These static delegates are created on first use and then shared by every instance, so
    /// repeated presses reuse one delegate instead of allocating a new one.
    /// </summary>
    private static System.Action cachedResetScreenAction;
    private static System.Action backToFriendListAction;
    private static System.Action backToMainMenuAction;
    private static System.Action cachedMainMenuAction;
    // Delegate caches of the close and back handlers below, one per callback target.
    private static System.Action cachedLoginBonusAltAction, cachedMainMenuNowAction, friendListMenuAction;

    /// <summary>
    /// Packs the response, the flow type and this menu into a FlagHolder, which is returned as the
    /// IEnumerator that StartCoroutine drives. The three FlagHolder factories build identical
    /// state.
    /// </summary>
    private System.Collections.IEnumerator CreateUserRoutine( object response, FlowType flowType ) {
        FlagHolder routine = new FlagHolder();
        routine.SourceData = response;
        routine.EditField = flowType;
        routine.OwnerMenu = this;
        return routine;
    }

    private System.Collections.IEnumerator CreateFriendRoutine( object response, FlowType flowType ) {
        FlagHolder routine = new FlagHolder();
        routine.SourceData = response;
        routine.EditField = flowType;
        routine.OwnerMenu = this;
        return routine;
    }

    private System.Collections.IEnumerator CreateUserStateRoutine( object response, FlowType flowType ) {
        FlagHolder routine = new FlagHolder();
        routine.SourceData = response;
        routine.EditField = flowType;
        routine.OwnerMenu = this;
        return routine;
    }

    /// <summary>
    /// Builds a CardListRoutineState holding the unit ids, the group id and this menu. The retry
    /// and refresh factories below build the same state.
    /// </summary>
    private System.Collections.IEnumerator CreateCardListRoutine( List<uint> unitIds, uint groupId ) {
        CardListRoutineState routine = new CardListRoutineState();
        routine.UnitIds = unitIds;
        routine.GroupId = groupId;
        routine.Menu = this;
        return routine;
    }

    private System.Collections.IEnumerator CreateCardListRetryRoutine( List<uint> unitIds, uint groupId ) {
        CardListRoutineState routine = new CardListRoutineState();
        routine.UnitIds = unitIds;
        routine.GroupId = groupId;
        routine.Menu = this;
        return routine;
    }

    private System.Collections.IEnumerator CreateCardListRefreshRoutine( List<uint> unitIds, uint groupId ) {
        CardListRoutineState routine = new CardListRoutineState();
        routine.UnitIds = unitIds;
        routine.GroupId = groupId;
        routine.Menu = this;
        return routine;
    }

    /// <summary>
    /// Builds the release state from the unit ids alone, since releasing cards takes no group id.
    /// </summary>
    private System.Collections.IEnumerator CreateCardDeleteRoutine( List<uint> unitIds ) {
        CardReleaseRoutineState routine = new CardReleaseRoutineState();
        routine.UnitIds = unitIds;
        routine.Menu = this;
        return routine;
    }

    /// <summary>
    /// Both factories build an ApiResultState holding the argument dictionary and this menu as its
    /// owner.
    /// </summary>
    private System.Collections.IEnumerator CreateResponseRoutine( Dictionary<string, object> args ) {
        ApiResultState routine = new ApiResultState();
        routine.args = args;
        routine.owner = this;
        return routine;
    }

    private System.Collections.IEnumerator CreateApiResultRoutine( Dictionary<string, object> args ) {
        ApiResultState routine = new ApiResultState();
        routine.args = args;
        routine.owner = this;
        return routine;
    }

    /// <summary>
    /// The four parameterless factories return an IdleRoutineState. CreateErrorRoutine and
    /// CreateWaitRoutine return a DelayRoutineState instead, and the request methods pass these as
    /// failure callbacks.
    /// </summary>
    private System.Collections.IEnumerator CreateEmptyRoutine() {
        return new IdleRoutineState();
    }

    private System.Collections.IEnumerator CreateIdleRoutine() {
        return new IdleRoutineState();
    }

    private System.Collections.IEnumerator CreateDelayRoutine() {
        return new IdleRoutineState();
    }

    private System.Collections.IEnumerator CreateNoopRoutine() {
        return new IdleRoutineState();
    }

    private System.Collections.IEnumerator CreateErrorRoutine() {
        return new DelayRoutineState();
    }

    private System.Collections.IEnumerator CreateWaitRoutine() {
        return new DelayRoutineState();
    }

    private System.Collections.IEnumerator CreateCloseRoutine() {
        return new CloseRoutineState();
    }

	/// <summary>
	/// A null data leaves the UI unchanged. The three Apply*Response methods differ only in which
	/// FriendListData accessor feeds the follow buttons and the type icon.
	/// </summary>
	private void ApplyFriendProfileResponse( FriendListData data ) {
		if( data != null ){
			UpdateFollowButtons(data.GetFriendTypeValue());
			ApplyFriendTypeIcon(data.ReadFriendType());
		}
	}

	/// <summary>
	/// Every CNDOLHCDKOD call in this class uses this as its callback, refreshing the follow
	/// buttons and the type image from data.FriendType.
	/// </summary>
	private void ApplyFriendStatusResponse( FriendListData data ) {
		if( data != null ){
			UpdateFollowButtons(data.FriendType);
			UpdateFriendTypeImage(data.FriendType);
		}
	}

	private void ApplyProfileAndStatusResponse( FriendListData data ) {
		if( data != null ){
			UpdateFollowButtons(data.ReadFriendTypeC());
			UpdateFriendTypeImage(data.ReadFriendTypeB());
		}
	}

    /// <summary>
    /// Both methods make the same LoadMenu call. Keeping them separate lets OnBack and
    /// OnCloseProfile cache distinct delegates.
    /// </summary>
    private static void LoadMainMenuScene() {
        UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
    }

    private static void LoadMainMenuSceneNow() {
        UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
    }

    /// <summary>
    /// Each of these releases a ScreenManager state by passing or assigning false. OnBack sets the
    /// same FNOHEOJKIOF flag to true.
    /// </summary>
    private static void ClearScreenBlock() {
        ScreenManager.NNCPIHMHKJI(false);
    }

    private static void ClearScreenLock() {
        ScreenManager.AGAOHOGBGHB(false);
    }

    private static void ClearScreenFlag() {
        ScreenManager.FNOHEOJKIOF = false;
    }

    /// <summary>
    /// Shows the Profile page in CommonUI and then applies LayoutA through ApplyLayout. The next
    /// method differs only in using SetButtonLayout.
    /// </summary>
    private void ShowHomeLayoutA() {
        CommonUI.Show(CommonUI.PageKind.Profile);
        CommonUI.PlaceholderUpdate();
        CommonUI.ShowHome();
        CommonUI.ApplyLayout(CommonUI.LayoutKind.LayoutA);
    }

    private void ShowHomeLayoutWithButtons() {
        CommonUI.Show(CommonUI.PageKind.Profile);
        CommonUI.PlaceholderUpdate();
        CommonUI.ShowHome();
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
    }

    /// <summary>
    /// Hides the footer, which the OnExit handlers restore with CommonUI.ShowFooter when the menu
    /// exits.
    /// </summary>
    private void ShowSkinShipLayout() {
        CommonUI.Show(CommonUI.PageKind.SkinShip);
        CommonUI.HideFooter();
        CommonUI.ShowHome();
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
    }

    private void ShowSkinShipLayoutWithGuard() {
        CommonUI.Show(CommonUI.PageKind.SkinShip);
        CommonUI.PlaceholderUpdate();
        CommonUI.ShowHome();
        CommonUI.ApplyLayout(CommonUI.LayoutKind.LayoutB);
    }

	/// <summary>
	/// Sends the user id, the name and the flow type as an int through Api.SendLoadingRequest. On
	/// success it starts CreateFriendRoutine with the same flowType, so the routine knows which
	/// field was edited; CreateWaitRoutine handles failure. OnUserNameSubmit calls this with
	/// FlowType.USERNAME.
	/// </summary>
	private void RequestCharaSpriteList( FlowType flowType ,string name) {
		System.Collections.Hashtable form = new System.Collections.Hashtable();
		form["overFlg"]		= UserSession.UserId;
		form["chara_spr"]	= name;
		form["yyyy/MM/dd"]	 = (int)flowType;
        Api.SendLoadingRequest("mstCharaIdList",form,
                        new System.Action<object>((response) => StartCoroutine(CreateFriendRoutine(response,flowType))),
                        new System.Func<System.Collections.IEnumerator>(CreateWaitRoutine), true);
	}

	/// <summary>
	/// Uses the same form shape, but the response goes to CreateUserStateRoutine and failure to
	/// EmptyRoutineThree, with false as the final argument.
	/// </summary>
	private void RequestDailyMissionStatus( FlowType flowType,string name ) {
		System.Collections.Hashtable form = new System.Collections.Hashtable();
		form["start_flag"]	= UserSession.UserId;
		form["x"]			= name;
		form["cardStatus"]		= (int)flowType;

		Api.SendLoadingRequest("DailyMissionMenu", form,
			new System.Action <object>((response) => StartCoroutine(CreateUserStateRoutine(response,flowType))),
			new System.Func<System.Collections.IEnumerator>(EmptyRoutineThree), false);
	}

	// タイトルの更新
	private void RequestStoryTitle( FlowType flowType,string name ) {
		// Uses the same form shape but sends through Api.SendRequestWithOption, with
		// CreateErrorRoutine handling failure.
		System.Collections.Hashtable form = new System.Collections.Hashtable();
		form["loginBonusName"]		= UserSession.UserId;
		form["result_mission_title_achive"]			= name;
		form["{0:#,0}"]		= (int)flowType;

        Api.SendRequestWithOption("story_title",form,
                        new System.Action<object>((response) => StartCoroutine(CreateFriendRoutine(response,flowType))),
                        new System.Func<System.Collections.IEnumerator>(CreateErrorRoutine), false);
	}

	/// <summary>
	/// Posts userID, name and mode to "user/nameChange". The response runs CreateUserRoutine with
	/// the same flowType. The nickname button calls this with USERNICKNAME and the popup name
	/// submit with USERNAME.
	/// </summary>
	private void RequestUserNameChange( FlowType flowType,string name ) {
		System.Collections.Hashtable form = new System.Collections.Hashtable();
		form["userID"]		= UserSession.UserId;
		form["name"]		= name;
		form["mode"]		= (int)flowType;

        Api.Request("user/nameChange",form,
                        new System.Action<object>((response) => StartCoroutine(CreateUserRoutine(response,flowType))),
                        new System.Func<System.Collections.IEnumerator>(CreateErrorRoutine), true);
	}

	// ユーザー名のチェックイベント
	public void OnUserNameValueCheck(){
        // Starts false, so failing any check leaves the button grayed and unclickable.
        bool isChangeBtnActive = false;

        // The filtered text is written back to the input before any check, so the field always
        // shows what survived UserSession.MHGJFJHBHPD.
        string filteredString = UserSession.MHGJFJHBHPD(m_UserProfileUI.m_UserNameInput.text, " ");
        m_UserProfileUI.m_UserNameInput.text = filteredString;

        // Trimming applies only to the checks, and the field keeps its untrimmed text. For
        // example, with bounds of 2 and 10, input " ab " trims to length 2 and enables the button
        // if it differs from UserSession.PEAHOKJANEH. A single character or an unchanged name
        // keeps the button off.
        filteredString = filteredString.Trim();
        if ((string.Compare(filteredString, UserSession.PEAHOKJANEH) != 0) && (filteredString.Length >= BuildConfig.InitialPage) && (filteredString.Length <= BuildConfig.MaxListCount)) {
            isChangeBtnActive = true;
        }

		ImageHelper.SetAtlasSprite( m_UserProfileUI.m_UserNameChangeBtnImg
						   , m_CommonUIAtlas.GetSprite( string.Format( ButtonSpriteFormat, isChangeBtnActive ? WhiteTint : GrayTint ) )
						   , false );

		m_UserProfileUI.m_UserNameChangeBtnlbl.color		= isChangeBtnActive ? ActiveTextColor : InactiveTextColor;
        // Disabling the Button component rather than its GameObject keeps the button visible but
        // makes it ignore clicks.
        m_UserProfileUI.m_UserNameChangeBtn.enabled = isChangeBtnActive;

    }

	// ユーザーニックネームのチェックイベント
	public void OnUserNickNameValueCheck(){
        // Applies the same rule as the name check, but against UserSession.GCDIACBAGCN with the
        // StartStep to MaxPartyCount range, both ends inclusive.
        bool isChangeBtnActive = false;

        string filteredString = UserSession.MHGJFJHBHPD(m_UserProfileUI.m_UserNickNameInput.text, " ");
        m_UserProfileUI.m_UserNickNameInput.text = filteredString;

        filteredString = filteredString.Trim();
        if ((string.Compare(filteredString, UserSession.GCDIACBAGCN) != 0) && (filteredString.Length >= BuildConfig.StartStep) && (filteredString.Trim().Length <= BuildConfig.MaxPartyCount)) {
            isChangeBtnActive = true;
        }

		ImageHelper.SetAtlasSprite( m_UserProfileUI.m_UserNickNameChangeBtnImg
								 , m_CommonUIAtlas.GetSprite( string.Format( ButtonSpriteFormat, isChangeBtnActive ? WhiteTint : GrayTint ) )
								 , false );

		m_UserProfileUI.m_UserNickNameChangeBtnlbl.color = isChangeBtnActive ? ActiveTextColor : InactiveTextColor;
        m_UserProfileUI.m_UserNickNameChangeBtn.enabled = isChangeBtnActive; 

    }

	/// <summary>
	/// Uses the same enable rule as OnUserNickNameValueCheck. It differs in the filter call, the
	/// atlas lookup used for the sprite, and true as the last SetAtlasSprite argument.
	/// </summary>
	public void OnNickNameNextCheck(){
        bool isChangeBtnActive = false;

        string filteredString = UserSession.IGLLMJAMPGF(m_UserProfileUI.m_UserNickNameInput.text, "multi_next");
        m_UserProfileUI.m_UserNickNameInput.text = filteredString;

        filteredString = filteredString.Trim();
        if ((string.Compare(filteredString, UserSession.GCDIACBAGCN) != 0) && (filteredString.Length >= BuildConfig.StartStep) && (filteredString.Trim().Length <= BuildConfig.MaxPartyCount)) {
            isChangeBtnActive = true;
        }

		ImageHelper.SetAtlasSprite( m_UserProfileUI.m_UserNickNameChangeBtnImg
								 , m_CommonUIAtlas.MPBNFINJABL( string.Format( "deviceCode", isChangeBtnActive ? "areaID" : "cardStatus" ) )
								 , true );

		m_UserProfileUI.m_UserNickNameChangeBtnlbl.color = isChangeBtnActive ? ActiveTextColor : InactiveTextColor;
        m_UserProfileUI.m_UserNickNameChangeBtn.enabled = isChangeBtnActive;
    }

	/// <summary>
	/// Uses the nickname enable rule again, with its own filter argument and atlas lookup.
	/// </summary>
	public void ApplyNickNameFrameStyle(){
        bool isChangeBtnActive = false;

        string filteredString = UserSession.MHGJFJHBHPD(m_UserProfileUI.m_UserNickNameInput.text, "com_chara_frame_bright");
        m_UserProfileUI.m_UserNickNameInput.text = filteredString;

        filteredString = filteredString.Trim();
        if ((string.Compare(filteredString, UserSession.GCDIACBAGCN) != 0) && (filteredString.Length >= BuildConfig.StartStep) && (filteredString.Trim().Length <= BuildConfig.MaxPartyCount)) {
            isChangeBtnActive = true;
        }

		ImageHelper.SetAtlasSprite( m_UserProfileUI.m_UserNickNameChangeBtnImg
								 , m_CommonUIAtlas.JNJLFKMKBIE( string.Format( "pos", isChangeBtnActive ? "status_lvl2" : "Base Layer.Title" ) )
								 , true );

		m_UserProfileUI.m_UserNickNameChangeBtnlbl.color = isChangeBtnActive ? ActiveTextColor : InactiveTextColor;
        m_UserProfileUI.m_UserNickNameChangeBtn.enabled = isChangeBtnActive;
    }

    /// <summary>
    /// The image is activated first. A friend type of 0 returns early, leaving the image active
    /// with whatever sprite it already had. Any other value takes its sprite name from
    /// TextKeys2.GetDisplayFollowLabel.
    /// </summary>
    private void UpdateFriendTypeIcon(int friendType) {
        m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(true);
        if (friendType == 0) {
            m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(true);
            return;
        }
        string spriteName = TextKeys2.GetDisplayFollowLabel(friendType);
        ImageHelper.SetAtlasSprite(m_FriendProfileUI.m_FriendTypeImg, m_CommonUIAtlas, spriteName, true);
    }

    /// <summary>
    /// Hides the image first. A friend type of 0 reactivates it without changing the sprite, and
    /// other values assign the label sprite with false as the last argument.
    /// </summary>
    private void ApplyFriendTypeIcon(int friendType) {
        m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(false);
        if (friendType == 0) {
            m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(true);
            return;
        }
        string spriteName = TextKeys2.GetDisplayFollowLabel(friendType);
        ImageHelper.SetAtlasSprite(m_FriendProfileUI.m_FriendTypeImg, m_CommonUIAtlas, spriteName, false);
    }

    /// <summary>
    /// Both paths leave the image inactive from here. Only a non-zero type assigns a sprite.
    /// </summary>
    private void ApplyFriendTypeIconFromCode(int friendType) {
        m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(false);
        if (friendType == 0) {
            m_FriendProfileUI.m_FriendTypeImg.gameObject.SetActive(false);
            return;
        }
        string spriteName = TextKeys2.GetDisplayFollowLabel(friendType);
        ImageHelper.SetAtlasSprite(m_FriendProfileUI.m_FriendTypeImg, m_CommonUIAtlas, spriteName, false);
    }

    // 全てのスプライトをリリース
    private void ReleasePendingCards() {
        // Releases every id, index 0 included.
        if (pendingCardIds != null) {
            for (int i = 0; i < pendingCardIds.Count; i++) {
                SpriteLoader.ReleaseAsset(pendingCardIds[i]);
            }
        }
    }

    // 全てのスプライトをリリース（0番は除く）
    private void ReleaseCardsExceptFirst() {
        // Starting at index 1 keeps the first card's asset loaded. For example, ids [a, b, c]
        // release only b and c.
        if (pendingCardIds != null) {
            for (int i = 1; i < pendingCardIds.Count; i++) {
                SpriteLoader.ReleaseAsset(pendingCardIds[i]);
            }
        }
    }

    /// <summary>
    /// Delegates to the full release, so a reset frees the first card too.
    /// </summary>
    private void OnCardListReset() {
        ReleasePendingCards();
    }

    /// <summary>
    /// Both refresh handlers only call RemoveQueuedIds.
    /// </summary>
    private void RefreshFriendProfile() {
        RemoveQueuedIds();
    }

    private void RefreshFriendStatus() {
        RemoveQueuedIds();
    }

    /// <summary>
    /// Mode 0 here and mode 3 in OnUnfollowConfirmed use the same target and callback as the follow
    /// button.
    /// </summary>
    private void RequestFriendProfile() {
        UserSession.CNDOLHCDKOD(targetUserId, profileName, 0, new System.Action<FriendListData>(ApplyFriendStatusResponse));
    }

    private void OnUnfollowConfirmed() {
        UserSession.CNDOLHCDKOD(targetUserId, profileName, 3, new System.Action<FriendListData>(ApplyFriendStatusResponse));
    }

    /// <summary>
    /// Plays sound 2 before the request, so the click is heard even when followState matches
    /// neither case.
    /// </summary>
    public void OnFollowAndRelease() {

        SoundManager.PlaySE( 2u, false );

        switch ( followState ) {
            case FollowState.Follow:
            UserSession.CNDOLHCDKOD( targetUserId ,profileName, 1, new System.Action<FriendListData>( ApplyFriendStatusResponse ) );
            break;

            case FollowState.FollowRelease:
            UserSession.CNDOLHCDKOD(targetUserId, profileName, 2, new System.Action<FriendListData>( ApplyFriendStatusResponse ) );
            break;

            default:
            break;
        }
    }

    /// <summary>
    /// The message concatenates TextKeys.PPPBDAAEKJP with the localized text and then formats
    /// profileName into it. Confirming runs OnUnfollowConfirmed, which sends mode 3.
    /// </summary>
    public void OnFollowerRelease() {

        SoundManager.PlaySE(2u, false);

        PopupManager.ShowPopupCommonCustomeMessage(
            TextLocalizer.GetText(TextKeys.JHHLDCAHFHL, string.Empty),
            string.Format(TextKeys.PPPBDAAEKJP + TextLocalizer.GetText(TextKeys.LHIPONNBAKH, string.Empty), profileName),
            null,
            2,
            null,
            new System.Action(OnUnfollowConfirmed),
            1);

    }

    /// <summary>
    /// Shows the same title and message, but confirming calls RequestBlockUser.
    /// </summary>
    public void OnUnfriendConfirm() {

        SoundManager.PlaySE(7u, true);

        PopupManager.ShowPopupCommonCustomeMessage(
            TextLocalizer.GetText(TextKeys.JHHLDCAHFHL, string.Empty),
            string.Format(TextKeys.PPPBDAAEKJP + TextLocalizer.GetText(TextKeys.LHIPONNBAKH, string.Empty), profileName),
            null,
            7,
            null,
            new System.Action(RequestBlockUser),
            0);
    }

    /// <summary>
    /// Uses the confirm popup with RequestFollowRelease. OnUnfollowDialogOpen differs only in the
    /// sound played and the final argument, 1 instead of 0.
    /// </summary>
    public void OnFriendDeletePrompt() {

        SoundManager.PlaySE(7u, true);

        PopupManager.ShowPopupCommonConfirm(
            TextLocalizer.GetText(TextKeys.JHHLDCAHFHL, string.Empty),
            string.Format(TextKeys.PPPBDAAEKJP + TextLocalizer.GetText(TextKeys.LHIPONNBAKH, string.Empty), profileName),
            null,
            5,
            null,
            new System.Action(RequestFollowRelease),
            0);
    }

    public void OnUnfollowDialogOpen() {

        SoundManager.PlaySE(6u, false);

        PopupManager.ShowPopupCommonConfirm(
            TextLocalizer.GetText(TextKeys.JHHLDCAHFHL, string.Empty),
            string.Format(TextKeys.PPPBDAAEKJP + TextLocalizer.GetText(TextKeys.LHIPONNBAKH, string.Empty), profileName),
            null,
            5,
            null,
            new System.Action(RequestFollowRelease),
            1);
    }

	/// <summary>
	/// Checks the raw, untrimmed text, so spaces count toward the length here, unlike in the live
	/// check. For example, with bounds of 2 and 10, a 12-character entry shows the warning instead
	/// of sending. An unchanged nickname shows the same warning.
	/// </summary>
	public void OnUserNickNameChangeBtn(){

        SoundManager.PlaySE(2u, false);

        string nickName = m_UserProfileUI.m_UserNickNameInput.text;
		
		if ((string.Compare(nickName, UserSession.GCDIACBAGCN) != 0)) {

			if (nickName.Length >= BuildConfig.StartStep && nickName.Length <= BuildConfig.MaxPartyCount) {

				RequestUserNameChange(FlowType.USERNICKNAME, nickName );

			} else {
				ShowNickNameLengthWarning(BuildConfig.StartStep, BuildConfig.MaxPartyCount);
			}

		} else {
			ShowNickNameLengthWarning(BuildConfig.StartStep, BuildConfig.MaxPartyCount);
		}
    }


	/// <summary>
	/// This warning and ShowNickNameLengthAlert below differ only in the final boolean passed to
	/// the popup.
	/// </summary>
	private void ShowNickNameLengthWarning(int min, int max) {
		PopupManager.ShowPopupCommonConfirmMessage(
			TextLocalizer.GetText(TextKeys.CMKBDBHDLPD, string.Empty),
			string.Format(TextLocalizer.GetText(TextKeys.MNIBBIDOAPO, string.Empty), min, max),
			null, true);
	}

	private void ShowNickNameLengthAlert(int min, int max) {
		PopupManager.ShowPopupCommonConfirmMessage(
			TextLocalizer.GetText(TextKeys.CMKBDBHDLPD, string.Empty),
			string.Format(TextLocalizer.GetText(TextKeys.MNIBBIDOAPO, string.Empty), min, max),
			null, false);
	}

	/// <summary>
	/// Compares the untrimmed text with UserSession.PEAHOKJANEH, sends a valid name through
	/// RequestCharaSpriteList, and uses different popups for a bad length and an unchanged name.
	/// </summary>
	public void OnUserNameSubmit(){

        SoundManager.PlaySE(1u, true);

        string userName = m_UserProfileUI.m_UserNameInput.text;

        if (string.Compare(userName, UserSession.PEAHOKJANEH) != 0) {

            if (userName.Length >= BuildConfig.InitialPage && userName.Length <= BuildConfig.MaxListCount) {

                RequestCharaSpriteList(FlowType.USERNAME, userName);

            } else {
                ShowNameLengthPopupAlt(BuildConfig.InitialPage, BuildConfig.MaxListCount);
            }

		} else {
			ShowNameLengthPopupRetry(BuildConfig.InitialPage, BuildConfig.MaxListCount);
		}
	}

	/// <summary>
	/// Compares against the value returned by UserSession.AMAADDKNLNI() and sends through
	/// RequestUserNameChange instead.
	/// </summary>
	public void OnUserNameSubmitFromPopup(){

        SoundManager.PlaySE(4u, false);

        string userName = m_UserProfileUI.m_UserNameInput.text;

        if (string.Compare(userName, UserSession.AMAADDKNLNI()) != 0) {

            if (userName.Length >= BuildConfig.InitialPage && userName.Length <= BuildConfig.MaxListCount) {

                RequestUserNameChange(FlowType.USERNAME, userName);

            } else {
                ShowUserNameLengthError(BuildConfig.InitialPage, BuildConfig.MaxListCount);
            }

		} else {
			ShowNameLengthPopupRetry(BuildConfig.InitialPage, BuildConfig.MaxListCount);
		}
	}

	private void ShowUserNameLengthError(int min, int max) {
		PopupManager.ShowPopupCommonConfirmMessage(
			TextLocalizer.GetText(TextKeys.CMKBDBHDLPD, string.Empty),
			string.Format(TextLocalizer.GetText(TextKeys.MNIBBIDOAPO, string.Empty), min, max),
			null, false);
	}

    /// <summary>
    /// After sound 5 and AAGADFMMIJK(false), a delegate to GoToLoginBonusAlt is cached on first use
    /// and handed to FadeOut, which invokes it.
    /// </summary>
    public void OnCloseWithFade() {

        SoundManager.PlaySE(5u, true);

        ScreenManager.AAGADFMMIJK(false);
        if (cachedLoginBonusAltAction == null) {
            cachedLoginBonusAltAction = new System.Action(GoToLoginBonusAlt);
        }
        ScreenManager.FadeOut(cachedLoginBonusAltAction);
    }

    /// <summary>
    /// Follows the same pattern as OnCloseWithFade, but calls EACMHFJMLGK(true) and passes the
    /// main-menu delegate to OEBOPNNKIHG.
    /// </summary>
    public void OnCloseProfile() {

        SoundManager.PlaySE(8u, true);
        
        ScreenManager.EACMHFJMLGK(true);
        if (cachedMainMenuNowAction == null) {
            cachedMainMenuNowAction = new System.Action(LoadMainMenuSceneNow);
        }
        ScreenManager.OEBOPNNKIHG(cachedMainMenuNowAction);
    }

    public void OnProfileRefresh() {
    }

    public void OnDailyMissionDone() {
    }

    public void OnNameChangeCancel() {
    }

	public void onStoneShop(){
	}

    /// <summary>
    /// The base handler runs first. FNOHEOJKIOF is then set to true before the fade. Friend mode
    /// fades to FriendListMenu through a cached lambda, and every other mode fades to the main
    /// menu.
    /// </summary>
    protected override void OnBack() {
        base.OnBack();
        ScreenManager.FNOHEOJKIOF = true;
        if (pageMode == PageMode.Friend) {
            if (friendListMenuAction == null) {
                friendListMenuAction = new System.Action(() => UnitySceneManager.LoadMenu(SceneId.FriendListMenu, null, true));
            }
            ScreenManager.FadeOut(friendListMenuAction);
        } else {
            if (backToMainMenuAction == null) {
                backToMainMenuAction = new System.Action(LoadMainMenuScene);
            }
            ScreenManager.FadeOut(backToMainMenuAction);
        }
    }

    /// <summary>
    /// This shares its main-menu static field with OnBack, which stores the same target there.
    /// </summary>
    protected void OnBackToFriendOrMain() {
        // In Friend mode the delegate stored in backToFriendListAction calls GoToBootScene, and
        // OEBOPNNKIHG receives it in place of FadeOut.
        base.OnBack();
        ScreenManager.EACMHFJMLGK(true);
        if (pageMode == PageMode.Friend) {
            if (backToFriendListAction == null) {
                backToFriendListAction = new System.Action(GoToBootScene);
            }
            ScreenManager.OEBOPNNKIHG(backToFriendListAction);
        } else {
            if (backToMainMenuAction == null) {
                backToMainMenuAction = new System.Action(LoadMainMenuScene);
            }
            ScreenManager.OEBOPNNKIHG(backToMainMenuAction);
        }
    }

    /// <summary>
    /// Releases every pending card asset when the menu object is destroyed, even if no reset ran.
    /// </summary>
    private void OnDestroy() {
        ReleasePendingCards();
    }

	/// <summary>
	/// Restores the footer that ShowSkinShipLayout hides. The two public variants below do exactly
	/// the same thing.
	/// </summary>
	public override void OnExit() {
        base.OnExit();
        CommonUI.ShowFooter();
    }

    public void OnExitAndShowFooter() {
        base.OnExit();
        CommonUI.ShowFooter();
    }

    public void OnExitRestoreFooter() {
        base.OnExit();
        CommonUI.ShowFooter();
    }

}
