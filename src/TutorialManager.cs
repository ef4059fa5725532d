/*
 * Drives the first-play tutorial as one partial part of a singleton MonoBehaviour. An integer
 * progress value selects what happens next: DispatchProgress switches on it and hands the event
 * arguments to one handler per step, and most handlers call SetFirstProgress to record the next
 * value. Static entry points return early until the singleton is initialized and otherwise forward
 * to Instance. Scene changes usually pass a parameter dictionary to UnitySceneManager inside a
 * ScreenManager.FadeOut callback. A touch-guard flag is raised around popups and transitions and
 * lowered by the close callbacks. Coroutine factories return hand-written enumerator objects that
 * hold a reference back to this manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 初回攻略
/// </summary>
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	//--------------------------------------------------

	[Header("--ボタン強調エフェクト")]
	[SerializeField]
	private GameObject m_ButtonAnimParticle;

	//--------------------------------------------------

	[SerializeField]
	[Header("--DL画面プレハブ")]
	private DownloadMenu m_DownloadMenuPrefab;

	//--------------------------------------------------

	/// <summary>
	/// 進捗枝番
	/// </summary>
	private uint currentStepId = 0;

	/// <summary>
	/// 現在の進捗
	/// </summary>
	private int currentProgress = 0;
	/// <summary>
	/// Indexed by the integer value of a ProgressStepInfo and read by IsStepCompleted and
	/// IsSeccondProgress, so every step value used there must be below the array length.
	/// </summary>
	private bool[] completedSteps;

	/// <summary>
	/// When true, StartLabelTutorial, StartDownloadTutorial and BeginTutorialSkipCheck return
	/// without doing anything.
	/// </summary>
	private bool isMissionEnded = false;

	//--------------------------------------------------

	/// <summary>
	/// ボタン強調表示用エフェクト
	/// </summary>
	private GameObject buttonAnimInstance = null;
	/// <summary>
	/// Passed to NBNPJBBDFEF by both CreditOptionOpen and HideCreditAndSetProgress.
	/// </summary>
	private GameObject creditObject = null;

	/// <summary>
	/// Reset to false each time ShowDownloadMenu builds a new menu.
	/// </summary>
	private bool downloadPending = false;
	/// <summary>
	/// Overwritten by each ShowDownloadMenu call with the newly instantiated prefab.
	/// </summary>
	private DownloadMenu downloadMenu;
	private int bonusPoints;
	private int stoneCount;
	private Action onFinished;
	//--------------------------------------------------

	static void SetSecondProgressAndHideGuard()
	{
		// Uses BaseProgressIndex - 1, one below the index that AdvanceTutorialStep uses, and
		// passes no completion callback. It is handed to LICHNHFOKCM as the callback in
		// StartLabelTutorial.
		Instance.SetSeccondProgress(BaseProgressIndex - 1, null);
		Instance.HideTouchGuard();
	}

	/// <summary>
	/// Reached from the BattleRun case of DispatchProgress.
	/// </summary>
	void SetBattleEndProgress()
	{
		// Both values are recorded in this order, BattleEnd first, each with the third argument
		// set to true.
		SetFirstProgress(TutorialProgress.BattleEnd, null, true);
		SetFirstProgress(TutorialProgress.BattleResultLevelUp, null, true);
	}

	/// <summary>
	/// Returns true before initialization, so callers then treat every step as done. After that it
	/// returns true only when the tutorial has ended and the step's flag is set: while End is
	/// unrecorded it returns false even for a flagged step.
	/// </summary>
	public static bool IsSeccondProgress(ProgressStepInfo step)
	{
		if (IsInitialized == false)
			return true;
		if (IsNotEnded == false && (Instance.completedSteps[(int)step] == true))
			return true;
		return false;
	}

	//--------------------------------------------------

	private IEnumerator TutorialStepRoutine()
	{
		// The enumerator is only built here. A caller must pass it to StartCoroutine for it to
		// run, and the manager field lets the state call back into this class.
		var routine = new BattleTutorialState();
		routine.manager = this;
		return routine;
	}

	/// <summary>
	/// 購入状態の取得
	/// </summary>
	public void RequestPurchaseState()
	{
		// The response goes to ApplyUserItemData. The last argument passes no second callback.
		Api.SendRequestWithLoading("purchaseState", null, ApplyUserItemData, null);
	}

	/// <summary>
	/// スキンシップ結果表示
	/// </summary>
	void ShowSkinshipResult(SkinshipResultData resultData, CardData4 cardData)
	{
		// The progress value and the result data are both set before any scene change begins.
		SetFirstProgress(TutorialProgress.SkinshipResultMapDesc, null, true);
		SkinShipCardStatusMenu.SetSkinShipResultData(true, cardData, resultData);

		var parameters = new Dictionary<string, object>();
		parameters["open_menu"] = SceneId.SkinShipCardStatus;
		// The MainMenu load with open_menu set to SkinShipCardStatus is deferred into the FadeOut
		// callback.
		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadScene(AppState.MainMenu, parameters);
		});
	}

	/// <summary>
	/// 引数のコルーチンを開始
	/// </summary>
	void StartCoroutineFromArgs(object[] args)
	{
		// Reads args[0] without a length check, so an empty array throws IndexOutOfRangeException.
		StartCoroutine(MDGIMHCBMNL(args[0]));
	}

	/// <summary>
	/// メインメニューに移動
	/// </summary>
	static void LoadMainMenu()
	{
		var parameters = new Dictionary<string, object>();
		parameters.Add("open_menu", SceneId.MenuEmpty);
		parameters.Add("bgm_play", false);
		UnitySceneManager.LoadScene(AppState.MainMenu, parameters, false);
	}

	//--------------------------------------------------

	/// <summary>
	/// 現在の進捗
	/// </summary>
	public TutorialProgress CurrentProgress
	{
		// The stored int is cast directly. A value with no named member still converts, and
		// DispatchProgress then reaches its default branch.
		get { return (TutorialProgress)currentProgress; }
	}

	/// <summary>
	/// タッチガードを解除
	/// </summary>
	public void HideTouchGuard()
	{
		// Only clears the flag. ClearTouchGuard does the same.
		IsTouchGuardActive = false;
	}

	/// <summary>
	/// 確認結果の処理
	/// </summary>
	void HandleConfirmResponse(object[] args)
	{
		// The && short-circuits, so args[0] is read only when JKBEBHHCBAD returns false.
		// bool.Parse accepts only "True" or "False" in any letter case and throws FormatException
		// on any other text.
		if (ArrayUtility.JKBEBHHCBAD<object>(args) == false && bool.Parse(args[0].ToString()))
		{
			ScreenManager.FadeOut(LoadDownloadScene);
		}
		else
		{
			// On the other branch, OPMovieEnd is recorded before the download menu opens, with
			// LoadMenuEmpty as its callback.
			SetFirstProgress(TutorialProgress.OPMovieEnd, null, true);

			OpenDownloadMenu2(LoadMenuEmpty);
		}
	}

	/// <summary>
	/// スキンシップ結果説明
	/// </summary>
	void ShowSkinshipResultAfterClose()
	{
		// Stones are refreshed before the progress changes. ShowSkinshipResultDesc is passed as
		// the callback of the new step.
		RefreshCommonUiStones();
		SetFirstProgress(TutorialProgress.SkinshipResult, ShowSkinshipResultDesc, true);
	}

	/// <summary>
	/// クレジット表示
	/// </summary>
	public void CreditOptionOpen()
	{
		NBNPJBBDFEF(creditObject);
	}

	/// <summary>
	/// 初回処理を実行する
	/// </summary>
	public static void ProcessTutorialEvent(object[] args)
	{
		// Events that arrive before initialization are dropped silently.
		if (IsInitialized == false)
			return;
		Instance.TutorialProcess(args);
	}

	/// <summary>
	/// メインメニューに移動
	/// </summary>
	static void FadeToMainMenu()
	{
		// Builds the same parameters as LoadMainMenu, but only once FadeOut invokes the callback.
		ScreenManager.FadeOut(() => {
			var parameters = new Dictionary<string, object>();
			parameters.Add("open_menu", SceneId.MenuEmpty);
			parameters.Add("bgm_play", false);
			UnitySceneManager.LoadScene(AppState.MainMenu, parameters, false);
		});
	}

	/// <summary>
	/// バトル説明
	/// </summary>
	public void TutorialBattleDesc(BattleDescId descId)
	{
		// Each description id is shown at most once while battleDescShown keeps its values,
		// because the flag is set before the popup opens.
		if (battleDescShown[(int)descId] == false)
		{
			battleDescShown[(int)descId] = true;

			// The guard goes up before the popup, and HideTouchGuard is the popup's close
			// callback, so input stays blocked until the popup is dismissed. The enum name serves
			// as the localization key for the title and the numbered strings.
			ShowTouchGuard();
			var localizeKey = descId.ToString();
			PopupManager.ShowDescription(GetTutorialTitle(localizeKey), HideTouchGuard, LoadNumberedStrings(localizeKey));
		}
	}

	/// <summary>
	/// 初回チュートリアルのスキップ
	/// </summary>
	public static void BeginTutorialSkipCheck()
	{
		// Stops when the singleton is not initialized or the mission has ended.
		if (IsInitialized == false || (IsInitialized == true && Instance.isMissionEnded == true))
			return;

		Instance.MarkTutorialAcknowledged();
		// AdvanceTutorialStep runs as the callback under BeginnerMissionKey.
		Instance.MDDNPCKIDNP(BeginnerMissionKey, AdvanceTutorialStep);
	}

	void ApplyTutorialSkipProgress()
	{
		// Reached from DLEnd2. SkinshipMenuStart is recorded with false and then
		// SkinshipMenuStartDesc with true.
		SetFirstProgress(TutorialProgress.SkinshipMenuStart, null, false);
		SetFirstProgress(TutorialProgress.SkinshipMenuStartDesc, null, true);
	}

	/// <summary>
	/// 進捗段階が完了済みかどうか
	/// </summary>
	public static bool IsStepCompleted(ProgressStepInfo step)
	{
		if (IsInitialized == false)
			return true;
		// Same checks as IsSeccondProgress: true when uninitialized, otherwise true only after End
		// with the step flag set.
		if (IsNotEnded == false && (Instance.completedSteps[(int)step] == true))
			return true;
		return false;
	}

	/// <summary>
	/// クレジットを閉じて進捗を設定
	/// </summary>
	void HideCreditAndSetProgress()
	{
		NBNPJBBDFEF(creditObject);
		SetFirstProgress(TutorialProgress.SkinshipCardMap, null, false);
	}

	//--------------------------------------------------

	/// <summary>
	/// 初回攻略が終了していないかどうか
	/// </summary>
	public static bool IsNotEnded
	{
		// The tutorial counts as ended only once End has been recorded through IsFirstProgress.
		get { return IsFirstProgress(TutorialProgress.End) == false; }
	}

	/// <summary>
	/// スキップ確認の進捗を設定
	/// </summary>
	void SetSkipPromptProgress()
	{
		SetFirstProgress(TutorialProgress.BattleStart, LoadMenuEmptyAfterFade, true);
	}

	/// <summary>
	/// アイテム移動前の進捗を設定
	/// </summary>
	void SetTutorialCompleteProgress()
	{
		SetFirstProgress(TutorialProgress.BattleRun, null, true);
	}

	/// <summary>
	/// 初回攻略を終了する
	/// </summary>
	private void EndTutorialSession()
	{
		// The ScreenManager flag is set before End is recorded. The download flow starts and the
		// touch guard lifts only in the completion callback.
		ScreenManager.FNOHEOJKIOF = true;
		SetFirstProgress(TutorialProgress.End, () =>
		{
			GameFlowController.StartDownloadFlow(null);
			HideTouchGuard();
		}, true);
	}

	//--------------------------------------------------

	/// <summary>
	/// バトルシーンに移動
	/// </summary>
	void StartAreaBattle(object battleData)
	{
		// areaID is a const uint 0 and goes into the dictionary boxed as uint. Showing the guard
		// before the fade blocks input for the whole transition.
		var parameters = new Dictionary<string, object>();
		parameters.Add("battleData", battleData);
		const uint areaID = 0;
		parameters.Add("areaID", areaID);

		ShowTouchGuard();
		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadScene(AppState.RunningBattle, parameters, true);
		});
	}

	private IEnumerator BattleStartRoutine()
	{
		var routine = new BattleStartState();
		routine.Owner = this;
		return routine;
	}

	/// <summary>
	/// スキンシップADV開始
	/// </summary>
	void HandleSkinshipAdvStart(object[] args)
	{
		// args[0] must exist. The highlight effect is destroyed before SkinshipADVStart is
		// recorded, with EndSkinshipAdv as its callback.
		NBNPJBBDFEF(args[0]);
		Destroy(buttonAnimInstance);
		SetFirstProgress(TutorialProgress.SkinshipADVStart, EndSkinshipAdv, true);
		UserSession.JDCNIMDFHKM();
		UserSession.JPOBPDJCHLK();
	}

	private IEnumerator EndingRoutine()
	{
		var routine = new EmptyRoutineState();
		routine.Owner = this;
		return routine;
	}

	public static void StartLabelTutorial()
	{
		// Same early-return guard as BeginTutorialSkipCheck, but it calls LICHNHFOKCM and passes
		// SetSecondProgressAndHideGuard as the callback.
		if (IsInitialized == false || (IsInitialized == true && Instance.isMissionEnded == true))
			return;

		Instance.MarkTutorialAcknowledged();
		Instance.LICHNHFOKCM(BeginnerMissionKey, SetSecondProgressAndHideGuard);
	}

	/// <summary>
	/// ムービー終了後の処理
	/// </summary>
	void HandleMovieEndResponse(params object[] args)
	{
		// When the check passes, it fades to LoadMainMenu and returns. Otherwise it records
		// OPMovieEnd and waits for the download menu before loading the movie menu.
		if (ArrayUtility.JKBEBHHCBAD<object>(args) == false && bool.Parse(args[0].ToString()))
		{
			ScreenManager.FadeOut(LoadMainMenu);
			return;
		}

		SetFirstProgress(TutorialProgress.OPMovieEnd, null, true);
		ShowDownloadMenu(() =>
		{
			var parameters = new Dictionary<string, object>();
			parameters["next_menu"] = SceneId.MenuEmpty;
			// next_menu MenuEmpty and MovieFileName are passed together to LoadMenu for MenuMovie.
			parameters["file_name"] = MovieFileName;
			UnitySceneManager.LoadMenu(SceneId.MenuMovie, parameters, true);
		});
	}

	static void AdvanceTutorialStep()
	{
		// Uses BaseProgressIndex itself, where SetSecondProgressAndHideGuard uses the index one
		// below it.
		Instance.JOPKFJDMDJF(BaseProgressIndex, null);
		Instance.ClearTouchGuard();
	}

	/// <summary>
	/// ダウンロード画面を開く
	/// </summary>
	void ShowDownloadMenu(Action onDownloaded)
	{
		// The callbacks object captures onDownloaded and this manager. Its SetBusyFlag12 and
		// StartShort2DownloadAndNotify3 methods are what Init receives.
		var callbacks = new DownloadCallbacks();
		callbacks.OnDownloaded = onDownloaded;
		callbacks.Owner = this;
		downloadPending = false;
		// A new menu is instantiated on every call. It is parented to the scene root and hidden
		// before Init runs with the Chara category.
		downloadMenu = Instantiate<DownloadMenu>(m_DownloadMenuPrefab);
		UnitySceneManager.SetObjParentRoot(downloadMenu.gameObject);
		downloadMenu.Hide();
		downloadMenu.Init(callbacks.SetBusyFlag12, callbacks.StartShort2DownloadAndNotify3, DownloadMenu.DownloadCategory.Chara);
	}

	public static void StartDownloadTutorial()
	{
		if (IsInitialized == false || (IsInitialized == true && Instance.isMissionEnded == true))
			return;

		// Unlike the other two starters, this one calls HideScreenOverlay instead of
		// MarkTutorialAcknowledged, and it calls IADFKLGKNKO with CompleteSecondProgress as the
		// callback.
		Instance.HideScreenOverlay();
		Instance.IADFKLGKNKO(BeginnerMissionKey, CompleteSecondProgress);
	}

	/// <summary>
	/// バトルステージ選択に移動
	/// </summary>
	void LoadStageBattleSelect()
	{
		// Records the description step, then loads MainMenu directly rather than through FadeOut.
		SetFirstProgress(TutorialProgress.BattleStageSelectDesc, null, true);
		var parameters = new Dictionary<string, object>();
		parameters["open_menu"] = SceneId.MenuStageBattleSelect;
		UnitySceneManager.LoadScene(AppState.MainMenu, parameters, false);
	}

	void HandleSmallSkipPopup(object[] args)
	{
		// Reads args[1], so args must hold at least two elements.
		ShowPopupEffect(args[1], null, PopupSize.Small);
		SetFirstProgress(TutorialProgress.StoryChapterUnlock, null, true);
	}

	void ShowPopupWithArgs(object[] args)
	{
		// The context carries the arguments and this manager, so ShowBattleStartWaitTip can use
		// them once ShowStepPopup calls it back.
		var context = new DeferredFadeContext();
		context.Arguments = args;
		context.Manager = this;
		ShowStepPopup(context.ShowBattleStartWaitTip);
	}

	/// <summary>
	/// ユニオン選択ポップアップ
	/// </summary>
	void ShowUnionSelectPopup(object[] args)
	{
		var callbacks = new TutorialStepCallbacks();
		callbacks.Owner = this;
		// args[0].ToString() is the key looked up in MasterTable<UnionData>, and the Name found
		// there becomes the popup title.
		callbacks.StepKey = args[0].ToString();
		PopupManager.ShowPopupUnionSelect(MasterTable<UnionData>.Lookup(callbacks.StepKey).Name, TextLocalizer.GetText(TextKeys.IGKBHPOLBCG, string.Empty), callbacks.RegisterStepProgressGacha, 0);
	}

	private IEnumerator UnionSelectRoutine(object stepArgument)
	{
		var routine = new BuildStepState();
		routine.stepArgument = stepArgument;
		routine.owner = this;
		return routine;
	}

	public static void ProcessTutorialMessage(object[] args)
	{
		if (IsInitialized == false)
			return;
		// Same initialization guard as ProcessTutorialEvent, but it routes to DispatchProgress.
		Instance.DispatchProgress(args);
	}

	/// <summary>
	/// バトル結果の取得
	/// </summary>
	void RequestBattleResult()
	{
		// BattleRun is recorded before the request is sent. The response becomes resultData in the
		// scene parameters, which are used only once the fade completes.
		SetFirstProgress(TutorialProgress.BattleRun, null, true);
		Api.Request("tutorial/battleResult", null, (object response) =>
		{
			var state = new BattleResultState();
			state.Tutorial = this;
			state.SceneParams = new Dictionary<string, object>();
			state.SceneParams.Add("resultData", response);
			ScreenManager.FadeOut(state.HideUiLoadBattleAsyncGuardStopBgm);
		}, () => null);
	}

	public void SetStepIndex(uint stepId)
	{
		// Only stores the value. Nothing else happens here.
		currentStepId = stepId;
	}

	/// <summary>
	/// オブジェクトをタッチガードより前面に表示してタッチ可能にする
	/// </summary>
	public void SetObjectTouch(GameObject target)
	{
		// An existing Canvas is reused. With overrideSorting set, the nested Canvas draws at its
		// own sortingOrder, OverlaySortingOrder, instead of its parent's, and the GraphicRaycaster
		// lets it receive clicks.
		Canvas canvas = target.GetComponent<Canvas>();
		if (canvas == null)
			canvas = target.AddComponent<Canvas>();
		target.AddComponent<GraphicRaycaster>();
		canvas.overrideSorting = true;
		canvas.sortingOrder = OverlaySortingOrder;
	}

	/// <summary>
	/// 現在の進捗に応じた処理
	/// </summary>
	public void DispatchProgress(object[] args)
	{
		// Each progress value maps to one handler, and handlers usually record the next value
		// themselves, so one call handles only the step in effect at that moment.
		switch (CurrentProgress)
		{
			default:
				// Any unlisted value logs "info_time" followed by the number, for example
				// "info_time42".
				DebugLog.JPMIECKMBGL("info_time" + currentProgress);
				break;
			case TutorialProgress.SkinshipCardSelectStart: ShowSkinshipCardSelectStart(); break;
			case TutorialProgress.SkinshipCardSelect: RunTouchGuardedStep(args); break;
			case TutorialProgress.SkinshipCardSelectOK: CompleteSkinshipCardMap(); break;
			case TutorialProgress.SkinshipCardMap: OnSkinshipCardMap(args); break;
			case TutorialProgress.SkinshipItemTransfer: RunCallbackStep(args); break;
			case TutorialProgress.SkinshipItemTransferBef_1: OnItemTransferBeforeSelect(args); break;
			case TutorialProgress.SkinshipItemTransferAft_4: DJDNFCDODHN(args); break;
			case TutorialProgress.SkinshipItemTransferEnd: FinishHighlightStep(args); break;

			case TutorialProgress.StoryArmySelect: RequestMainStoryList(); break;
			case TutorialProgress.StoryArmySelectDesc: EGCILIEPJMA(args); break;
			case TutorialProgress.StoryChapterSelectDesc: RunStoryChapterSelect(args); break;
			case TutorialProgress.StoryChapterSelect: FIAOBLGHIFI(args); break;
			case TutorialProgress.StoryChapterOpen: ShowStoryChapterUnlock(args); break;
			case TutorialProgress.StoryChapterUnlock: ResetTutorialOverlay(); break;
			case TutorialProgress.StoryChapterUnlockAft: StartTutorialRoutine(); break;

			case TutorialProgress.BattleStageSelect: FadeOutToNextScene(); break;
			case TutorialProgress.BattleStageSelectDesc: StartDeferredStep(args); break;
			case TutorialProgress.BattleStageSelectOK: ICACBODIGJD(args); break;
			case TutorialProgress.BattleSupportSelect: QueueDeferredStep(args); break;
			case TutorialProgress.BattleStartWait: ShowBattleStartWait(args); break;
			case TutorialProgress.BattleStartOK: StartProgressMinus168(); break;

			case TutorialProgress.CreditStart: FadeOutToMainMenu(); break;
			case TutorialProgress.CreditDesc: OnCreditDesc(args); break;
			case TutorialProgress.CreditOptionBtActive: StartCoroutineFromArgs(args); break;
			case TutorialProgress.CreditMenuDesc: ODOBHFBJDIM(args); break;
			case TutorialProgress.CreditEnd: ShowReviewDescription(); break;

			case TutorialProgress.BattleEnd: RequestBattleResult(); break;
			case TutorialProgress.BattleResultLevelUp: StartTouchGuardCoroutine(); break;
			case TutorialProgress.BattleResultMission: BeginTutorialRun(); break;
			case TutorialProgress.BattleResultEnd: ShowPopupAndSetProgress(); break;

			case TutorialProgress.UnionSelectStart: RunFadeOutStep(); break;
			case TutorialProgress.UnionSelect: ShowUnionSelectPopup(args); break;
			case TutorialProgress.UnionSelectDesc: StartLoadRoutine(); break;

			case TutorialProgress.PrologueADV: OnLoginResult(args); break;
			case TutorialProgress.PrologueADVEnd: HandleConfirmResponse(args); break;
			case TutorialProgress.OPMovie: HandleMovieEndResponse(args); break;
			case TutorialProgress.DateDL: KHNBGDLJPGK(args); break;
			case TutorialProgress.DLEnd: ShowCommonUiTutorial(); break;
			case TutorialProgress.GachaResult: ExecuteGachaTutorial(args); break;
			case TutorialProgress.Story_0_1_Run: ApplyPausedProgress(); break;
			case TutorialProgress.DateDL2: NCHAAGFJCHI(args); break;
			case TutorialProgress.DLEnd2: ApplyTutorialSkipProgress(); break;
			case TutorialProgress.GachaResultMenu: HighlightSmallTarget(args); break;
			case TutorialProgress.SkinshipADVStart: StartSkinshipAdvStep(); break;
			case TutorialProgress.SkinshipADVRun: StartReviewProgress(); break;
			case TutorialProgress.SkinshipResult: ShowSkinshipResult(); break;
			case TutorialProgress.SkinshipResultMapDesc: ShowTouchGuardDescription(); break;
			case TutorialProgress.BattleTypeSelect: ShowBattleResultLevelUp(args); break;
			case TutorialProgress.BattleTypeSelectDesc: PEJCKPBNNKF(args); break;
			case TutorialProgress.BattleStart: RequestFirstLoad(); break;
			case TutorialProgress.BattleRun: SetBattleEndProgress(); break;
			case TutorialProgress.StoryTypeSelectDesc: ShowStoryTypeSelectDesc(args); break;
			case TutorialProgress.ReviewMenuStart: FadeOutToMainMenuReview(); break;
			case TutorialProgress.Story_0_1_End: SetStory01Complete(); break;
			case TutorialProgress.ReviewMenuDesc: ResetBattleProgress(); break;
			// Once End is reached, dispatched events are ignored.
			case TutorialProgress.End: break;
		}
	}

	private void FadeOutAndReturn()
	{
		// LoadLoginBonusScene runs as the FadeOut callback.
		ScreenManager.FadeOut(LoadLoginBonusScene);
	}

	private IEnumerator ObjectRoutine(GameObject target)
	{
		// Same factory pattern as the other routines: the state gets the target object and this
		// manager and runs only after it is passed to StartCoroutine.
		var routine = new HighlightRoutineState();
		routine.target = target;
		routine.manager = this;
		return routine;
	}

	//--------------------------------------------------

	/// <summary>
	/// タッチガードを解除
	/// </summary>
	public void ClearTouchGuard()
	{
		IsTouchGuardActive = false;
	}
}
