/*
 * Drives a step-by-step tutorial through one stored progress value, currentProgress. Static entry
 * points first check that the singleton manager exists and otherwise return early, so Init must
 * run before any of them do anything. TutorialProcess switches on currentProgress and calls one
 * handler per stage. Most handlers show a popup keyed by the stage name, highlight a UI object
 * passed in args, and call SetFirstProgress to record the next stage, sometimes with a callback
 * that re-enters TutorialProcessRun. Small nested classes capture args and the manager so popup,
 * fade and request callbacks can act later. The touch guard lives in ScreenManager, and delegates
 * are cached in fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// チュートリアルマネージャー
/// </summary>
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
    #region property

    /// <summary>
    /// Reads and writes currentStepId directly. SetStepId writes the same field, so the two paths
    /// are interchangeable.
    /// </summary>
    public uint CurrentStepId
    {
        get
        {
            return currentStepId;
        }
        set
        {
            currentStepId = value;
        }
    }

    /// <summary>
    /// Casts the stored int to the enum without checking it. A value with no named member, such as
    /// the negative casts used below, comes back as an unnamed enum value.
    /// </summary>
    public TutorialManager.TutorialProgress GetCurrentProgress()
    {
        return (TutorialManager.TutorialProgress)currentProgress;
    }

    public void SetStepId(uint stepId)
    {
        currentStepId = stepId;
    }

    /// <summary>
    /// Write-only. The guard state is held by ScreenManager rather than by this class, so raising
    /// or dropping it here affects the whole screen.
    /// </summary>
    private bool IsTouchGuardActive
    {
        set
        {
            ScreenManager.TouchGuardActive = value;
        }
    }

    #endregion


    #region init

    /// <summary>
    /// チュートリアルマネージャーの初期化と進行度の設定
    /// </summary>
    /// <param name="nextNumber">次の進行度</param>
    /// <param name="isCheckList">途中から読むのに使う配列</param>
    /// <param name="isFirstADV">プロローグか</param>
    public static void Init(int nextNumber, bool[] isCheckList, bool isFirstADV)
    {
        // Stays true when the list is null or empty, and becomes false as soon as any entry is
        // false. For example, {true, false, true} ends as false.
        bool tutorialCheck = true;
        if (isCheckList != null)
        {
            // The loop does not stop at the first false entry. The result is the same either way;
            // the whole array is only read.
            for (int i = 0; i < isCheckList.Length; i++)
            {
                if (
                    !isCheckList[i])
                {
                    tutorialCheck = false;
                }
            }
        }

        // A manager is instantiated when the next progress value is anything other than 999999, or
        // when any entry of the check list is false, or when there is none yet. A finished player's
        // progress thus always reaches a manager, so IsNotEnded reads it as ended.
        if (nextNumber != 999999 || tutorialCheck == false || !SingletonMonoBehaviour<TutorialManager>.IsInitialized)
        {
            // Instantiating the prefab is what makes the singleton available. The next line then
            // reaches the new object through Instance.
            UnityEngine.GameObject obj = Instantiate(UnityEngine.Resources.Load("MenuPrefabs/TutorialManager")) as GameObject;
        }
        // Runs right after any Instantiate, so the progress is set before any other tutorial call
        // can reach the manager.
        SingletonMonoBehaviour<TutorialManager>.Instance.InitSetProgress(nextNumber, isCheckList, isFirstADV);
    }

    #endregion


    #region public method

    /// <summary>
    /// Calls with no manager do nothing, so any screen can call this without first checking. The
    /// args are passed unchanged to the handler for the current stage.
    /// </summary>
    public static void TutorialProcessRun(params object[] args)
    {
        if (SingletonMonoBehaviour<TutorialManager>.IsInitialized)
        {
            SingletonMonoBehaviour<TutorialManager>.Instance.TutorialProcess(args);
        }
    }

    /// <summary>
    /// Returns false when no manager exists. Otherwise it is an exact match on the stored int, so a
    /// later stage does not count as having reached an earlier one.
    /// </summary>
    public static bool IsFirstProgress(TutorialManager.TutorialProgress progress)
    {
        if (!SingletonMonoBehaviour<TutorialManager>.IsInitialized)
        {
            return false;
        }
        return SingletonMonoBehaviour<TutorialManager>.Instance.currentProgress == (int)progress;
    }

    public static void BeginnerMissionTutorial()
    {
        // Returns when there is no manager or the beginner mission has already ended. The second
        // half of the condition re-checks IsInitialized, which is already known to be true there.
        if (!SingletonMonoBehaviour<TutorialManager>.IsInitialized ||
            SingletonMonoBehaviour<TutorialManager>.IsInitialized && SingletonMonoBehaviour<TutorialManager>.Instance.isMissionEnded)
        {
            return;
        }
        // The guard goes up before the popup opens. It stays up until the popup's close callback
        // runs.
        SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();
        TutorialManager manager = SingletonMonoBehaviour<TutorialManager>.Instance;
        // The delegate is created once and kept in a static field, so repeated calls pass the same
        // Action instance.
        if (cachedTutorialEndAction == null)
        {
            cachedTutorialEndAction = new Action(SetSecondProgressAndHideGuard);
        }
        manager.ShowStepPopup(BeginnerMissionKey, cachedTutorialEndAction);
    }

    /// <summary>
    /// Returns true when there is nothing to do. Otherwise it starts a fade into the download
    /// scene, marks the mission ended and returns false, so any later call returns true.
    /// </summary>
    public static bool BeginnerMissionEndTutorial()
    {
        if (!SingletonMonoBehaviour<TutorialManager>.IsInitialized ||
            SingletonMonoBehaviour<TutorialManager>.IsInitialized && SingletonMonoBehaviour<TutorialManager>.Instance.isMissionEnded)
        {
            return true;
        }
        if (cachedBackKeyCallback == null)
        {
            cachedBackKeyCallback = new Action(LoadDownloadScene2);
        }
        ScreenManager.FadeOut(cachedBackKeyCallback);
        // The flag is set right after the fade is requested, without waiting for the fade to
        // finish. A repeated call during the fade therefore takes the early return.
        SingletonMonoBehaviour<TutorialManager>.Instance.isMissionEnded = true;
        return false;
    }

    /// <summary>
    /// Joins with the platform separator. For example, "intro.txt" becomes "Tutorial/intro.txt"
    /// where the separator is '/'. A rooted fileName replaces the prefix, as Path.Combine does.
    /// </summary>
    public static string GetTutorialPathCombine(string fileName)
    {
        return Path.Combine("Tutorial", fileName);
    }

    public void UpdateHeaderAPI()
    {
        // Refreshes the header from the server. The response is handled by ApplyUserItemData, and
        // no coroutine is passed.
        Api.Request("tutorial/userHeader", null, new Action<object>(ApplyUserItemData), null);
    }

    /// <summary>
    /// Second tutorials run only after the main tutorial has ended. The method returns false when
    /// there is no manager or while IsNotEnded is true.
    /// </summary>
    public static bool SeccondTutorialRun(TutorialManager.ProgressStepInfo stepId, Action onComplete = null)
    {
        if (!SingletonMonoBehaviour<TutorialManager>.IsInitialized || IsNotEnded)
        {
            return false;
        }
        return SingletonMonoBehaviour<TutorialManager>.Instance.TryRunSecondTutorial(stepId, onComplete);
    }

    public static bool IsTutorialDone(TutorialManager.ProgressStepInfo stepId)
    {
        if (!SingletonMonoBehaviour<TutorialManager>.IsInitialized)
        {
            return false;
        }
        // While the main tutorial is still running, every step reports done, which keeps second
        // tutorials from opening. Afterwards the enum value is used directly as the index into
        // completedSteps.
        return IsNotEnded || SingletonMonoBehaviour<TutorialManager>.Instance.completedSteps[(int)stepId];
    }

    public void ShowTouchGuard()
    {
        IsTouchGuardActive = true;
    }

    public void ReloadPendingObject()
    {
        ActivateTarget(creditObject);
    }

    public bool IsBattleCheck(TutorialManager.BattleDescId flagNo)
    {
        // The enum value is used as an index, so each BattleDescId member must map to a slot in
        // battleDescShown.
        return battleDescShown[(int)flagNo];
    }

    public void SetSeccondProgress(int stepIndex, Action onComplete)
    {
        // The state object carries the slot, the callback and the manager, so the server response
        // can be handled after this method has returned.
        TutorialManager.EventTypeState state = new TutorialManager.EventTypeState();
        state.slotIndex = stepIndex;
        state.onComplete = onComplete;
        state.manager = this;
        Hashtable param = new Hashtable();
        // The request number is one more than the slot index. For example, stepIndex 3 sends
        // tutorialNo 4.
        param["tutorialNo"] = state.slotIndex + 1;
        if (cachedDownloadRoutine == null)
        {
            // Cached once. EmptyProgressCoroutine returns null rather than an enumerator.
            cachedDownloadRoutine = new Func<IEnumerator>(EmptyProgressCoroutine);
        }
        Api.Request("tutorial/dialogProgress", param, new Action<object>(state.SetSlotOnNextAlt), cachedDownloadRoutine);
    }

    public static void ClearProgressState()
    {
        // Passes null to ProcessTutorialEvent, which is the only work this method does.
        ProcessTutorialEvent(null);
    }

    /// <summary>
    /// チュートリアルの再生
    /// </summary>
    /// <param name="args">データとして渡したい物</param>
    public void TutorialProcess(params object[] args)
    {
        // Each case calls one handler and returns, so exactly one handler runs per call. The stage
        // value is read when the call happens, so a handler that changes the stage affects only
        // the next call.
        switch ((TutorialManager.TutorialProgress)currentProgress)
        {
            // PrologueADV, PrologueADVEnd and OPMovie all go to the same handler. What happens
            // next depends on the args passed in.
            case TutorialManager.TutorialProgress.PrologueADV:
                {
                    HandleMovieEndResponse(args);
                    return;
                }
            case TutorialManager.TutorialProgress.PrologueADVEnd:
                {
                    HandleMovieEndResponse(args);
                    return;
                }
            case TutorialManager.TutorialProgress.OPMovie:
                {
                    HandleMovieEndResponse(args);
                    return;
                }
            case TutorialManager.TutorialProgress.OPMovieEnd:
                {
                    StartDateDownload();
                    return;
                }
            case TutorialManager.TutorialProgress.DateDL:
                {
                    HandleDateDownload(args);
                    return;
                }
            case TutorialManager.TutorialProgress.UnionSelectStart:
                {
                    RunFadeTutorialStep();
                    return;
                }
            case TutorialManager.TutorialProgress.DLEnd:
                {
                    ShowBattleCommonUi();
                    return;
                }
            case TutorialManager.TutorialProgress.UnionSelect:
                {
                    ShowUnionSelectPopup(args);
                    return;
                }
            case TutorialManager.TutorialProgress.UnionSelectDesc:
                {
                    StartUnionSelectRoutine();
                    return;
                }
            case TutorialManager.TutorialProgress.GachaResult:
                {
                    ExecuteGachaTutorial(args);
                    return;
                }
            case TutorialManager.TutorialProgress.GachaResultMenu:
                {
                    HighlightSmallAndPlay(args);
                    return;
                }
            #region TutorialStory_0_1
            // The Story_0_1 stages run in sequence. Start fades out, Run marks the end, and End
            // records the following stage and then re-enters this dispatcher.
            case TutorialManager.TutorialProgress.Story_0_1_Start:
                {
                    FadeOutToSkinship();
                    return;
                }
            case TutorialManager.TutorialProgress.Story_0_1_Run:
                {
                    MarkStoryZeroEnd();
                    return;
                }
            case TutorialManager.TutorialProgress.Story_0_1_End:
                {
                    SetStory01Complete();
                    return;
                }
            #endregion
            #region キャラクターダウンロードチュートリアル
            case TutorialManager.TutorialProgress.DateDL2:
                {
                    HandleDateDownload2(args);
                    return;
                }
            case TutorialManager.TutorialProgress.DLEnd2:
                {
                    ShowSkinshipMenuStart();
                    return;
                }
            #endregion
            case TutorialManager.TutorialProgress.SkinshipMenuStart:
                {
                    FadeOutToNextScene2();
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipMenuStartDesc:
                {
                    HandleSkinshipMenuStartDesc(args);
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipCardSelectStart:
                {
                    ShowSkinshipCardSelectStart();
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipCardSelect:
                {
                    RunTouchGuardedStep(args);
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipCardSelectOK:
                {
                    CompleteSkinshipCardMap();
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipCardMap:
                {
                    OnSkinshipCardMap(args);
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipItemTransfer:
                {
                    RunCallbackStep(args);
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipItemTransferBef_1:
                {
                    OnItemTransferBeforeSelect(args);
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipItemTransferAft_4:
                {
                    OnItemTransferAfter(args);
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipItemTransferEnd:
                {
                    HandleSkinshipAdvStart(args);
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipADVStart:
                {
                    StartSkinshipAdvStep();
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipADVRun:
                {
                    ShowSkinshipResultAfterClose();
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipADVEnd:
                {
                    AdvanceToSkinshipResult();
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipResult:
                {
                    ShowSkinshipResult();
                    return;
                }
            case TutorialManager.TutorialProgress.SkinshipResultMapDesc:
                {
                    ShowTouchGuardDescription();
                    return;
                }
            #region 「バトル」チュートリアル
            case TutorialManager.TutorialProgress.BattleTypeSelect:
                {
                    HandleBattleTypeSelect(args);
                    return;
                }
            case TutorialManager.TutorialProgress.BattleTypeSelectDesc:
                {
                    HandleBattleTypeSelectDesc(args);
                    return;
                }
            case TutorialManager.TutorialProgress.BattleStageSelect:
                {
                    FadeOutToNextScene();
                    return;
                }
            case TutorialManager.TutorialProgress.BattleStageSelectDesc:
                {
                    StartDeferredStep(args);
                    return;
                }
            case TutorialManager.TutorialProgress.BattleStageSelectOK:
                {
                    HandleBattleStageSelectOk(args);
                    return;
                }
            case TutorialManager.TutorialProgress.BattleSupportSelect:
                {
                    ShowPopupWithArgs(args);
                    return;
                }
            case TutorialManager.TutorialProgress.BattleStartWait:
                {
                    ShowBattleStartWait(args);
                    return;
                }
            case TutorialManager.TutorialProgress.BattleStartOK:
                {
                    ResetBattleStart();
                    return;
                }
            case TutorialManager.TutorialProgress.BattleStart:
                {
                    RequestBattleGenerator();
                    return;
                }
            case TutorialManager.TutorialProgress.BattleRun:
                {
                    SetBattleEndProgress();
                    return;
                }
            case TutorialManager.TutorialProgress.BattleEnd:
                {
                    RequestBattleResult();
                    return;
                }
            case TutorialManager.TutorialProgress.BattleResultLevelUp:
                {
                    StartTouchGuardCoroutine();
                    return;
                }
            case TutorialManager.TutorialProgress.BattleResultMission:
                {
                    ShowBattleResultMission();
                    return;
                }
            case TutorialManager.TutorialProgress.BattleResultEnd:
                {
                    StartMissionStep();
                    return;
                }
            case TutorialManager.TutorialProgress.StoryTypeSelect:
                {
                    ShowStoryTypeSelect(args);
                    return;
                }
            case TutorialManager.TutorialProgress.StoryTypeSelectDesc:
                {
                    ShowStoryTypeSelectDesc(args);
                    return;
                }
            case TutorialManager.TutorialProgress.StoryArmySelect:
                {
                    RequestMainStoryList();
                    return;
                }
            case TutorialManager.TutorialProgress.StoryArmySelectDesc:
                {
                    HandleStoryArmySelectDesc(args);
                    return;
                }
            case TutorialManager.TutorialProgress.StoryChapterSelectDesc:
                {
                    RunStoryChapterSelect(args);
                    return;
                }
            case TutorialManager.TutorialProgress.StoryChapterSelect:
                {
                    HandleStoryChapterSelect(args);
                    return;
                }
            case TutorialManager.TutorialProgress.StoryChapterOpen:
                {
                    ShowStoryChapterUnlock(args);
                    return;
                }
            case TutorialManager.TutorialProgress.StoryChapterUnlock:
                {
                    CompleteStoryUnlock();
                    return;
                }
            case TutorialManager.TutorialProgress.StoryChapterUnlockAft:
                {
                    StartTutorialRoutine();
                    return;
                }
            case TutorialManager.TutorialProgress.CreditStart:
                {
                    FadeOutToMainMenu();
                    return;
                }
            case TutorialManager.TutorialProgress.CreditDesc:
                {
                    OnCreditDesc(args);
                    return;
                }
            case TutorialManager.TutorialProgress.CreditOptionBtActive:
                {
                    StartCoroutineFromArgs(args);
                    return;
                }
            case TutorialManager.TutorialProgress.CreditMenuDesc:
                {
                    HandleCreditMenuDesc(args);
                    return;
                }
            case TutorialManager.TutorialProgress.CreditEnd:
                {
                    QueueDeferredTransition();
                    return;
                }
            case TutorialManager.TutorialProgress.ReviewMenuStart:
                {
                    FadeOutToMainMenuReview();
                    return;
                }
            case TutorialManager.TutorialProgress.ReviewMenuDesc:
                {
                    QueueSceneStep();
                    return;
                }
            #endregion
            // At End nothing happens, so calls made after the tutorial has finished do nothing.
            case TutorialManager.TutorialProgress.End:
                {
                    return;
                }
            // Any stage value without a case is logged with its raw int, and no handler runs.
            default: {
                    DebugLog.Error("不正なチュートリアル進行度:" + currentProgress);
                    return;
                }
        }
    }

    #endregion


    #region private method

    private void RequestUserData()
    {
        // The progress value is recorded, with no callback, before the request is sent.
        SetFirstProgress((TutorialManager.TutorialProgress)(-185), null, true);
        Hashtable param = new Hashtable();
        param["]"] = 0;
        param["option_sns_popuptitle"] = 0;
        param["deckID"] = 0;
        param["{0}月{1}日"] = 1;
        param["personal_value_list"] = 0;
        param["\n"] = 1;
        param["follow"] = 0;
        param["in_review_status"] = 0;
        param["waveReward"] = 0;
        // Cached once. The request is sent silently, and the response is handled by
        // StartAreaBattle.
        if (battleGeneratorRequest == null)
        {
            battleGeneratorRequest = new Func<IEnumerator>(NullCoroutine);
        }
        Api.SendRequestSilently("id", param, new Action<object>(StartAreaBattle), battleGeneratorRequest);
    }

    private void AdvanceToSkinshipResult()
    {
        // After recording SkinshipResult, the method re-enters the dispatcher straight away, so
        // the next stage's handler runs without waiting for another caller.
        SetFirstProgress(TutorialManager.TutorialProgress.SkinshipResult, null, true);
        TutorialProcessRun();
    }

    private void OpenDownloadMenu(Action onDownloaded)
    {
        // The callbacks object holds the completion action and the owner. The download menu can
        // then report back after this method has returned.
        TutorialManager.DownloadCallbacks callbacks = new TutorialManager.DownloadCallbacks();
        callbacks.OnDownloaded = onDownloaded;
        callbacks.Owner = this;
        // The pending flag is cleared before the menu is created and the download starts.
        downloadPending = false;
        downloadMenu = UnityEngine.Object.Instantiate<DownloadMenu>(m_DownloadMenuPrefab);
        UnitySceneManager.AttachGameObjectToRoot(downloadMenu.gameObject);
        downloadMenu.ShowAtSideSlot();
        // Starts a character-category download with two callbacks taken from the same callbacks
        // object.
        downloadMenu.DownloadWithoutRequestB(new Action(callbacks.ClearBusyFlag2), new Action(callbacks.StartShort4DownloadAndNotify4), DownloadMenu.DownloadCategory.Chara);
    }

    private void ShowStartPopup()
    {
        // Plays a sound effect, then opens the popup for the current stage. Closing the popup runs
        // ShowTutorialDefaultProgress.
        SoundManager.PlaySE(8u, false);
        ShowStepPopup(new Action(ShowTutorialDefaultProgress));
    }

    /// <summary>
    /// Returns true and shows the step's description only when the step is not yet in
    /// completedSteps. The description is keyed by the enum member name, and closing it runs
    /// request.FinishStep. A completed step returns false without any UI.
    /// </summary>
    private bool TryShowProgressPopup(TutorialManager.ProgressStepInfo flagNo, Action callback)
    {
        TutorialManager.ProgressRequest request = new TutorialManager.ProgressRequest();
        request.StepId = flagNo;
        request.OnComplete = callback;
        request.Owner = this;
        if (completedSteps[(int)request.StepId] == false)
        {
            HideScreenOverlay();
            ShowKeyDescription(request.StepId.ToString(), new Action(request.FinishStep));
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same lookup as TryShowProgressPopup, but it raises the touch guard and uses the guarded
    /// description. Closing it runs RunStepWithContinue.
    /// </summary>
    private bool TryShowStepPopup(TutorialManager.ProgressStepInfo flagNo, Action callback)
    {
        TutorialManager.ProgressRequest request = new TutorialManager.ProgressRequest();
        request.StepId = flagNo;
        request.OnComplete = callback;
        request.Owner = this;
        if (completedSteps[(int)request.StepId] == false)
        {
            ShowTouchGuard();
            ShowKeyDescriptionWithGuard(request.StepId.ToString(), new Action(request.RunStepWithContinue));
            return true;
        }
        return true;
    }

    /// <summary>
    /// Marks the tutorial as acknowledged first, then runs the header-wait enumerator as a
    /// coroutine on this component.
    /// </summary>
    private void BeginTutorialRun()
    {
        MarkTutorialAcknowledged();
        base.StartCoroutine(HeaderWaitCoroutine());
    }

    private static void LoadStoryMenu()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        // The target scene and the movie name travel in the parameter dictionary passed to the
        // menu load.
        param["000000"] = SceneId.StoryMenuSelect;
        param["_"] = MovieFileName;
        UnitySceneManager.LoadMenu((SceneId)88, param, true);
    }

    private string GetTutorialTitle(string key)
    {
        // The title key is the given key plus "_Title". For example, "CreditDesc" looks up
        // "CreditDesc_Title".
        return TextLocalizer.GetText(key + "_Title", string.Empty);
    }

    private void ShowStepPopup(Action callback = null)
    {
        // The key is the enum name of the current stage, so the popup text follows the stage. A
        // value with no named member gives its number as text, per Enum.ToString.
        string key = ((TutorialManager.TutorialProgress)currentProgress).ToString();
        PopupManager.ShowDescription(GetTutorialTitle(key), callback, LoadNumberedStrings(key));
    }

    #region 親愛度取得

    private void OnItemTransferBeforeSelect(object[] args)
    {
        // Order matters here. The guard drops, the next stage is recorded, the button animation is
        // destroyed, and then the target objects change. args[0] is the object to activate, and
        // args[1] must be a GameObject with a Button.
        HideTouchGuard();

        SetFirstProgress(TutorialManager.TutorialProgress.SkinshipItemTransferAft_4, null, true);
        // Destroys the whole GameObject that holds the animation, not just the component.
        UnityEngine.Object.Destroy(buttonAnimInstance.gameObject);

        ActivateTarget(args[0]);
        (args[1] as GameObject).GetComponent<Button>().enabled = false;

    }

    private void OnSupportSelected(object[] args)
    {
        // args[1] is deactivated here. Then the stage is recorded with EndSkinshipAdv as its
        // callback, and the session state and cache are reset last.
        DeactivateTarget(args[1]);
        UnityEngine.Object.Destroy(buttonAnimInstance);
        SetFirstProgress((TutorialManager.TutorialProgress)(-8), new Action(EndSkinshipAdv), true);
        UserSession.ResetState();
        UserSession.ResetCache();
    }

    private void OnItemTransferAfterSelect(object[] args)
    {
        // This mirrors OnItemTransferBeforeSelect with the indices swapped. args[1] is activated,
        // and the Button on args[0] is enabled again. The stage is recorded with false as the last
        // argument.
        HideTouchGuard();

        SetFirstProgress((TutorialManager.TutorialProgress)(-73), null, false);

        UnityEngine.Object.Destroy(buttonAnimInstance.gameObject);

        ActivateTarget(args[1]);
        (args[0] as GameObject).GetComponent<Button>().enabled = true;
    }

    private void ShowSkinshipResult()
    {
        // Passes the two-argument ShowSkinshipResult overload as the result callback. The
        // parameterless overload is this stage's dispatcher handler.
        RequestSkinshipResult(new Action<SkinshipResultData, CardData4>(ShowSkinshipResult));
    }

    private IEnumerator WaitForObject(UnityEngine.GameObject obj)
    {
        // Returns a hand-written enumerator rather than running anything. Its work happens only
        // when a caller iterates it, for example through StartCoroutine.
        TutorialManager.HighlightRoutineState routine = new TutorialManager.HighlightRoutineState();
        routine.target = obj;
        routine.manager = this;
        return routine;
    }

    private void ShowSkinshipPopup()
    {
        ShowStepPopup(new Action(EndTutorialSession));
    }

    private void ShowPopupAndSetProgress()
    {
        // The stage is given as a raw int cast to the enum. Its callback is cached and re-enters
        // the dispatcher.
        int progress = 113;
        if (cachedMissionCallback == null)
        {
            cachedMissionCallback = new Action(RunTutorialProcess2);
        }
        SetFirstProgress((TutorialManager.TutorialProgress)progress, cachedMissionCallback, false);
    }

    private void OnSkinshipCardMap(object[] args)
    {
        // The args are captured so that, after the popup closes, TransferMiddleOne can highlight
        // args[0] and move the stage to SkinshipItemTransfer.
        TutorialManager.ProgressActions actions = new TutorialManager.ProgressActions();
        actions.ItemArgs = args;
        actions.Manager = this;
        ShowStepPopup(new Action(actions.TransferMiddleOne));
    }

    private void ShowSkinshipCardSelectStart()
    {
        TutorialManager.ConditionalSceneLoader context = new TutorialManager.ConditionalSceneLoader();
        // The common UI is refreshed and creditObject is activated before the stage changes to
        // SkinshipCardSelect.
        RefreshCommonUiStones();
        ActivateTarget(creditObject);

        SetFirstProgress(TutorialManager.TutorialProgress.SkinshipCardSelect, null, true);

        var sendValue = new Dictionary<string, object>();
        // The context holds the same dictionary reference, so the entries added below are still
        // there when LoadMainMenu runs after the fade.
        context.SceneParams = sendValue;
        sendValue["open_menu"] = SceneId.CardSelectBase;
        sendValue["type"] = CardSelectBase.CardSelectMode.SkinShip;
        ScreenManager.FadeOut(new Action(context.LoadMainMenu));
    }

    #endregion

    #region バトル

    private void OnSoundSettingsLoaded(object resul)
    {
        HideScreenOverlay();

        // The response is read twice: once into the session's response handler and once by a local
        // reader for the user item list and the stone count.
        UserSession.ResponseHandler = new DataResponseHandler(resul);
        var mDData = new DataReader(resul);
        var userBgmList = mDData.GetObjectList<UserItem>("option_gameoption_section_bgm", null);
        UserSession.SetUserItems(userBgmList);
        // The cached bonusPoints and stoneCount are set before ApplyCommonUI, which shows them.
        bonusPoints = UserSession.BonusPoints;
        stoneCount = mDData.GetValue<int>(" OutOfBounds");
        ApplyCommonUI();

        if (cachedHideAction == null)
        {
            cachedHideAction = new Action(LoadArmyMenu);
        }
        // The army menu loads only after the fade-out, through a delegate cached on first use.
        ScreenManager.FadeOut(cachedHideAction);
    }

    void ApplyCommonUI()
    {
        CommonUI.SetStoneCountDisplay(stoneCount);
        CommonUI.SetTapCount(bonusPoints);
        // The BP text joins bpAmount, "story" and defaultBp. For example, 5 and 10 give
        // "5story10".
        CommonUI.SetBP(defaultBp, bpAmount, string.Concat(bpAmount, "story", defaultBp));
        // The gacha point count and the quartz value are fixed at 0 and 1 here, whatever the
        // server sent.
        CommonUI.SetGachaPointNum(0);
        CommonUI.SetMagicQuartz1(1);
    }

    private void HandleStepDone(object[] args)
    {
        TutorialManager.DialogCallbacks callbacks = new TutorialManager.DialogCallbacks();
        callbacks.Args = args;
        callbacks.Owner = this;
        // The overlay is hidden before the popup opens. Closing the popup highlights args[0] with
        // the size value 7.
        HideScreenOverlay();
        ShowStepPopup(new Action(callbacks.PlayDialogSize7C));
    }

    private void ShowBattleStartWait(object[] args)
    {
        TutorialManager.DeferredFadeContext context = new TutorialManager.DeferredFadeContext();
        context.Arguments = args;
        context.Manager = this;
        // Closing the popup highlights args[0] at middle size and advances the stage to
        // BattleStartOK.
        ShowStepPopup(new Action(context.ShowBattleStartOkTip));
    }

    private void ShowBattleResultMission()
    {
        ShowTouchGuard();
        // The guard goes up before the coroutine starts, so taps are blocked while it runs.
        base.StartCoroutine(TutorialStepRoutine());
    }

    private void ShowBattleResultLevelUp(object[] args)
    {
        TutorialManager.NavigationHandlers handlers = new TutorialManager.NavigationHandlers();
        handlers.Manager = this;
        MarkTutorialAcknowledged();
        RefreshCommonUiStats();
        // The callback is assigned before the branch, so the fade path and the direct path both
        // lead to the same navigation.
        handlers.Callback = new Action(handlers.GoToTestMainMenuAfterRewards);
        // The empty check short-circuits, so null or empty args go straight to the direct call.
        // Otherwise args[1] must exist and parse as a bool, for example "True". Any other text
        // makes bool.Parse throw.
        if (!ArrayUtility.IsNullOrEmpty<object>(args) && bool.Parse(args[1].ToString()))
        {
            ScreenManager.RunWithFade(new Action(handlers.RunCallbackTen));
        }
        else
        {
            handlers.Callback.Invoke();
        }
    }

    private IEnumerator HeaderWaitCoroutine()
    {
        // Returns an enumerator object bound to this manager. It is not an iterator method, so
        // nothing runs until a caller steps it.
        TutorialManager.BattleTutorialState state = new TutorialManager.BattleTutorialState();
        state.manager = this;
        return state;
    }

    #endregion

    #region シーン遷移

    private void OnLoginResult(object[] args)
    {
        // When args[1] parses as true, the method fades to the main menu and skips the stage
        // change. Otherwise it records stage 104 and fades to the story menu.
        if (!ArrayUtility.IsNullOrEmpty<object>(args) && bool.Parse(args[1].ToString()))
        {
            if (cachedMainMenuFade == null)
            {
                cachedMainMenuFade = new Action(LoadMainMenu);
            }
            ScreenManager.FadeOut(cachedMainMenuFade);
            return;
        }

        SetFirstProgress((TutorialManager.TutorialProgress)104, null, false);
        if (cachedMovieFade == null)
        {
            cachedMovieFade = new Action(LoadStoryMenu);
        }
        FadeOutForMovie(cachedMovieFade);
    }

    private static void LoadDownloadScene2()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        // The download type and the tips category travel as scene parameters. The scene load
        // begins immediately, with no fade.
        param["dlType"] = 4;
        param["tipsType"] = DownloadMenu.DownloadCategory.Chara;
        UnitySceneManager.LoadScene(AppState.Download, param, true);
    }

    private static void LoadEventScene()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        // Both entries are added to a new dictionary, so Add cannot meet a duplicate key.
        param.Add("getWindow", (SceneId)(-124));
        param.Add("event_type", true);
        UnitySceneManager.LoadScene((AppState)8, param, true);
    }

    private void LoadLoginBonusScene()
    {
        // The stage is recorded before the scene load, so it is already stored when the download
        // scene starts.
        SetFirstProgress((TutorialManager.TutorialProgress)(-101), null, false);
        var param = new Dictionary<string, object>
        {
            { "Enter", SceneId.LoginBonus }
        };
        UnitySceneManager.LoadScene(AppState.Download, param, true);
    }

    private void ShowCharaLink(object response)
    {
        TutorialManager.CharaLinkContext context = new TutorialManager.CharaLinkContext();
        context.manager = this;
        // The whole response is wrapped into a model, which is stored under correlation_chara_id.
        // The event story screen then opens once ScreenManager is ready.
        PopupDataModel model = new PopupDataModel(response);
        context.parameters = new Dictionary<string, object>();
        context.parameters["correlation_chara_id"] = model;
        ScreenManager.InvokeWhenReady(new Action(context.OpenEventStorySelect));
    }

    #endregion

    #region ストーリーチュートリアル

    private void ShowStoryTypeSelect(object[] args)
    {
        TutorialManager.MenuContext context = new TutorialManager.MenuContext();
        context.manager = this;
        ShowTouchGuard();
        // The callback is set before the branch. A true args[0] delays it until after a fade-out;
        // null or empty args run it at once.
        context.callback = new Action(context.LoadStoryMenuScene);
        if (!ArrayUtility.IsNullOrEmpty<object>(args) && bool.Parse(args[0].ToString()))
        {
            ScreenManager.FadeOut(new Action(context.InvokeCallbackH));
        }
        else
        {
            context.callback.Invoke();
        }
    }

    private void ShowStoryTypeSelectDesc(object[] args)
    {
        TutorialManager.HeaderContext context = new TutorialManager.HeaderContext();
        context.Arguments = args;
        context.Owner = this;
        // Three things start without waiting on one another: the header request, a coroutine that
        // binds args[0] to the advance step, and the stage popup. args must hold at least one
        // element.
        Api.Request("tutorial/userHeader",
            null, new Action<object>(context.ApplyUserItemResponse), null, false);
        base.StartCoroutine(CreateButtonBindingIterator(context.Arguments[0], new Action(context.PlayAdvanceStepB)));
        ShowStepPopup(new Action(context.ShowPrimaryBubbleItem0Size7));
    }

    private System.Collections.IEnumerator StoryProgressCoroutine()
    {
        // Returns an enumerator object bound to this manager. It runs only when a caller iterates
        // it.
        TutorialManager.EmptyRoutineState state = new TutorialManager.EmptyRoutineState();
        state.Owner = this;
        return state;
    }

    private void SetStory01Complete()
    {
        // The stage is given as a raw int cast to the enum. Its cached callback re-enters the
        // dispatcher for the next step.
        int progress = 205001;
        if (cachedDelayedCallback == null)
        {
            cachedDelayedCallback = new Action(RunNextTutorialStep);
        }
        SetFirstProgress((TutorialManager.TutorialProgress)progress, cachedDelayedCallback, true);
    }

    /// <summary>
    /// Static, so it can be cached as an Action without capturing an instance.
    /// </summary>
    private static void RunNextTutorialStep()
    {
        TutorialProcessRun();
    }

    /// <summary>
    /// Same body as RunNextTutorialStep. Each one is a separate static entry that can be cached on
    /// its own.
    /// </summary>
    private static void RunTutorialProcess()
    {
        TutorialProcessRun();
    }

    #endregion

    #region クレジット

    private void OnCreditDesc(object[] args)
    {
        // The popup opens first, then args[0] is highlighted at middle size and the guard goes up.
        // Closing the popup records CreditOptionBtActive.
        ShowStepPopup(new Action(ShowCreditOptionActive));
        HighlightTarget(args[0], null, TutorialManager.PopupSize.Middle);
        ShowTouchGuard();
    }

    private void ShowCreditOptionActive()
    {
        SetFirstProgress(TutorialManager.TutorialProgress.CreditOptionBtActive, null, true);
    }

    #endregion

    private static void ClearAndReset()
    {
        // Clears progress state through ProcessTutorialEvent with null.
        ClearProgressState();
    }

    private static IEnumerator EmptyCoroutine()
    {
        // Returns null rather than an enumerator. It is not an iterator method, so no state
        // machine is created.
        return null;
    }

    private static IEnumerator EmptyProgressCoroutine()
    {
        // Returns null like EmptyCoroutine. It is passed as the routine delegate for the
        // dialogProgress request.
        return null;
    }

    #endregion

    private void HandleCreditMenuDesc(object[] args)
    {
        ShowTouchGuard();
        // Closing the popup first records CreditEnd and then drops the guard. Both happen inside
        // the same callback.
        ShowStepPopup(() => { SetFirstProgress(TutorialManager.TutorialProgress.CreditEnd, null, true); HideTouchGuard(); });
    }

    private sealed partial class ProgressActions
    {
        internal void TransferMiddleOne()
        {
            // The highlight comes before the stage change, so the target is already marked when
            // SkinshipItemTransfer is stored.
            Manager.HighlightTarget(ItemArgs[0], null, PopupSize.Middle);
            Manager.SetFirstProgress(TutorialProgress.SkinshipItemTransfer, null, true);
        }
    }

    private sealed partial class DeferredFadeContext
    {
        /// <summary>
        /// Only highlights args[0] at small size. The stage does not change.
        /// </summary>
        internal void ActivateFirstTipSmall() { Manager.HighlightTarget(Arguments[0], null, PopupSize.Small); }

        /// <summary>
        /// Highlights at small size and re-records BattleStartWait as the stage.
        /// </summary>
        internal void ShowBattleStartWaitTip()
        {
            Manager.HighlightTarget(Arguments[0], null, PopupSize.Small);
            Manager.SetFirstProgress(TutorialProgress.BattleStartWait, null, true);
        }

        /// <summary>
        /// Highlights at middle size and advances the stage to BattleStartOK.
        /// </summary>
        internal void ShowBattleStartOkTip()
        {
            Manager.HighlightTarget(Arguments[0], null, PopupSize.Middle);
            Manager.SetFirstProgress(TutorialProgress.BattleStartOK, null, true);
        }
    }

    private sealed partial class ConditionalSceneLoader
    {
        /// <summary>
        /// Both loaders pass the same SceneParams and the same false flag. They differ only in the
        /// target AppState.
        /// </summary>
        internal void LoadMainMenu() { UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, false); }

        internal void LoadLength() { UnitySceneManager.LoadScene(AppState.Length, SceneParams, false); }
    }

    /// <summary>
    /// Holds the args and the owner so that popup close callbacks can highlight args[0] later. The
    /// variants differ only in popup size, and one also records a stage.
    /// </summary>
    private sealed class DialogCallbacks
    {
        internal object[] Args;
        internal TutorialManager Owner;

        internal void PlaySmallDialogA() { Owner.HighlightTarget(Args[0], null, PopupSize.Small); }

        internal void PlayDialogSize7C() { Owner.HighlightTarget(Args[0], null, (PopupSize)7); }

        internal void PlayDialogSize7D() { Owner.HighlightTarget(Args[0], null, (PopupSize)7); }

        internal void PlayBigSkinshipDialog()
        {
            // SkinshipCardSelectOK is recorded before the big highlight is shown.
            Owner.SetFirstProgress(TutorialProgress.SkinshipCardSelectOK, null, true);
            Owner.HighlightTarget(Args[0], null, PopupSize.Big);
        }
    }

    /// <summary>Union pick confirmed: record GachaResult, then run it with the picked union id.</summary>
    private sealed class TutorialStepCallbacks
    {
        internal TutorialManager Owner;
        internal string StepKey;

        internal void RegisterStepProgressGacha()
        {
            // The lambda captures this, so StepKey is read when the callback runs, not when it is
            // registered.
            Owner.SetFirstProgress(TutorialProgress.GachaResult, () => TutorialProcessRun(StepKey), true);
        }
    }

    /// <summary>Waits one frame for the menu, then shows the step description; closing it drops the guard.</summary>
    private sealed class BattleStartState : IEnumerator
    {
        internal TutorialManager Owner;
        private int state;

        /// <summary>
        /// Always null, which a Unity coroutine treats as waiting one frame.
        /// </summary>
        public object Current => null;

        public bool MoveNext()
        {
            // First call: state goes from 0 to 1 and returns true, so the coroutine waits one
            // frame. Second call: state becomes 2, the popup is shown and the method returns
            // false. Later calls only increment state and return false.
            if (state++ == 0) return true;
            if (state == 2) Owner.ShowStepPopup(Owner.HideTouchGuard);
            return false;
        }

        /// <summary>
        /// Setting state back to 0 lets the same object run the one-frame wait and the popup again.
        /// </summary>
        public void Reset() { state = 0; }
    }
}
