/*
 * Drives the tutorial by a single integer progress value, currentProgress, which only
 * SetFirstProgress writes here. DispatchProgressStep reads that value and runs the handler for the
 * current step; most handlers record the next step through SetFirstProgress and then show a popup,
 * highlight a control, call the server or fade out and load a scene. Small context objects
 * (DeferredFadeContext, NavigationHandlers, ConditionalFadeContext and others) carry arguments and
 * the manager into callbacks that run after a fade, popup or request finishes. The highlight
 * helpers share buttonAnimInstance and creditObject, so only one highlight effect is held at a
 * time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// チュートリアル系の処理をまとめてここで処理します
/// </summary>
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private void QueueDeferredStep(object[] args)
	{
		// The context keeps args and this manager alive until the popup calls
		// ActivateFirstTipSmall, so the step runs later with the arguments given now.
		DeferredFadeContext context = new DeferredFadeContext();
		context.Arguments = args;
		context.Manager = this;
		ShowStepPopup(context.ActivateFirstTipSmall);
	}

	private void ApplyUserItemData(object response)
	{
		// The item list goes into the session first, and bonusPoints is then read back from the
		// session; the stones refresh runs last so it shows the values assigned here.
		DataReader reader = new DataReader(response);
		List<UserItem> itemList = reader.GetObjectList<UserItem>("userItemDataList", null);
		UserSession.SetUserItemList(itemList);
		bonusPoints = UserSession.BonusPoint;
		stoneCount = reader.GetValue<int>("stone");
		defaultBp = reader.GetValue<int>("user_max_bp");
		bpAmount = reader.GetValue<int>("user_bp");
		RefreshCommonUiStones();
	}

	public static void SetBackKeyLock(ProgressStepInfo step)
	{
		// The back key is locked or unlocked depending on IsSeccondProgress for the given step.
		InputManager.BackKeyEventLock(IsSeccondProgress(step));
	}

	private IEnumerator BuildStepCoroutine(object stepArgument)
	{
		// The state object is returned as the IEnumerator itself, carrying the argument and owner;
		// nothing runs until a caller iterates or starts it.
		BuildStepState state = new BuildStepState();
		state.stepArgument = stepArgument;
		state.owner = this;
		return state;
	}

	private void BeginSkinShipTutorial()
	{
		// SkinshipADVRun is recorded without a server send before the result request, so the local
		// step has already moved on when OpenSkinShipResult runs.
		SetFirstProgress(TutorialProgress.SkinshipADVRun, null, false);
		RequestSkinshipResult(OpenSkinShipResult);
	}

	public TutorialProgress ReadProgressState()
	{
		// Casts the raw stored integer back to the enum; ReadProgressStep does the same.
		return (TutorialProgress) currentProgress;
	}

	/// <summary> ガチャ画面で演出スキップしてリザルト表示</summary>
	/// <param name="args">パラメータ</param>
	private void ExecuteGachaTutorial(object[] args)
	{
		SetFirstProgress(TutorialProgress.GachaResultMenu, null, true);
		RefreshCommonUiStones();
		// A null args array falls back to "0"; a non-null array must hold at least one entry. If
		// TryParse fails, idNumber stays 0, so the request is still sent, with 0.
		string gachaId = (args != null) ? args[0].ToString() : "0";
		int idNumber = 0;
		int.TryParse(gachaId, out idNumber);
		var ht = new Hashtable();
		ht["mstUnionID"] = idNumber;
		Api.Request(
			"tutorial/gachaExec",
			ht,
			(response) =>
			{
				// On success the response is wrapped in a PopupDataModel under gachaResultList,
				// and the result animation opens only after the fade out completes.
				CharaLinkContext context = new CharaLinkContext();
				context.manager = this;
				PopupDataModel result = new PopupDataModel(response);
				context.parameters = new Dictionary<string, object>();
				context.parameters["gachaResultList"] = result;
				ScreenManager.FadeOut(context.OpenGachaResultAnimation);
			},
			() => null);
	}

	private void FinishHighlightStep(object[] args)
	{
		// The highlight on args[0] is released and the particle effect destroyed before the step
		// moves to SkinshipADVStart, whose callback EndSkinshipAdv may run during SetFirstProgress
		// itself.
		ReleaseHighlightTarget(args[0]);
		Destroy(buttonAnimInstance);
		SetFirstProgress(TutorialProgress.SkinshipADVStart, EndSkinshipAdv, true);
		UserSession.ClearSkinshipSelection();
		UserSession.SaveLocalData();
	}

	private static IEnumerator EmptyCoroutine2()
	{
		return null;
	}

	private void StartDeferredStep(object[] args)
	{
		// Same pattern as QueueDeferredStep, but the popup later calls
		// ApplyTarget0MiddleBattleStageSelectOK with the stored args.
		DeferredFadeContext context = new DeferredFadeContext();
		context.Arguments = args;
		context.Manager = this;
		ShowStepPopup(context.ApplyTarget0MiddleBattleStageSelectOK);
	}

	private void PrepareVoiceDownload(object response)
	{
		ConditionalSceneLoader loader = new ConditionalSceneLoader();
		// Story_0_1_Run is recorded before the response is read, so the step is saved even if
		// building the parameters below fails.
		SetFirstProgress(TutorialProgress.Story_0_1_Run, null, true);
		DataReader reader = new DataReader(response);
		loader.SceneParams = new Dictionary<string, object>();
		loader.SceneParams.Add("path", reader.GetValue<string>("jp.clinks.lib.gcm.GcmManager"));
		loader.SceneParams.Add("bgm_play", SceneId.MenuStageBattleSelect);
		loader.SceneParams.Add("sumPoint", reader.GetObjectList<RewardPresentEntry>("", null));
		loader.SceneParams.Add("一体どうなさったんです？", StoryScene.StoryCategory.CARD);
		loader.SceneParams.Add("MenuPrefabs/TroopItem2", reader.GetValue<uint>("m m"));
		loader.SceneParams.Add("userID", reader.GetValue<uint>("type"));
		Dictionary<string, object> backData = new Dictionary<string, object>();
		backData.Add("mst_chara_id", true);
		loader.SceneParams.Add("In", backData);
		// The touch guard is hidden before the voice check, and the loader decides in its callback
		// whether to download voice data or load the scene.
		HideTouchGuard();
		loader.Host = new ScreenData(reader.GetValue<object>("00000"));
		VoiceDataManager.CheckVoiceAvailable(loader.Host, loader.TransitionToDownloadOrLoad8Sync);
	}

	private void QueueSceneStep()
	{
		ShowStepPopup(EndTutorialSession);
	}

	/// <summary> 連合艦隊編成説明 </summary>
	private void RunFadeTutorialStep()
	{
		// Callback is assigned before either branch, so RunCallbackOne always finds it non-null
		// when the fade completes.
		NavigationHandlers context = new NavigationHandlers();
		SetFirstProgress(TutorialProgress.UnionSelectDesc, null, true);
		context.Callback = LoadMainMenuUnionSelect;

		// If the screen has already finished fading out, the scene loads at once instead of
		// waiting for a second fade.
		if (ScreenManager.CurrentState == ScreenManager.ScreenState.FinishFadeOut)
		{
			context.Callback();
		}
		else
		{
			ScreenManager.FadeOut(context.RunCallbackOne);
		}
	}

	/// <summary> 連合艦隊の編成 </summary>
	private void RunFadeOutStep()
	{
		// Same flow as RunFadeTutorialStep, but the state is read with GetState and compared with
		// FadeOut rather than FinishFadeOut.
		NavigationHandlers context = new NavigationHandlers();
		SetFirstProgress(TutorialProgress.UnionSelectDesc, null, true);
		context.Callback = LoadMainMenuUnionSelect;

		// 途中でキャンセルして、戻って来た場合はフェードアウトしてる状態になる
		if (ScreenManager.GetState() == ScreenManager.ScreenState.FadeOut)
		{
			// そのまま進める
			context.Callback();
		}
		else
		{
			ScreenManager.FadeOut(context.RunCallbackTwo);
		}
	}

	private void ScheduleDelayedProgress()
	{
		// DateDL2 is kept local only; RunNextTutorialStep runs at once unless the value needs a
		// server send, and sendToServer is false here.
		SetFirstProgress(TutorialProgress.DateDL2, RunNextTutorialStep, false);
	}

	public void AddOverrideCanvas(GameObject target)
	{
		// An existing Canvas is reused; a new one is added only when the target has none.
		Canvas canvas = target.GetComponent<Canvas>();
		if (canvas == null)
		{
			canvas = target.AddComponent<Canvas>();
		}

		// The GraphicRaycaster lets the raised canvas keep receiving clicks, and overrideSorting
		// with OverlaySortingOrder draws the target above its parent canvas.
		target.AddComponent<GraphicRaycaster>();
		canvas.overrideSorting = true;
		canvas.sortingOrder = OverlaySortingOrder;
	}

	private void MarkStoryZeroEnd()
	{
		SetFirstProgress(TutorialProgress.Story_0_1_End, null, true);
	}

	public void MarkTutorialAcknowledged()
	{
		IsTouchGuardActive = true;
	}

	public TutorialProgress ReadProgressStep()
	{
		return (TutorialProgress) currentProgress;
	}

	/// <summary>
	/// Particle表示
	/// </summary>
	/// <param name="target">移動する対象</param>
	/// <param name="parent">親子関係をつける親</param>
	/// <param name="buttonSize">ボタンの大サイズ</param>
	private void ShowPopupEffect(object target, Transform parent = null, PopupSize buttonSize = PopupSize.Small)
	{
		// The as cast yields null for anything that is not a GameObject, so target must be one:
		// SpawnHighlightEffect dereferences it. creditObject is set here so the step handlers can
		// later reset or update the same object.
		GameObject tmp = target as GameObject;
		creditObject = tmp;
		SpawnHighlightEffect(tmp, parent, buttonSize);
		AddOverrideCanvas(tmp);
	}

	private static IEnumerator NullCoroutine()
	{
		return null;
	}

	private void ShowStoryChapterUnlock(object[] args)
	{
		// The highlight is shown before the step is recorded, so it is visible while
		// SetFirstProgress talks to the server.
		HighlightTarget(args[0], null, PopupSize.Small);
		SetFirstProgress(TutorialProgress.StoryChapterUnlock, null, true);
	}

	private static void OpenSkinShipResult(SkinshipResultData result, CardData4 card)
	{
		SceneLoader loader = new SceneLoader();
		// The result data is stored on the status menu before the scene loads, so the menu named
		// by back_menu can show it on return.
		SkinShipCardStatusMenu.SetSkinShipResultData(true, card, result);

		loader.parameters = new Dictionary<string, object>();
		loader.parameters.Add("story_name", result.Script);
		loader.parameters.Add("type", StoryScene.StoryCategory.SKINSHIP);
		loader.parameters.Add("back_menu", SceneId.SkinShipCardStatus);
		ScreenManager.FadeOut(loader.LoadStorySceneStackedA);
	}

	private void OpenDownloadMenu2(Action onDownloaded)
	{
		// The callbacks object holds onDownloaded and this manager until the download menu reports
		// back.
		DownloadCallbacks callbacks = new DownloadCallbacks();
		callbacks.OnDownloaded = onDownloaded;
		callbacks.Owner = this;

		// 初期化
		downloadPending = false;

		// The menu is attached to the root transform and hidden before the download starts, so it
		// does its work without being shown.
		downloadMenu = Instantiate(m_DownloadMenuPrefab);
		UnitySceneManager.AttachToRootTransform(downloadMenu.gameObject);
		downloadMenu.Hide();
		downloadMenu.DownloadWithoutRequest(
			callbacks.ClearBusyFlag6,
			callbacks.StartKind8DownloadAndNotify4,
			DownloadMenu.DownloadCategory.Chara);
	}

	private IEnumerator BuildPopupCoroutine(GameObject target)
	{
		// Like BuildStepCoroutine, the returned state object is the enumerator and carries the
		// target and manager.
		HighlightRoutineState state = new HighlightRoutineState();
		state.target = target;
		state.manager = this;
		return state;
	}

	private void StartMissionStep()
	{
		SetFirstProgress(TutorialProgress.StoryTypeSelect, RunTutorialProcess2, true);
	}

	public static bool CheckBackKeyAllowed()
	{
		// Returns true immediately when the manager is not initialized or the mission has already
		// ended.
		if (!IsInitialized || (IsInitialized && Instance.isMissionEnded))
		{
			return true;
		}

		// On the first back press after initialization, a fade and a download scene load are
		// scheduled and isMissionEnded is set, so later presses take the early return. Every path
		// returns true.
		ScreenManager.FadeOutAndRun(LoadDownloadScene2);
		Instance.isMissionEnded = true;
		return true;
	}

	private void StartBeginnerStep()
	{
		SetFirstProgress(TutorialProgress.PrologueADV, null, false);
	}

	private void QueueSimpleStep(object response)
	{
		BattleResultState state = new BattleResultState();
		state.Tutorial = this;
		state.SceneParams = new Dictionary<string, object>();
		state.SceneParams.Add("on", response);
		ScreenManager.FadeOutAndRun(state.HideUiLoadLengthSyncRefreshMuteBgm);
	}

	private void ConditionalFadeAndRun(int argInt, SceneId argValue, Dictionary<string, object> argMap, object[] args)
	{
		ConditionalFadeContext context = new ConditionalFadeContext();
		context.ArgInt = argInt;
		context.ArgValue = argValue;
		context.ArgMap = argMap;

		// Null or empty args means fade. Otherwise args[0] must be text that bool.Parse accepts:
		// for args {"false"} the load runs at once without a fade, and any other text throws
		// FormatException.
		bool isFade = ArrayUtility.IsNullOrEmpty<object>(args) || bool.Parse(args[0].ToString());

		// A null map is replaced with an empty dictionary so LoadDownloadScene always receives
		// one.
		if (context.ArgMap == null)
		{
			context.ArgMap = new Dictionary<string, object>();
		}

		Action callback = context.LoadDownloadScene;

		if (isFade)
		{
			ScreenManager.FadeOut(callback);
		}
		else
		{
			callback();
		}
	}

	/// <summary> サーバのチュートリアル進捗を反映する</summary>
	public CustomYieldInstruction SetFirstProgress(TutorialProgress progress, Action onComplete = null, bool sendToServer = true)
	{
		ProgressContext context = new ProgressContext();
		context.completion = onComplete;
		context.manager = this;
		context.minimum = (int) progress;

		// The tracking event fires only when the step value actually changes, so recording the
		// same step again sends nothing.
		if (currentProgress != context.minimum)
		{
			AppsFlyerTracker.TrackPurchaseCurrency(AppsFlyerTracker.TrackedEvent.af_tutorial, context.minimum.ToString());
		}

		if (progress == TutorialProgress.End)
		{
			AppsFlyerTracker.SendPurchaseEvent(AppsFlyerTracker.TrackedEvent.af_tutorial_end, string.Empty);
		}

		// A step goes to the server when its integer value, written in decimal, ends in "01", or
		// when it is End. For example, a value of 1201 gives "1201" and is sent, while 1202 is
		// not.
		bool isServerStep = context.minimum.ToString().EndsWith("01", StringComparison.CurrentCulture) ||
							progress == TutorialProgress.End;

		// With sendToServer false even a server step falls through to the local update below, so
		// the caller chooses whether a qualifying step is sent.
		if (isServerStep && sendToServer)
		{
			ProgressHandler handler = new ProgressHandler();
			handler.context = context;
			handler.succeeded = false;

			Hashtable ht = new Hashtable();
			ht["progress"] = context.minimum;
			Api.Request("tutorial/progress", ht, handler.CompleteSuccessfully, handler.StartIdle, false);
			// On this path currentProgress is not written here and onComplete is left to the
			// handler; the caller gets a WaitUntil that finishes when handler.IsCompleted becomes
			// true.
			return new WaitUntil(handler.IsCompleted);
		}

		// The local path updates the step and runs the callback synchronously before returning
		// null, so a caller that yields on the result does not wait.
		currentProgress = context.minimum;
		if (context.completion != null)
		{
			context.completion();
		}

		return null;
	}

	private void FinishDestroyedStep(object[] args)
	{
		// Unlike FinishHighlightStep, this releases args[1] with the alternate release, so args
		// needs at least two entries, and the step is not sent to the server.
		ReleaseHighlightTargetAlt(args[1]);
		Destroy(buttonAnimInstance);
		SetFirstProgress(TutorialProgress.SkinshipADVStart, EndSkinshipAdv, false);
		UserSession.ClearSkinshipSelectionAlt();
		UserSession.SaveLocalData();
	}

	public void DispatchProgressStep(object[] args)
	{
		// The step read here is the value last written by SetFirstProgress; handlers below usually
		// record a new step, so the next dispatch moves on.
		TutorialProgress step = (TutorialProgress) currentProgress;
		switch (step)
		{
			case TutorialProgress.SkinshipCardSelectStart:
				ShowSkinshipCardSelectStart();
				break;
			case TutorialProgress.SkinshipCardSelect:
				RunTouchGuardedStep(args);
				break;
			case TutorialProgress.SkinshipCardSelectOK:
				HideCreditAndSetProgress();
				break;
			case TutorialProgress.SkinshipCardMap:
				OnSkinshipCardMap(args);
				break;
			case TutorialProgress.SkinshipItemTransfer:
				RunCallbackStep(args);
				break;
			case TutorialProgress.SkinshipItemTransferBef_1:
				OnItemTransferAfterSelect(args);
				break;
			case TutorialProgress.SkinshipItemTransferAft_4:
				OnItemTransferAfter(args);
				break;
			case TutorialProgress.SkinshipItemTransferEnd:
				HandleSkinshipAdvStart(args);
				break;
			case TutorialProgress.StoryArmySelect:
				RequestMainStoryList();
				break;
			case TutorialProgress.StoryArmySelectDesc:
				HandleStoryArmySelectDesc(args);
				break;
			case TutorialProgress.StoryChapterSelectDesc:
				RunStoryChapterSelect(args);
				break;
			case TutorialProgress.StoryChapterSelect:
				HandleStoryChapterSelect(args);
				break;
			case TutorialProgress.StoryChapterOpen:
				ShowStoryChapterUnlock(args);
				break;
			case TutorialProgress.StoryChapterUnlock:
				ShowStoneCommonUi();
				break;
			case TutorialProgress.StoryChapterUnlockAft:
				StartTutorialRoutine();
				break;
			case TutorialProgress.BattleStageSelect:
				FadeOutToFirstScene();
				break;
			case TutorialProgress.BattleStageSelectDesc:
				StartDeferredStep(args);
				break;
			case TutorialProgress.BattleStageSelectOK:
				HandleBattleStageSelectOk(args);
				break;
			case TutorialProgress.BattleSupportSelect:
				QueueDeferredStep(args);
				break;
			case TutorialProgress.BattleStartWait:
				ShowBattleStartWait(args);
				break;
			case TutorialProgress.BattleStartOK:
				ResetBattleStart();
				break;
			case TutorialProgress.PrologueADV:
				// PrologueADV and PrologueADVEnd share one handler.
				HandleConfirmResponse(args);
				break;
			case TutorialProgress.PrologueADVEnd:
				HandleConfirmResponse(args);
				break;
			case TutorialProgress.OPMovie:
				HandleMovieEndResponse(args);
				break;
			case TutorialProgress.OPMovieEnd:
				StartDateDownload();
				break;
			case TutorialProgress.DateDL:
				HandleDateDownload(args);
				break;
			case TutorialProgress.UnionSelectStart:
				RunFadeTutorialStep();
				break;
			case TutorialProgress.DLEnd:
				ShowBattleCommonUi();
				break;
			case TutorialProgress.UnionSelect:
				ShowUnionSelectPopup(args);
				break;
			case TutorialProgress.UnionSelectDesc:
				StartUnionSelectRoutine();
				break;
			case TutorialProgress.GachaResult:
				ExecuteGachaTutorial(args);
				break;
			case TutorialProgress.GachaResultMenu:
				HighlightSmallAndPlay(args);
				break;
			case TutorialProgress.Story_0_1_Start:
				FadeOutToSkinshipScene();
				break;
			case TutorialProgress.Story_0_1_Run:
				MarkStoryZeroEnd();
				break;
			case TutorialProgress.Story_0_1_End:
				SetStory01Complete();
				break;
			case TutorialProgress.DateDL2:
				HandleDateDownload2(args);
				break;
			case TutorialProgress.DLEnd2:
				ShowSkinshipMenuProgress();
				break;
			case TutorialProgress.SkinshipMenuStart:
				FadeOutAndReturn();
				break;
			case TutorialProgress.SkinshipMenuStartDesc:
				HandleSkinshipMenuStartDesc(args);
				break;
			case TutorialProgress.SkinshipADVStart:
				BeginSkinShipTutorial();
				break;
			case TutorialProgress.SkinshipADVRun:
				StartReviewProgress();
				break;
			case TutorialProgress.SkinshipADVEnd:
				AdvanceToSkinshipResult();
				break;
			case TutorialProgress.SkinshipResult:
				OpenStoryStep();
				break;
			case TutorialProgress.SkinshipResultMapDesc:
				ShowTouchGuardDescription();
				break;
			case TutorialProgress.BattleTypeSelect:
				ShowBattleResultLevelUp(args);
				break;
			case TutorialProgress.BattleTypeSelectDesc:
				HandleBattleTypeSelectDesc(args);
				break;
			case TutorialProgress.BattleStart:
				RequestBattleGenerator();
				break;
			case TutorialProgress.BattleRun:
				SetBattleEndProgress();
				break;
			case TutorialProgress.BattleEnd:
				RequestBattleResult();
				break;
			case TutorialProgress.BattleResultLevelUp:
				StartTouchGuardCoroutine();
				break;
			case TutorialProgress.BattleResultMission:
				StartCoroutineStep();
				break;
			case TutorialProgress.BattleResultEnd:
				StartMissionStep();
				break;
			case TutorialProgress.StoryTypeSelect:
				ShowStoryTypeSelect(args);
				break;
			case TutorialProgress.StoryTypeSelectDesc:
				ShowStoryTypeSelectDesc(args);
				break;
			case TutorialProgress.CreditStart:
				FadeOutToMainMenu();
				break;
			case TutorialProgress.CreditDesc:
				ShowMiddlePopupStep(args);
				break;
			case TutorialProgress.CreditOptionBtActive:
				StartCoroutineFromArgs(args);
				break;
			case TutorialProgress.CreditMenuDesc:
				HandleCreditMenuDesc(args);
				break;
			case TutorialProgress.CreditEnd:
				ShowReviewDescription();
				break;
			case TutorialProgress.ReviewMenuDesc:
				QueueSceneStep();
				break;
			// End is a known final step and does nothing, so it never reaches the default log.
			case TutorialProgress.End:
				break;
			default:
				// Any value with no case only logs the raw integer and leaves the step unchanged.
				DebugLog.Log("八" + currentProgress);
				break;
		}
	}

	private void OpenStoryStep()
	{
		RequestSkinshipResult(ShowSkinshipResult);
	}

	/// <summary> タッチパーティクルの表示 </summary>
	/// <param name="target">表示する対象</param>
	/// <param name="parent">親オブジェクト</param>
	/// <param name="buttonSize">キーサイズ</param>
	private void SpawnHighlightEffect(GameObject target, Transform parent, PopupSize buttonSize)
	{
		// The previous effect is destroyed first, so buttonAnimInstance holds at most one effect.
		if (null != buttonAnimInstance)
		{
			Destroy(buttonAnimInstance);
		}

		// Passing false keeps the prefab's local transform relative to the target, and scale and
		// position are then reset so the effect sits on the target's origin.
		buttonAnimInstance = Instantiate(m_ButtonAnimParticle, target.transform, false);
		buttonAnimInstance.transform.localScale = Vector3.one;
		buttonAnimInstance.transform.localPosition = Vector3.zero;

		EffectGroup group = buttonAnimInstance.AddComponent<EffectGroup>();

		// Only Small, Middle and Big are scaled; Tier3, Tier5, Tier7 and any other size keep the
		// prefab's scale.
		switch (buttonSize)
		{
			case PopupSize.Small:
				group.ScaleParticles3(1787f);
				break;
			case PopupSize.Middle:
				group.ScaleParticles8(373f);
				break;
			case PopupSize.Big:
				group.ScaleParticles6(1897f);
				break;
			default:
				break;
		}

		group.RestartRoutine2(true);
	}

	private void ShowMiddlePopupStep(object[] args)
	{
		// The popup is queued before the highlight, and the touch guard is shown last so it covers
		// the screen once both are in place.
		ShowStepPopup(ShowCreditOptionActive);
		ShowPopupEffect(args[0], null, PopupSize.Middle);
		ShowTouchGuard();
	}

	private void StartSkinshipAdvStep()
	{
		// Unlike BeginSkinShipTutorial, this sends SkinshipADVRun to the server when the value
		// qualifies.
		SetFirstProgress(TutorialProgress.SkinshipADVRun, null, true);
		RequestSkinshipResult(OpenSkinShipResult);
	}

	private void StartCoroutineStep()
	{
		HideScreenOverlay();
		StartCoroutine(HeaderWaitCoroutine());
	}

	private void ReceiveBeginnerReward(object response)
	{
		CharaLinkContext context = new CharaLinkContext();
		context.manager = this;
		PopupDataModel result = new PopupDataModel(response);
		context.parameters = new Dictionary<string, object>();
		// The response wrapper is stored under this key and the menu opens only after the
		// alternate fade finishes.
		context.parameters["mission/receiveBeginnerMissionReward"] = result;
		ScreenManager.FadeOutAndRunAlt(context.OpenMenuVariantM);
	}

	private static void LoadArmyMenu()
	{
		Dictionary<string, object> param = new Dictionary<string, object>();
		param["open_menu"] = SceneId.ArmySelect;
		UnitySceneManager.LoadScene(AppState.MainMenu, param, true);
	}

	private void QueueDeferredTransition()
	{
		ShowStepPopup(StartReviewMenu);
	}

	private void RequestMainStory()
	{
		var ht = new Hashtable();
		ht["masterVersion"] = UserSession.MasterVersion;
		Api.Request(
			"tutorial/selectMainStory",
			ht,
			(response) =>
			{
				ConditionalSceneLoader loader = new ConditionalSceneLoader();
				// The step is recorded before the story parameters are built; the touch guard is
				// hidden before the voice check decides between the story scene and its loading
				// path.
				SetFirstProgress(TutorialProgress.Story_0_1_Run, null, true);
				DataReader json = new DataReader(response);
				loader.SceneParams = new Dictionary<string, object>();
				loader.SceneParams.Add("story_name", json.GetValue<string>("scriptName"));
				loader.SceneParams.Add("back_menu", SceneId.MenuEmpty);
				loader.SceneParams.Add("first_rewards", json.GetObjectList<RewardPresentEntry>("rewardDataList", null));
				loader.SceneParams.Add("type", StoryScene.StoryCategory.MAIN);
				loader.SceneParams.Add("story_id", json.GetValue<uint>("chapter_id"));
				loader.SceneParams.Add("id", json.GetValue<uint>("mst_union_id"));
				Dictionary<string, object> backData = new Dictionary<string, object>();
				backData.Add("bgm_play", false);
				loader.SceneParams.Add("back_data", backData);
				HideTouchGuard();
				loader.Host = new ScreenData(json.GetValue<object>("voiceDownloadData"));
				VoiceDataManager.CheckVoiceAvailable(loader.Host, loader.TransitionToStoryOrLoadStoryAsync);
			},
			() => null);
	}

	private void ShowCardFrame(object response)
	{
		AreaBattleState state = new AreaBattleState();
		state.SceneParams = new Dictionary<string, object>();
		state.SceneParams.Add("mst_union_id", response);
		// The frame id is always 0 here.
		uint frameId = 0u;
		state.SceneParams.Add("card_frame_name/", frameId);
		ShowTouchGuard();
		ScreenManager.FadeOutAndRun(state.HideUiLoadBootAsync);
	}

	private void InitSlotFlags()
	{
		// A fresh array of eight false flags is created on every call, so flags from an earlier
		// battle are dropped before BattleStart is recorded.
		battleDescShown = new bool[8];
		SetFirstProgress(TutorialProgress.BattleStart, SetTutorialCompleteProgress, false);
	}

	private void ReturnToMainMenu()
	{
		// The step is recorded before the scene load so it is saved before the scene changes.
		SetFirstProgress(TutorialProgress.SkinshipMenuStartDesc, null, true);
		Dictionary<string, object> param = new Dictionary<string, object>();
		param["open_menu"] = SceneId.MainMenu;
		UnitySceneManager.LoadScene(AppState.MainMenu, param, false);
	}
}
