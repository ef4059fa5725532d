/*
 * Sends requests to the game server and holds the static request state (result code, server time,
 * retry count, offline flag) that the rest of the program reads. Public static wrappers each fix a
 * combination of loading display, cache flags and retry count, then pass it to one of two instance
 * senders. Each sender fills a RequestContext, adds session values to the parameter table and
 * hands everything to Server.Request with handlers bound to that context. The coroutine helpers
 * only build state objects from their arguments and return them as IEnumerator for Unity to drive.
 * Two response appliers read a response through DataReader and copy sections chosen by key checks
 * into UserSession.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.SceneManagement;

using Elnotec;

public partial class Api : SingletonMonoBehaviour<Api>
{

    //
    // 言語の文字列
    //

    // ネットワーク通信に失敗した時のエラー文
    private static string ConnectFailedText
    {
        // The getter calls TextLocalizer.GetText on every read instead of caching the string, so
        // each access returns whatever the localizer gives at that moment.
        get { return TextLocalizer.GetText( HelpTextKind.Menu , "error_connect_failed" , "通信に失敗しました\nタイトルに戻ります。" ); }
    }
    private static string GetMiniItemThumbText()
    {
        return TextLocalizer.GetText( HelpTextKind.Menu , "item/mini/item_thum_mini_" , "nextScene" );
    }
    // 警告
    private static string AlertTitle
    {
        // ShowAlertPopup uses this as its popup title; ShowErrorPopup takes its title from
        // GetDownloadPathText instead.
        get { return TextLocalizer.GetText( HelpTextKind.Menu , "common_alert" , "注意" ); }
    }
    private static string GetItemListText()
    {
        return TextLocalizer.GetText( HelpTextKind.TutorialText , "itemList" , "sort_no" );
    }
	/// <summary>
	/// Each of these getters passes a text kind, a key and a third string to TextLocalizer.GetText
	/// and returns the result unchanged.
	/// </summary>
	private static string GetUnionNameText() {
		return TextLocalizer.GetText( HelpTextKind.TutorialText , "mst_union_id" , "name" );
	}
	private static string GetOpenMenuText() {
		return TextLocalizer.GetText( HelpTextKind.TutorialText , "open_menu" , "up_limit" );
	}
	private static string GetMaxLevelText() {
		return TextLocalizer.GetText( HelpTextKind.TutorialText , "maxLevel" , "｛" );
	}
	private static string GetUserIdText() {
		return TextLocalizer.GetText( HelpTextKind.TutorialText , "userID" , "mstUnionID" );
	}
	private static string GetRewardTitleText() {
		return TextLocalizer.GetText( HelpTextKind.Menu , "lotsID error" , "result_reward_title_reward" );
	}


    /// <summary>
    /// システムパラメーターのバージョンです。
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static uint ServerVersion;
    /// <summary>
    /// The public reader of the version field; only the private SetServerVersion writes it, so code
    /// outside this class cannot change it.
    /// </summary>
    public static uint GetServerVersion()
    {
        return ServerVersion;
    }
    private static void SetServerVersion( uint value )
    {
        ServerVersion = value;
    }

    /// <summary>
    /// ResultCode and GetResultCode read the same backing field, and its setter is private, so only
    /// this class can store a result code.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static uint resultCode;
    public static uint ResultCode
    {
        get { return resultCode; }
        private set { resultCode = value; }
    }
    public static uint GetResultCode()
    {
        return resultCode;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static uint retryCount;
    /// <summary>
    /// SetRetryCount and UpdateRetryCount both overwrite the static field the same way. This field
    /// is separate from the per-request RetryCount in RequestContext, and inside the two senders a
    /// parameter named retryCount hides it.
    /// </summary>
    private static void SetRetryCount( uint value )
    {
        retryCount = value;
    }
    private static void UpdateRetryCount( uint value )
    {
        retryCount = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static object lastResponse;
    /// <summary>
    /// Read-only from outside; only this class can replace the stored object.
    /// </summary>
    public static object LastResponse
    {
        get { return lastResponse; }
        private set { lastResponse = value; }
    }

    /// <summary>
    /// サーバーからのレスポンスに格納された日時です。
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static DateTime requestTime;
    /// <summary>
    /// GetServerTime and GetCachedServerTime return the same field, and SetServerTime and
    /// SetCachedServerTime both write to it, so the live time and the cached time can never differ.
    /// </summary>
    public static DateTime GetServerTime()
    {
        return requestTime;
    }
    public static DateTime GetCachedServerTime()
    {
        return requestTime;
    }
    private static void SetServerTime( DateTime value )
    {
        requestTime = value;
    }
    private static void SetCachedServerTime( DateTime value )
    {
        requestTime = value;
    }

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private static bool isOfflineMode;
	/// <summary>
	/// The property, SetOfflineMode and ApplyOfflineMode all write to the same flag, so whichever
	/// one runs last sets the mode.
	/// </summary>
	public static bool IsOfflineMode{set{isOfflineMode=value;}get{return isOfflineMode;}}
	public static void SetOfflineMode( bool value ){ isOfflineMode = value; }
	public static void ApplyOfflineMode( bool value ){ isOfflineMode = value; }

    private static string BaseUrl
    {
        get
        {

            // Chooses the server host from the build environment in the session. Any enum value
            // not listed falls to the default string, and that string then becomes the start of
            // every path SendApiRequest builds.
            switch( UserSession.LCIBFNECHIO )
			{
			case BuildEnvironment.Develop: return "https://dev-game.example";
			case BuildEnvironment.Staging: return "https://stg-game.example";
			case BuildEnvironment.Release: return "https://game.example";
			case BuildEnvironment.InReview: return "https://review-game.example";
			case BuildEnvironment.StressTest: return "https://load-game.example";
			case BuildEnvironment.Dev_Stg: return "https://dev2-game.example";
			case BuildEnvironment.Dev_Stg2: return "https://devstable-game.example";
			case BuildEnvironment.Check_Script: return "https://devscript-game.example";
			case BuildEnvironment.Check_Kassen: return "https://devfixed-game.example";
			default: return "てんがのサーバーURLいれる";
			}
        }
    }

    private static string GetEnvironmentPrefix()
    {
        // Returns a per-environment string that SendCardRequest places directly in front of "card"
        // and the request path, with no separator added.
        switch( UserSession.LCIBFNECHIO )
        {
        case BuildEnvironment.Develop: return "年";
        case BuildEnvironment.Staging: return "paid_only";
        case BuildEnvironment.Release: return "billing_error_title";
        case BuildEnvironment.InReview: return "yellow";
        case BuildEnvironment.StressTest: return "_Color";
        case BuildEnvironment.Dev_Stg: return "item_oneday_used";
        case BuildEnvironment.Dev_Stg2: return "status";
        case BuildEnvironment.Check_Script: return "mainStory";
        case BuildEnvironment.Check_Kassen: return "mstGachaDisplayID";
        default: return "\n    ";
        }
    }

    /// <summary>
    /// This field is shared by both senders and is assigned only when it is still null. Whichever
    /// sender runs first sets it for the rest of the run: OnVersionReceived if a card request comes
    /// first, or an empty lambda if an API request does. Both do nothing with the version.
    /// </summary>
    private static Action<uint> serverCallback;
    private static void OnVersionReceived( uint version )
    {
    }

    /// <summary>
    /// This callback is created once, on first use, as LoadTitleScene and then reused, so closing
    /// either kind of popup returns the player to the title scene.
    /// </summary>
    private static Action popupCloseCallback;
    private void ShowErrorPopup( string message )
    {
        var titleText = GetDownloadPathText();
        var title = titleText;
        var known = message;
        if( popupCloseCallback == null ) { popupCloseCallback = LoadTitleScene; }
        // The popup is brought to the front of the hierarchy right after it is created. This call
        // passes false as its last argument, while ShowAlertPopup passes true.
        PopupCommonConfirmMessage popup = PopupManager.ShowPopupCommonConfirmMessage( title , known , popupCloseCallback , false );
        PopupManager.SetFrontHierarchy( popup );
    }
    private void ShowAlertPopup( string message )
    {
        var titleText = AlertTitle;
        var title = titleText;
        var known = message;
        if( popupCloseCallback == null ) { popupCloseCallback = LoadTitleScene; }
        PopupCommonConfirmMessage popup = PopupManager.ShowPopupCommonConfirmMessage( title , known , popupCloseCallback , true );
        PopupManager.SetFrontHierarchy( popup );
    }
    /// <summary>
    /// リクエストを送信します。
    /// </summary>
    /// <param name="path">リクエスト先のパス。</param>
    /// <param name="parameters">送信パラメーター。key-valueでstringをいれる。</param>
    /// <param name="onSuccess">リクエストが成功した時のコールバック。</param>
    /// <param name="onFailure">リクエストが失敗した時のコールバック。</param>
    /// <param name="showLoading">通信中の表示を出すかどうか。</param>
    public static void SendPriorityRequest( string path , Hashtable parameters , Action<object> onSuccess , Func<IEnumerator> onFailure , bool showLoading )
    {
        // SendPriorityRequest and SendLoadingRequest behave the same. Each uses the card sender
        // with the caller's loading flag, ignoreCache and allowCache set to true, and a retry
        // count of 5.
        SingletonMonoBehaviour<Api>.Instance.SendCardRequest( path , parameters , onSuccess , onFailure , showLoading , true , true , 5 );
    }
    public static void SendLoadingRequest( string path , Hashtable parameters , Action<object> onSuccess , Func<IEnumerator> onFailure , bool showLoading )
    {
        SingletonMonoBehaviour<Api>.Instance.SendCardRequest( path , parameters , onSuccess , onFailure , showLoading , true , true , 5 );
    }
    public static void SendApiRequestHighPriority( string path , Hashtable parameters , Action<object> onSuccess , Func<IEnumerator> onFailure , bool allowCache = true )
    {
        // Uses the API sender, always shows the loading display, sets ignoreCache to true, takes
        // allowCache from the caller and allows a retry count of 6.
        SingletonMonoBehaviour<Api>.Instance.SendApiRequest( path , parameters , onSuccess , onFailure , true , true , allowCache , 6 );
    }
    public static void SendLowPriorityRequest( string path , Hashtable parameters , Action<object> onSuccess , Func<IEnumerator> onFailure )
    {
        // Uses the card sender with no loading display, both cache flags set to true and a retry
        // count of 6.
        SingletonMonoBehaviour<Api>.Instance.SendCardRequest( path , parameters , onSuccess , onFailure , false , true , true , 6 );
    }
    public static void SendSilentRequest( string path , Hashtable parameters , Action<object> onSuccess , Func<IEnumerator> onFailure , bool allowCache = true )
    {
        // Uses the card sender with the loading display on, ignoreCache set to false, allowCache
        // from the caller and a retry count of 2.
        SingletonMonoBehaviour<Api>.Instance.SendCardRequest( path , parameters , onSuccess , onFailure , true , false , allowCache , 2 );
    }
    public static void RefundInquiryRequest( string path , Hashtable parameters , Action<object> onSuccess , Func<IEnumerator> onFailure , bool allowCache = true )
    {
        // Uses the API sender with the loading display on, ignoreCache set to false and a retry
        // count of 3.
        SingletonMonoBehaviour<Api>.Instance.SendApiRequest( path , parameters , onSuccess , onFailure , true , false , allowCache , 3 );
    }
    public static void SendDefaultRequest( string path , Hashtable parameters , Action<object> onSuccess , Func<IEnumerator> onFailure ){
        // Uses the card sender with every flag set to true and a retry count of 0.
        SingletonMonoBehaviour<Api>.Instance.SendCardRequest( path , parameters , onSuccess , onFailure , true , true , true , 0 );
    }
    /// <summary>
    /// GetBaseUrl and GetURL return the same environment-selected host.
    /// </summary>
    public static string GetBaseUrl()
    {
        return BaseUrl;
    }
    public static string GetURL()
    {
        return BaseUrl;
    }
    private void SendCardRequest( string requestPath , Hashtable parameters , Action<object> onSuccess , Func<IEnumerator> continuation , bool showLoading , bool ignoreCache , bool allowCache , int retryCount = 3 )
    {
        // The context carries every argument plus the owning instance, so the response handler and
        // coroutine factory passed to Server.Request can reach them after this method returns.
        RequestContext context = new RequestContext();
        context.ShowLoading = showLoading;
        context.IgnoreCache = ignoreCache;
        context.RetryCount = retryCount;
        context.Continuation = continuation;
        context.RequestPath = requestPath;
        context.Parameters = parameters;
        context.OnSuccess = onSuccess;
        context.AllowCache = allowCache;
        context.Owner = this;

        // Built from the environment prefix, then "card", then the request path, with nothing
        // between them; for example, a prefix P and a path "/list" give "Pcard/list".
        string path = GetEnvironmentPrefix() + "card" + context.RequestPath;

        // The loading display is started only when the caller asked for it; nothing in this method
        // stops it.
        if( context.ShowLoading == true ) { ScreenManager.BFDGJDJAPJD(); }

        // A null table is replaced with a new one. A non-null table is the caller's own object, so
        // every key added below ends up in the caller's Hashtable.
        if( context.Parameters == null ) { context.Parameters = new Hashtable(); }

        if( ! context.Parameters.ContainsKey( "[{0}]{1}" ) ) { context.Parameters[ "raid_item_type" ] = UserSession.UserId; }

        // This value is added only while the tutorial is still running.
        if( TutorialManager.IsNotEnded ) { context.Parameters[ "shop_stone_breakdown_popup_title" ] = UserSession.IKHHDOEGDKI; }
        // Values from the session option data are added only when they are non-empty, so an empty
        // value never replaces a parameter.
        GameOptionData accessToken = UserSession.DFHKOPMBMEE();
        if( ! string.IsNullOrEmpty( accessToken.NLFDOJOAPNM() ) )       { context.Parameters[ "userID" ]          = accessToken.NLFDOJOAPNM(); }
        if( ! string.IsNullOrEmpty( accessToken.CPIJOMHFHGM ) )       { context.Parameters[ "actorsTeamType" ]          = accessToken.IPEMAMEKEEA(); }
		// Written every time, replacing any value the caller put under this key.
		context.Parameters[ "MenuPrefabs/TutorialManager" ] = UserSession.CAFJNOANABB;

        if( serverCallback == null ) { serverCallback = OnVersionReceived; }

        // リクエスト送信
        Server.Request( path , context.Parameters , serverCallback , new Action<WWW>( context.HandleThirdResponse ) , new Func<string,IEnumerator>( context.CreateRequestCoroutine ) , true , 1u , true , "common_yameru" );
    }

    private void SendApiRequest( string requestPath , Hashtable parameters , Action<object> onSuccess , Func<IEnumerator> continuation , bool showLoading , bool ignoreCache , bool allowCache , int retryCount = 3 )
    {
        // Fills the context the same way as SendCardRequest. The differences are the path, how
        // loading is started and which context handlers are passed.
        RequestContext context = new RequestContext();
        context.ShowLoading = showLoading;
        context.IgnoreCache = ignoreCache;
        context.RetryCount = retryCount;
        context.Continuation = continuation;
        context.RequestPath = requestPath;
        context.Parameters = parameters;
        context.OnSuccess = onSuccess;
        context.AllowCache = allowCache;
        context.Owner = this;

        // The path is the base URL plus a slash plus the request path; for example, "user/login"
        // gives BaseUrl + "/user/login". A request path that already begins with "/" gives two
        // slashes.
        string path = BaseUrl + "/" + context.RequestPath;

        // Adds to the loading display only when asked; nothing in this method removes that
        // addition.
        if( context.ShowLoading ) { ScreenManager.LoadingAddCount(); }

        if( context.Parameters == null ) { context.Parameters = new Hashtable(); }

        // A userID supplied by the caller is kept; the session's id is used only when the key is
        // missing.
        if( ! context.Parameters.ContainsKey( "userID" ) ) { context.Parameters[ "userID" ] = UserSession.UserId; }

        if( TutorialManager.IsNotEnded ) { context.Parameters[ "masterVersion" ] = UserSession.IKHHDOEGDKI; }
        GameOptionData accessToken = UserSession.DFHKOPMBMEE();
        // Each token is sent only if the session holds a non-empty value for it.
        if( ! string.IsNullOrEmpty( accessToken.FOPDBKHJDDP ) )       { context.Parameters[ "appAccessToken" ]  = accessToken.FOPDBKHJDDP; }
        if( ! string.IsNullOrEmpty( accessToken.CPIJOMHFHGM ) )       { context.Parameters[ "appIdToken" ]      = accessToken.CPIJOMHFHGM; }
        // Always written, replacing any value the caller put under "ulh".
        context.Parameters[ "ulh" ] = UserSession.CAFJNOANABB;

        if( serverCallback == null ) { serverCallback = ( uint version ) => { }; }

        // リクエスト送信
        Server.Request( path , context.Parameters , serverCallback , new Action<WWW>( context.HandleLoginResponse2 ) , new Func<string,IEnumerator>( context.StartLoadingRoutineSecondary ) , true , 1u , true , "api" );
    }

    private static void IgnoreVersion( uint version )
    {
    }

    public static YieldInstruction LoadTexture( string url , Action<Texture2D> onLoaded , bool useCache = true )
    {
        // Runs the routine on the singleton instance and returns Unity's Coroutine, so callers can
        // yield on it until the texture callback has been run.
        return SingletonMonoBehaviour<Api>.Instance.StartCoroutine( CreateTextureLoadRoutine( url , onLoaded , useCache ) );
    }

    private static IEnumerator LoadTextureCoroutine( string url , Action<Texture2D> onLoaded , bool useCache )
    {
        // The three texture routine builders are identical: each stores the cache flag, URL and
        // callback on a TextureDownloadState, which is itself the enumerator. No download starts
        // until something iterates it.
        TextureDownloadState state = new TextureDownloadState();
        state.PMNCHDPJIKN = useCache;
        state.JGNBGPBBLJF = url;
        state.BPJBJMGCPII = onLoaded;
        return state;
    }

    private static IEnumerator LoadTextureSequence( string url , Action<Texture2D> onLoaded , bool useCache )
    {
        TextureDownloadState state = new TextureDownloadState();
        state.PMNCHDPJIKN = useCache;
        state.JGNBGPBBLJF = url;
        state.BPJBJMGCPII = onLoaded;
        return state;
    }

    private static IEnumerator LoadTextureRoutine( string url , Action<Texture2D> onLoaded , bool useCache )
    {
        TextureDownloadState state = new TextureDownloadState();
        state.PMNCHDPJIKN = useCache;
        state.JGNBGPBBLJF = url;
        state.BPJBJMGCPII = onLoaded;
        return state;
    }

    private IEnumerator WaitForResponseData( ulong mode , string key , DataReader reader )
    {
        // Only the reader is handed to the ReceiveRoutine.
        ReceiveRoutine routine = new ReceiveRoutine();
        routine.Reader = reader;
        return routine;
    }

    private static void ApplyServerEventResponse( object response )
    {
        // Each block below is independent. A key check decides whether a value or list is read and
        // passed to UserSession, so a single response can update any subset of the session.
        DataReader ga = new DataReader(response);
        if( ga == null ){return;}
            // 次のレスポンスを格納する /////////////////////////////////////////////////////
            if( ga.IsEmptyOrHasKey( "specialSkillInfo" ) )
            {
			ServerValue deck = new ServerValue(ga.GetValue<object>( "selected_card_id" ));
			UserSession.NNCKMACKODO(deck);
            }

            if( ga.HasDataKey( "event_type" ) )
            {
            // The List constructor copies the reader's elements, so UserSession gets a list of its
            // own instead of the reader's sequence.
            var data = new List<CardData4>( ga.GetObjectList<CardData4>( "PopupFriendSearchResult" , null ) );
                UserSession.FFLAPIAKIBB( data );
            }
            if( ga.IsNullOrHasKey( "reward_type_value" ) )
            {
                var data = new List<UserItem>( ga.GetObjectList<UserItem>( "unitedit_not_save_text" , null ) );
                UserSession.KMBEINJBKDJ( data );
            }
            if( ga.IsKeyMissingOrTrue( "chara_name/chara_name_0101" ) )
            {
            var data = new List<DeckData>( ga.GetObjectList<DeckData>( "gachaDisplayId" , null ) );
                UserSession.CLIECHNNEFM = data;
            }
            if( ga.IsEmptyOrHasKey( "ca_name_{0:D2}{1:D5}" ) )
            {
                UserSession.DHOCAIJGKEE( ga.GetValue<int>( "id" ) );
            }
            if( ga.IsKeyMissingOrTrue( "battle_retire_message" ) )
            {
                // ApplyGameSyncResponse writes through this same setter, so whichever applier runs
                // last decides the stored value.
                UserSession.FCPGPCHPELL( ga.GetValue<int>( "tutorial/progress" ) );
            }
    }

    private System.Collections.IEnumerator WaitForCompletion()
    {
        // Returns a fresh state object on every call, so no progress is shared between callers.
        EmptyCoroutineState state = new EmptyCoroutineState();
        return state;
    }

    private IEnumerator RunRetryTimer( ulong mode , object requestPayload , System.Action onComplete ,  Func<IEnumerator> continuationFactory )
    {
        // RunRetryTimer and RunRetryCoroutine build the same ApiRoutine. Its Owner is set so the
        // routine can call back into this instance when it runs the continuation factory or the
        // completion action.
        ApiRoutine routine = new ApiRoutine();
        routine.RequestPayload = requestPayload;
        routine.Mode = mode;
        routine.ContinuationFactory = continuationFactory;
        routine.OnComplete = onComplete;
        routine.Owner = this;
        return routine;
    }

    private IEnumerator RunRetryCoroutine( ulong mode , object requestPayload , System.Action onComplete ,  Func<IEnumerator> continuationFactory )
    {
        ApiRoutine routine = new ApiRoutine();
        routine.RequestPayload = requestPayload;
        routine.Mode = mode;
        routine.ContinuationFactory = continuationFactory;
        routine.OnComplete = onComplete;
        routine.Owner = this;
        return routine;
    }

    private IEnumerator WaitForStringRequest( string userId )
    {
        // WaitForStringRequest and WaitForStringResponse build the same state, holding the user id
        // and this instance.
        StringCoroutineState state = new StringCoroutineState();
        state.userId = userId;
        state.owner = this;
        return state;
    }

    private IEnumerator WaitForStringResponse( string userId )
    {
        StringCoroutineState state = new StringCoroutineState();
        state.userId = userId;
        state.owner = this;
        return state;
    }

    private IEnumerator ProcessObjectResponse( object source )
    {
        // All three object-response builders wrap the source and this instance in a new
        // ObjectCoroutineState each time they are called.
        ObjectCoroutineState state = new ObjectCoroutineState();
        state.Source = source;
        state.Owner = this;
        return state;
    }

    private IEnumerator ProcessObjectResponseAsync( object source )
    {
        ObjectCoroutineState state = new ObjectCoroutineState();
        state.Source = source;
        state.Owner = this;
        return state;
    }

    private IEnumerator ProcessObjectReply( object source )
    {
        ObjectCoroutineState state = new ObjectCoroutineState();
        state.Source = source;
        state.Owner = this;
        return state;
    }

    private IEnumerator ShowDialogCoroutine( string confirmLabel , string cancelLabel , Action<int> onConfirm = null , string title = "OK" , string message = "" )
    {
        // By default the dialog has the title "OK", an empty message and no confirm callback.
        // Unlike the other states in this class, DialogState gets no owner.
        DialogState state = new DialogState();
        state.Title = title;
        state.Message = message;
        state.ConfirmLabel = confirmLabel;
        state.CancelLabel = cancelLabel;
        state.OnConfirm = onConfirm;
        return state;
    }

    private IEnumerator ShowDialogSequence( string confirmLabel , string cancelLabel , Action<int> onConfirm = null , string title = "OK" , string message = "" )
    {
        DialogState state = new DialogState();
        state.Title = title;
        state.Message = message;
        state.ConfirmLabel = confirmLabel;
        state.CancelLabel = cancelLabel;
        state.OnConfirm = onConfirm;
        return state;
    }

    private static void ApplyGameSyncResponse( object response )
    {
        // Follows the same pattern as ApplyServerEventResponse. Here some lists are assigned
        // directly to UserSession properties, replacing the previous list, and others go through
        // setter methods.
        DataReader ga = new DataReader(response);
        if( ga == null ){return;}
        if( ga.IsNullOrHasKey( " path=" ) )
        {
            ServerValue deck = new ServerValue(ga.GetValue<object>( "retryFlag" ));
            UserSession.BLMFLOLNKEH( deck );
        }
        if( ga.IsKeyMissingOrTrue( "presentValue" ) )
        {
            var data = new List<CardData4>( ga.GetObjectList<CardData4>( "stone" , null ) );
            UserSession.MFMKHNGIGBL = data;
        }
            // 次のレスポンスを格納する /////////////////////////////////////////////////////
            if( ga.HasDataKeyOrFalse( "file_version" ) )
            {
            var data = new List<UserItem>( ga.GetObjectList<UserItem>( "PopupAreaDetail" , null ) );
                UserSession.GLMOHNBMHMO( data );
            }
            // 次のレスポンスを格納する /////////////////////////////////////////////////////
            if( ga.IsKeyMissingOrTrue( "user_follower" ) )
            {
                var data = new List<DeckData>( ga.GetObjectList<DeckData>( "#,0" , null ) );
                UserSession.ILJCOJJIHHI( data );
            }
            if( ga.IsKeyMissingOrTrue( "https://dev-cdn-elnotec2.galnetor-games.jp" ) )
            {
                UserSession.HMBALLEKEGD( ga.GetValue<int>( "targetUserID" ) );
            }
            if( ga.IsKeyMissingOrTrue( "albumFlg" ) )
            {
                UserSession.FCPGPCHPELL( ga.GetValue<int>( "areaID" ) );
            }
    }

    private IEnumerator WaitForFlag( bool showLoading , string flagName )
    {
        // All three flag builders store only the loading flag and this instance in a new
        // FlagCoroutineState.
        FlagCoroutineState state = new FlagCoroutineState();
        state.ShowLoading = showLoading;
        state.Owner = this;
        return state;
    }

    private IEnumerator WaitForFlagAsync( bool showLoading , string flagName )
    {
        FlagCoroutineState state = new FlagCoroutineState();
        state.ShowLoading = showLoading;
        state.Owner = this;
        return state;
    }

    private IEnumerator WaitForFlagSequence( bool showLoading , string flagName )
    {
        FlagCoroutineState state = new FlagCoroutineState();
        state.ShowLoading = showLoading;
        state.Owner = this;
        return state;
    }

    private void InitializePersistent()
    {
        // Unity does not call a method with this name on its own, so the base setup and the
        // persistence across scenes happen only when something calls it.
        base.Awake();

        //
        // このゲームオブジェクトは破棄しない。
        // シーンの切り替えやゲーム継続中に、ゲーム情報を引き継がせたいため。
        //
        DontDestroyOnLoad( this.gameObject );
    }

    static Api()
    {
        // Because Api has an explicit static constructor, the first access to any static member,
        // such as GetServerTime, runs this code. If no instance is registered yet, it creates a
        // GameObject named "Api" with this component attached.
        if (!SingletonMonoBehaviour<Api>.IsInitialized)
        {
            GameObject thiz = new GameObject("Api");
            thiz.AddComponent<Api>();
        }
    }
}
