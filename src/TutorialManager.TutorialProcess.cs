/*
 * Runs the individual steps of the tutorial for the singleton TutorialManager. Most handlers
 * record the next TutorialProgress with SetFirstProgress and then show a description popup,
 * highlight a target button, fade the screen or load a scene. They share state through fields such
 * as currentProgress, completedSteps, battleDescShown, buttonAnimInstance and onFinished, so
 * InitSetProgress must fill the progress and step flags before IsProgress or TryRunSecondTutorial
 * read them. Handlers take loosely typed object[] args whose element positions are fixed per
 * handler, and many pass a small state object's method to a fade, popup or coroutine as the next
 * step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// チュートリアル管理クラス( グローバルからチュートリアルの管理をするためのクラス )
/// チュートリアルごとにメソッドを作成して管理
/// </summary>
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
    /// <summary>
    /// Holds one flag per BattleDescId value, and ShowBattleDescription sets a flag so that
    /// description is shown once. ResetBattleStart replaces the array with two entries and
    /// StartProgressMinus168 with four, which clears every flag and sets how many ids can be
    /// indexed.
    /// </summary>
    private bool[] battleDescShown = new bool[2];

    /// <summary>
    /// defaultBp and bpAmount both start at 20 and build the BP readout in RefreshCommonUiStones
    /// and RefreshCommonUiStats; with these values the labels read "20/20" and "20h=20".
    /// </summary>
    private int        defaultBp = 20;       //戦力ポイント
    private int        bpAmount = 20;        //戦力ポイント

    /// <summary>
    /// Write-only: assigning stores the value in currentStepId and does nothing else.
    /// </summary>
    public uint StepId
    {
        set { currentStepId = value; }
    }

    /// <summary>
    /// Write-only: the bool goes straight to ScreenManager.HAIENNNALCI and is not stored here, so
    /// it can't be read back.
    /// </summary>
    private bool OverlayActive
    {
        set { ScreenManager.HAIENNNALCI( value ); }
    }

    private void ResetTutorialOverlay()
    {
        // RemoveOverlayCanvas returns early when creditObject is null or not a GameObject, so this
        // reset can run before that object exists.
        RemoveOverlayCanvas( creditObject );
        SetFirstProgress( TutorialProgress.StoryChapterUnlockAft, null, true );
        CommonUI.SetKeyNumLabel( 0 );
    }

    public static void SeccondTutorialBackKeyLock( ProgressStepInfo step )
    {
        // Passes the negation, so the back key is locked while IsSeccondProgress(step) is false
        // and unlocked once it is true.
        InputManager.BackKeyEventLock( !IsSeccondProgress( step ) );
    }

    private void LoadStoryEventMenu()
    {
        // Progress is recorded before the scene load is requested.
        SetFirstProgress( TutorialProgress.BattleStageSelectDesc, null, true );

        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters[ "mst_event_story_id" ] = SceneId.MainMenu;
        UnitySceneManager.LoadScene( AppState.Length, parameters, false );
    }

    private void FadeOutToNextScene2()
    {
        ScreenManager.FadeOut( ReturnToMainMenu );
    }

    private void ResetBattleProgress()
    {
        SetFirstProgress( TutorialProgress.End, null, false );
        ClearProgressState();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void InitSetProgress( int progress, bool[] steps, bool missionEnded )
    {
        // steps is an array and is stored by reference, not copied, so later writes by the caller
        // to the same array show up in completedSteps.
        currentProgress = progress;                      //プログレス初期化
        completedSteps = steps;                          //チュートリアルボタン判断用
        isMissionEnded = missionEnded;

        //ボタンbool作成
        if (completedSteps == null)
        {
            // A null array becomes eleven false flags, so TryRunSecondTutorial can index step ids
            // 0 to 10; a larger id throws IndexOutOfRangeException.
            completedSteps = new bool[11];
        }
    }

    public static void CreateIfRequired( int progress, bool[] steps, bool missionEnded )
    {
        // Starts true, so a null steps array counts as all completed; any false entry clears it.
        bool allCompleted = true;
        if ( steps != null )
        {
            for ( int i = 0; i < steps.Length; i++ )
            {
                if ( !steps[ i ] )
                {
                    allCompleted = false;
                }
            }
        }

        // The object is created unless progress equals -183 and every flag is true. Example: -183
        // with {true, true} skips creation; -183 with {true, false}, or any other progress, loads
        // the resource.
        if ( progress != -183 || !allCompleted )
        {
            Instantiate( Resources.Load( "battle_raid_title" ) );
            // Instantiate runs first, so the loaded object already exists when
            // LoadExtendedChapterState is called through Instance.
            Instance.LoadExtendedChapterState( progress, steps, missionEnded );
        }
    }

    /// <summary>
    /// チュートリアルのプログレス判定
    /// </summary>
    public static bool IsProgress( TutorialProgress progress )
    {
        //チュートリアル自体が発生していない
        if ( !IsInitialized ) return false;

        // Compares the stored int with the enum's underlying value, so a currentProgress outside
        // the enum makes this false for every argument.
        return Instance.currentProgress == ( int )progress;
    }

    /// <summary>
    /// チュートリアルを起動するメソッド
    /// </summary>
    public void TutorialProcess()
    {
        // The cast selects the object[] overload and passes a null array, not an array holding one
        // null element.
        TutorialProcess( (object[])null );
    }

    private static void RunTutorialProcess2() { TutorialProcessRun(); }

    public void HideScreenOverlay()
    {
        OverlayActive = false;
    }

    public void FadeOutToFirstScene()
    {
        ShowTouchGuard();
        ScreenManager.FadeOut( LoadStageBattleSelect );
    }

    private void HighlightStartButton( object[] args )
    {
        // args[0] is the button being guided to: it gets a small effect, the acknowledgement is
        // recorded, and then a coroutine binds ShowStartPopup to it.
        HighlightTarget( args[ 0 ], null, PopupSize.Small );
        MarkTutorialAcknowledged();
        this.StartCoroutine( CreateButtonBindingIterator( args[ 0 ], ShowStartPopup ) );
    }

    private void LoadTitleScene()
    {
        SetFirstProgress( TutorialProgress.BattleStageSelectDesc, null, false );
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters[ "chara_favorite_food" ] = SceneId.AppraisalButton;
        UnitySceneManager.LoadScene( AppState.Title, parameters, false );
    }

    private void StartTutorialRoutine()
    {
        this.StartCoroutine( CreateTutorialRoutine() );
    }

    private IEnumerator CreateTutorialRoutine()
    {
        // Returns a hand-written enumerator object; Owner links it back to this manager before
        // StartCoroutine drives it.
        ProgressStepIterator2 routine = new ProgressStepIterator2();
        routine.Owner = this;
        return routine;
    }

    private void HandleDateDownload( params object[] args )
    {
        // && reads args[0] only when ArrayUtility.JKBEBHHCBAD(args) is false. Example: {"True"}
        // opens the download popup and {false} starts EndingRoutine. A string bool.Parse can't
        // read throws FormatException, and a null element throws NullReferenceException.
        bool showDownload = !ArrayUtility.JKBEBHHCBAD( args ) && bool.Parse( args[ 0 ].ToString() );

        if( showDownload )
        {
            PopupManager.PopupDLStart( FadeToMainMenu );
        }
        else
        {
            this.StartCoroutine(EndingRoutine());
        }
    }

    private void OnDownloadCheckSecond( object[] args )
    {
        // Same check as HandleDateDownload but reads args[1], so args needs at least two elements or
        // IndexOutOfRangeException is thrown.
        bool showDownload = !ArrayUtility.JKBEBHHCBAD( args ) && bool.Parse( args[ 1 ].ToString() );

        if( showDownload )
        {
            PopupManager.PopupDLStart( FadeToMainMenu );
        }
        else
        {
            this.StartCoroutine( EndingRoutine() );
        }
    }

    private void HandleDateDownload2( object[] args )
    {
        SetFirstProgress( TutorialProgress.DLEnd2, null, true );
        // 3 and SceneId.MainMenu are passed to RunConditionalStep together with the caller's args,
        // after progress becomes DLEnd2.
        RunConditionalStep( 3, SceneId.MainMenu, null, args );
    }

    private void FadeOutToUnitEdit()
    {
        // SceneParams is filled before FadeOut receives context.LoadLength, so the loader has both
        // keys when it runs after the fade.
        ConditionalSceneLoader context = new ConditionalSceneLoader();
        RefreshCommonUiStats();
        RemoveOverlayCanvas( creditObject );
        SetFirstProgress( TutorialProgress.SkinshipCardSelect, null, false );
        context.SceneParams = new Dictionary<string, object>();
        context.SceneParams[ "com_btn_m_off_red" ] = SceneId.UnitEditSelect;
        context.SceneParams[ "billing_receipt_error_message" ] = CardSelectBase.CardSelectMode.UnitEdit;
        ScreenManager.FadeOut( context.LoadLength );
    }

    private void ApplyPausedProgress()
    {
        SetFirstProgress( TutorialProgress.Story_0_1_End, null, true );
    }

    private void HandleBattleTypeSelectDesc( object[] args )
    {
        // actions carries args and this manager so its methods can run later as callbacks; args
        // needs at least one element, which is bound to PlaySeAndShowStep403001.
        ProgressActions actions = new ProgressActions();
        actions.ItemArgs = args;
        actions.Manager = this;
        this.StartCoroutine( CreateButtonBindingIterator( actions.ItemArgs[ 0 ], actions.PlaySeAndShowStep403001 ) );
        ShowStepPopup( actions.ApplyTarget0Big );
    }

    private IEnumerator CreateBuildStepRoutine( object target )
    {
        BuildStepState routine = new BuildStepState();
        routine.stepArgument = target;
        routine.owner = this;
        return routine;
    }

    private void OnItemTransferAfter( object[] args )
    {
        SkinshipTransferState state = new SkinshipTransferState();
        state.Arguments = args;
        state.Owner = this;
        // args[0] is read through int.Parse on its string form, so a non-numeric value throws
        // FormatException.
        int itemCount = int.Parse( state.Arguments[ 0 ].ToString() );

        ShowTouchGuard();

        // Example: if args[0] parses to a value equal to or above UserSession.HGOMHKEEMNC, the
        // transfer-end branch runs; a smaller value shows the message instead.
        if ( itemCount >= UserSession.HGOMHKEEMNC )
        {
            // This branch reads args[1] and args[2], so callers need three elements; the other
            // branch reads only args[0].
            RemoveOverlayCanvas( state.Arguments[ 1 ] );
            SetFirstProgress( TutorialProgress.SkinshipItemTransferEnd, null, true );
            HighlightTarget( state.Arguments[ 2 ], null, PopupSize.Middle );
        }
        else
        {
            SetFirstProgress( TutorialProgress.SkinshipItemTransferBef_1, null, true );

            // The two localized texts become the message, and state.InvokeThenStartBigPlaySe2 runs
            // from it using the args and manager stored on state.
            PopupManager.ShowMessage( TextLocalizer.GetText( TextKeys.CMGPFDIHACL, string.Empty )
                , TextLocalizer.GetText( TextKeys.CDHGAPOCOKO, string.Empty )
                , state.InvokeThenStartBigPlaySe2, null );
        }
    }

    private void AttachButtonEffect( GameObject target, Transform parent, PopupSize size ) //ボタンが押された演出
    {
        // buttonAnimInstance holds at most one effect: the earlier one is destroyed before a new
        // one is made, so repeated highlights don't stack.
        if ( null != buttonAnimInstance )
        {
            Destroy( buttonAnimInstance );
        }

        // Parenting with worldPositionStays true keeps the world placement, so the next two lines
        // reset scale and local position to put the effect right on the target.
        buttonAnimInstance = Instantiate( m_ButtonAnimParticle, target.transform, true);
        buttonAnimInstance.transform.localScale    = Vector3.one;
        buttonAnimInstance.transform.localPosition = Vector3.zero;

        EffectGroup effect = buttonAnimInstance.AddComponent<EffectGroup>();

        // Small and Middle scale particles by different factors, Big uses SetSize instead, and any
        // other size leaves the effect at its prefab scale.
        switch ( size )
        {
            case PopupSize.Small:
                effect.ScaleParticles6( 1735f );
                break;
            case PopupSize.Middle:
                effect.ScaleParticles6( 609f );
                break;
            case PopupSize.Big:
                effect.SetSize( 1072f );
                break;
            default:
                break;
        }

        effect.RestartRoutine1( false );
    }

    private bool TryRunSecondTutorial( ProgressStepInfo stepId, Action onComplete )
    {
        ProgressRequest request = new ProgressRequest();
        request.StepId = stepId;
        request.OnComplete = onComplete;
        request.Owner = this;

        // completedSteps is indexed by the step's numeric value. The popup starts only for a step
        // whose flag is false, and the return value tells the caller whether it started.
        if ( !completedSteps[ ( int )request.StepId ] )
        {
            ShowTouchGuard();
            // The popup key is the enum name from ToString; closing the popup calls
            // request.SetSecondProgressComplete.
            ShowStepPopup( request.StepId.ToString(), request.SetSecondProgressComplete );
            return true;
        }

        return false;
    }

    private void HandleBattleTypeSelect( object[] args )
    {
        NavigationHandlers handlers = new NavigationHandlers();
        handlers.Manager = this;
        ShowTouchGuard();
        RefreshCommonUiStones();
        // Callback is set before branching because both paths use it: the fade path runs it
        // through RunCallbackTen after the fade, and the other path calls it at once.
        handlers.Callback = handlers.GoToMainMenuBattleSelect;

        if ( !ArrayUtility.JKBEBHHCBAD( args ) && bool.Parse( args[ 0 ].ToString() ) )
        {
            ScreenManager.FadeOut( handlers.RunCallbackTen );
        }
        else
        {
            handlers.Callback();
        }
    }

    private void ApplySkinshipResultToStory( SkinshipResultData resultData, CardData4 cardData )
    {
        SkinshipResultState state = new SkinshipResultState();
        // Unlike ApplySkinshipResultToBattle, this passes false to SetFirstProgress and true to
        // SetSkinShipResultData, targets SceneId.MainStorySelect, and hands the load to
        // ScreenManager.NDKNKEFJJPH instead of FadeOut.
        SetFirstProgress( TutorialProgress.SkinshipResultMapDesc, null, false );

        SkinShipCardStatusMenu.SetSkinShipResultData( true, cardData, resultData );
        state.parameters = new Dictionary<string, object>();
        state.parameters[ "result_busho_plus_lv" ] = SceneId.MainStorySelect;
        ScreenManager.NDKNKEFJJPH( state.LoadBattleSceneStackedC );
    }

    //--------------------------------------------------
    //好感度を送信する
    private void RequestSkinshipResult( Action<SkinshipResultData, CardData4> callback )
    {
        ResourceLoadHandlers handlers = new ResourceLoadHandlers();
        handlers.Callback = callback;
        handlers.Manager = this;

        Hashtable parameters = new Hashtable();
        // Every card id and skinship point is sent as 0; the response goes to
        // handlers.BindBattleTypeLabel, which holds callback and this manager.
        parameters["userCardID"] = 0;
        parameters["mstCardID"] = 0;

        parameters["skinshipPoint1"] = 0;
        parameters["skinshipPoint2"] = 0;
        parameters["skinshipPoint3"] = 0;
        parameters["skinshipPoint4"] = 0;

        Api.Request( "tutorial/skinshipProcess", parameters, handlers.BindBattleTypeLabel, () => { return null; }, true );
    }

    private void StartReviewProgress()
    {
        RefreshCommonUiStats();
        // ShowSkinshipResultDesc is passed to SetFirstProgress as its callback and is not called
        // here directly.
        SetFirstProgress( TutorialProgress.SkinshipResult, ShowSkinshipResultDesc, true );
    }

    private void ShowTutorialDefaultProgress()
    {
        SetFirstProgress( TutorialProgress.Story_0_1_Start, RunTutorialProcessAgain, true );
    }

    private void ShowCharaDownloadMenu( Action onDownloaded )
    {
        DownloadCallbacks callbacks = new DownloadCallbacks();
        callbacks.OnDownloaded = onDownloaded;
        callbacks.Owner = this;

        // The pending flag is cleared before a new menu is created.
        downloadPending = false;

        downloadMenu = Instantiate( m_DownloadMenuPrefab );

        // The menu is created, attached to the scene root and hidden before the download starts,
        // so it works without being shown.
        UnitySceneManager.AttachGameObjectToRoot( downloadMenu.gameObject );

        downloadMenu.Hide();

        // callbacks keeps onDownloaded and this manager; its two methods are the download handlers
        // for the Chara category.
        downloadMenu.DownloadWithoutRequestDefault( callbacks.SetBusyFlag2, callbacks.StartShortDownloadAndNotify3, DownloadMenu.DownloadCategory.Chara );
    }

    private void ShowDownloadStartPopup( Action onComplete )
    {
        PopupManager.PopupDLStart( onComplete );
    }

    private void ShowStoneCommonUi()
    {
        RemoveCanvasComponents( creditObject );
        SetFirstProgress( TutorialProgress.StoryChapterUnlockAft, null, true );
        // Differs from ResetTutorialOverlay only in its CommonUI call: the tap count is set to 1
        // here, while that method sets the key label to 0.
        CommonUI.SetTapCount( 1 );
    }

    private void PlaySeAndShowDownload()
    {
        SoundManager.PlaySE( 4u, false );

        RemoveCanvasComponents( creditObject );

        // RunTutorialProcessNow runs as the progress callback after the overlay has been removed
        // from creditObject.
        SetFirstProgress( TutorialProgress.BattleStageSelect, RunTutorialProcessNow, true );
    }

    private void RemoveOverlayCanvas( object target )
    {
        // Takes object so raw args elements can be passed straight in; a null or non-GameObject
        // value does nothing.
        if ( target == null )
        {
            return;
        }

        GameObject targetObject = target as GameObject;
        if ( null == targetObject )
        {
            return;
        }

        // GraphicRaycaster requires a Canvas, so it is destroyed before the Canvas. Unity's
        // Destroy takes effect at the end of the frame.
        if ( targetObject.GetComponent<GraphicRaycaster>() )
        {
            Destroy( targetObject.GetComponent<GraphicRaycaster>() );
        }

        if ( targetObject.GetComponent<Canvas>() )
        {
            Destroy( targetObject.GetComponent<Canvas>() );
        }
    }

    /// <summary>
    /// The body is the same as RemoveOverlayCanvas.
    /// </summary>
    private void RemoveCanvasComponents( object target )
    {
        if ( target == null )
        {
            return;
        }

        GameObject targetObject = target as GameObject;
        if ( null == targetObject )
        {
            return;
        }

        if ( targetObject.GetComponent<GraphicRaycaster>() )
        {
            Destroy( targetObject.GetComponent<GraphicRaycaster>() );
        }

        if ( targetObject.GetComponent<Canvas>() )
        {
            Destroy( targetObject.GetComponent<Canvas>() );
        }
    }

    public void ShowBattleDescription( BattleDescId descId )
    {
        // The index is the enum's numeric value, so an id at or above the current array length
        // throws IndexOutOfRangeException. The flag is set before the popup opens, so a repeat
        // call shows nothing.
        if ( !battleDescShown[ ( int )descId ] )
        {
            battleDescShown[ ( int )descId ] = true;
            HideScreenOverlay();
            string key = descId.ToString();
            // The enum name is the key for both the title and the numbered text lines;
            // ClearTouchGuard runs when the popup closes.
            PopupManager.ShowDescription( GetTutorialTitle( key ), ClearTouchGuard, LoadNumberedStrings( key ) );
        }
    }

    private void HandleStoryChapterSelect( object[] args )
    {
        SetFirstProgress( TutorialProgress.StoryChapterOpen, null, true );
        // args[0] must be present; the highlight effect is destroyed along with the overlay.
        RemoveOverlayCanvas( args[ 0 ] );
        Destroy( buttonAnimInstance );
    }

    private void HandleSkinshipMenuStartDesc( params object[] args )
    {
        ShowStepPopup( null );
        HighlightTarget( args[ 0 ], null, PopupSize.Middle );
        ShowTouchGuard();
        // The guide popup opens with no key, args[0] is highlighted, and the coroutine binds
        // AdvanceAfterSe to that button.
        this.StartCoroutine( CreateButtonBindingIterator( args[ 0 ], AdvanceAfterSe ) );
    }

    private void HandleBattleStageSelectOk( params object[] args )
    {
        SetFirstProgress( TutorialProgress.BattleSupportSelect, null, true );
        RemoveOverlayCanvas( args[ 0 ] );
        Destroy( buttonAnimInstance );
    }

    public void RequestEventType( int slotIndex, Action onComplete )
    {
        EventTypeState state = new EventTypeState();
        // state keeps slotIndex, onComplete and this manager for ClearSlotOnNext, the handler for
        // a successful request.
        state.slotIndex = slotIndex;
        state.onComplete = onComplete;
        state.manager = this;

        Hashtable parameters = new Hashtable();
        parameters[ "SubImage" ] = state.slotIndex + 0;
        Api.SendRequestWithLoading( "event_type", parameters, state.ClearSlotOnNext, EmptyProgressCoroutine );
    }

    public void OnTouchTouchGuard()
    {
        // The callback runs at most once per assignment; because it is cleared after it runs, a
        // callback assigned from inside onFinished is also cleared.
        if ( null != onFinished )
        {
            onFinished();
            onFinished = null;
        }
    }

    private void FadeOutToMainMenuReview()
    {
        ShowTouchGuard();
        ScreenManager.FadeOut(() =>
        {
            // Runs only after the fade finishes: progress is set, then the main menu loads with
            // MainMenu under "open_menu".
            SetFirstProgress( TutorialProgress.ReviewMenuDesc, null, true );

            Dictionary<string, object> parameters
                = new Dictionary<string, object>();

            parameters["open_menu"] = SceneId.MainMenu;
            UnitySceneManager.LoadScene( AppState.MainMenu, parameters, false );
        });
    }

    private void FadeOutToSkinship()
    {
        ScreenManager.FadeOut( RequestMainStory );
    }

    private void ShowReviewDescription()
    {
        ShowStepPopup( StartReviewMenu );
    }

    private void StartReviewMenu()
    {
        // The lambda runs as the progress callback and restarts the tutorial process.
        SetFirstProgress( TutorialProgress.ReviewMenuStart, () =>
        {
            TutorialProcessRun();
        }, true );
    }

    private void OnDownloadCheckEvent( params object[] args )
    {
        // The check is the same as in HandleDateDownload, but a true value continues to
        // ShowProgressPopup instead of FadeToMainMenu.
        bool showDownload = !ArrayUtility.JKBEBHHCBAD( args ) && bool.Parse( args[ 0 ].ToString() );

        if( showDownload )
        {
            PopupManager.PopupDLStart( ShowProgressPopup );
        }
        else
        {
            this.StartCoroutine( EndingRoutine() );
        }
    }

    private static void ShowProgressPopup()
    {
        ScreenManager.NDKNKEFJJPH( LoadEventScene );
    }

    private void ShowStepDescription( string stepKey, Action callback = null )
    {
        string key = stepKey;
        // ShowStepDescription, ShowDescriptionPopup and ShowStepPopup have the same body: one key
        // gives both the title and the text lines, and callback may be null.
        PopupManager.ShowDescription( GetTutorialTitle( key ), callback, LoadNumberedStrings( key ) );
    }

    private void ShowDescriptionPopup( string stepKey, Action callback = null )
    {
        string key = stepKey;
        PopupManager.ShowDescription( GetTutorialTitle( key ), callback, LoadNumberedStrings( key ) );
    }

    private void ShowStepPopup( string stepKey, Action callback = null )
    {
        string key = stepKey;
        PopupManager.ShowDescription( GetTutorialTitle( key ), callback, LoadNumberedStrings( key ) );
    }

    private void ShowCommonUiTutorial()
    {
        // ShowBattleCommonUi has the same body.
        SetFirstProgress( TutorialProgress.UnionSelectStart, ReturnToTutorialProcess, true );
    }

    private void ShowBattleCommonUi()
    {
        SetFirstProgress( TutorialProgress.UnionSelectStart, ReturnToTutorialProcess, true );
    }

    private void ShowTouchGuardDescription()
    {
        ShowTouchGuard();
        // Chain: closing the popup sets BattleTypeSelect, whose callback fades out and then loads
        // the empty menu.
        ShowStepPopup( () =>
        {
            SetFirstProgress( TutorialProgress.BattleTypeSelect, LoadMenuEmptyAfterFade, true );
        } );
    }

    private static void LoadMenuEmptyAfterFade()
    {
        ScreenManager.FadeOut( () =>
        {
            UnitySceneManager.LoadMenu( SceneId.MenuEmpty, null, true );
        } );
    }

    private void StartDateDownload()
    {
        SetFirstProgress( TutorialProgress.DateDL, () =>
        {
            TutorialProcessRun();
        }, true );
    }

    private void OnStoryChapterBranch( object[] args )
    {
        SetFirstProgress( TutorialProgress.StoryChapterOpen, null, false );
        // Reads args[1], so callers need two elements.
        RemoveCanvasComponents( args[ 1 ] );
        Destroy( buttonAnimInstance );
    }

    private void StartUnionSelectRoutine()
    {
        SetFirstProgress( TutorialProgress.UnionSelect, null, true );
        // StartLoadRoutine has the same body.
        this.StartCoroutine( BattleStartRoutine() );
    }

    private void StartWaitForObject( object[] args )
    {
        // An element that is not a GameObject becomes null through "as" and is passed to
        // WaitForObject as null.
        this.StartCoroutine( WaitForObject( args[ 0 ] as GameObject ) );
    }

    private IEnumerator CreateHighlightRoutine( GameObject target )
    {
        HighlightRoutineState routine = new HighlightRoutineState();
        routine.target = target;
        routine.manager = this;
        return routine;
    }

    private void ApplySkinshipResultToBattle( SkinshipResultData resultData, CardData4 cardData )
    {
        SkinshipResultState state = new SkinshipResultState();
        SetFirstProgress( TutorialProgress.SkinshipResultMapDesc, null, true );
        SkinShipCardStatusMenu.SetSkinShipResultData( false, cardData, resultData );
        state.parameters = new Dictionary<string, object>();
        state.parameters[ "list_image" ] = SceneId.MainMenu;
        ScreenManager.FadeOut( state.LoadBattleSceneReplacedA );
    }

    private void ResetBattleStart()
    {
        // Replacing the array clears every shown flag, so descriptions appear again; only
        // BattleDescId values 0 and 1 fit in two slots.
        battleDescShown = new bool[2];
        // The nested callback moves progress on to BattleRun once BattleStart has been applied.
        SetFirstProgress( TutorialProgress.BattleStart, () =>
        {
            SetFirstProgress( TutorialProgress.BattleRun, null, true );
        }, true );
    }

    private void RequestBattleGenerator()
    {
        // Progress becomes BattleRun before the request; StartAreaBattle handles the response.
        SetFirstProgress( TutorialProgress.BattleRun, null, true );

        Hashtable parameters = new Hashtable();
        parameters["areaID"] = 0;
        parameters["deckID"] = 0;
        parameters["mstCardID1"] = 0;
        parameters["mstCardID2"] = 0;
        parameters["mstCardID3"] = 0;
        parameters["mstCardID4"] = 0;
        parameters["mstCardID5"] = 0;
        parameters["helpUserID"] = 0;
        parameters["helpCardID"] = 0;
        Api.Request( "tutorial/battleGenerator", parameters, StartAreaBattle, EmptyCoroutine4 );
    }

    private void StartProgressMinus168()
    {
        // Four slots let BattleDescId values 0 to 3 be shown once each.
        battleDescShown = new bool[4];

        SetFirstProgress( TutorialProgress.BattleStart, SetTutorialCompleteProgress, true );
    }

    private void FadeOutToBattle()
    {
        ScreenManager.FadeOut( ReturnToMainMenu );
    }

    private void FadeOutToSkinshipScene()
    {
        ScreenManager.NDKNKEFJJPH( RequestMainStory );
    }

    private static void LoadDownloadScene()
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        // Add throws ArgumentException on a duplicate key, while most other loaders here use the
        // indexer, which overwrites.
        parameters.Add( " MB", SceneId.InitMitsubachi );

        parameters.Add( "common/getUserGameData", false );
        UnitySceneManager.LoadScene( AppState.Download, parameters, true );
    }

    private static void LoadMenuEmpty()
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters[ "event_status" ] = SceneId.AfterMT;
        parameters[ "userID" ] = MovieFileName;
        UnitySceneManager.LoadMenu( SceneId.MenuEmpty, parameters, true );
    }

    private static IEnumerator EmptyCoroutine3()
    {
        // Yields nothing; the result is a null enumerator.
        return null;
    }

    private IEnumerator CreateEmptyRoutine()
    {
        EmptyRoutineState routine = new EmptyRoutineState();
        routine.Owner = this;
        return routine;
    }

    private static void LoadDataInheritanceBoot()
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters[ "データ引き継ぎ" ] = SceneId.LoginBonus;
        UnitySceneManager.LoadScene( AppState.Boot, parameters, true );
    }

    private void HandleStoryArmySelectDesc( params object[] args )
    {
        AnchoredBubbleHandlers handlers = new AnchoredBubbleHandlers();
        handlers.Arguments = args;
        handlers.Owner = this;
        ShowStepPopup( handlers.ShowPrimaryBubbleMiddleItem0OnItem0 );
        SetFirstProgress( TutorialProgress.StoryChapterSelectDesc, null, true );
    }

    private void EndSkinshipAdv()
    {
        SetFirstProgress( TutorialProgress.SkinshipADVRun, null, true );
        HideTouchGuard();
    }

    private static void LoadMainMenuUnionSelect()
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters[ "open_menu" ] = SceneId.MenuUnionSelect;
        parameters[ "type" ] = 0;
        parameters[ "bgm_play" ] = false;
        UnitySceneManager.LoadScene( AppState.MainMenu, parameters, true );
    }

    private static void LoadDownloadPersonalMap()
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add( "skinship_personal_map_change_btn", SceneId.SkinshipRecoveryAdvs );

        parameters.Add( "beforeExp", false );

        UnitySceneManager.LoadScene( AppState.Download, parameters, false );
    }

    private void RefreshCommonUiStones()
    {
        CommonUI.SetStoneNum( stoneCount );
        CommonUI.SetKeyNum( bonusPoints );
        // Label example with the defaults: "20" + "/" + "20" gives "20/20".
        CommonUI.SetBP( defaultBp, bpAmount, bpAmount + "/" + defaultBp );
        CommonUI.SetGachaPointNum( 0 );
        CommonUI.SetMagicQuartz1( 0 );
    }

    private void RefreshCommonUiStats()
    {
        CommonUI.SetStoneCountDisplay( stoneCount );
        CommonUI.SetKeyNumLabel( bonusPoints );
        // Differs from RefreshCommonUiStones in its stone, key and quartz calls and its BP label;
        // the defaults give "20h=20".
        CommonUI.SetBP( defaultBp, bpAmount, bpAmount + "h=" + defaultBp );
        CommonUI.SetGachaPointNum( 0 );
        CommonUI.SetMagicQuartzPreview( 1 );
    }

    private void StartLoadRoutine()
    {
        SetFirstProgress( TutorialProgress.UnionSelect, null, true );
        this.StartCoroutine( BattleStartRoutine() );
    }

    /// <summary>
    /// イベントボタン初回タップ誘導
    /// </summary>
    private void OnEventButtonFirstTap( object[] args )
    {
        DialogCallbacks callbacks = new DialogCallbacks();
        callbacks.Args = args;
        callbacks.Owner = this;
        // The acknowledgement is recorded before the popup; callbacks keeps args so
        // PlayDialogSize7D can use them when it runs.
        MarkTutorialAcknowledged();
        ShowStepPopup( callbacks.PlayDialogSize7D );
    }

    private void OnRewardBoxOpened( object[] args )
    {
        SetFirstProgress( TutorialProgress.BattleSupportSelect, null, true );
        // Reads args[1], so callers need two elements; progress becomes BattleSupportSelect and
        // the highlight effect is destroyed.
        RemoveCanvasComponents( args[ 1 ] );
        Destroy( buttonAnimInstance );
    }
}
