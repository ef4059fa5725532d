/*
 * Declares the tutorial's enums and a set of one-line members that forward to other
 * TutorialManager methods. ProgressStepInfo indexes the optional step tutorials, TutorialProgress
 * encodes the first-run states as grouped numeric codes, and PopupSize and BattleDescId name popup
 * sizes and battle descriptions. Many forwarders share a target, so ShowBattleDescription,
 * RemoveCanvasComponents, ShowStepPopup, SetSeccondProgress and the step handlers do the work
 * behind several names. Static fields cache delegates, and ConditionalSceneLoader picks which
 * scene to open from a flag.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	public enum ProgressStepInfo : int
	{
		SkinshipAwaking,
		SkinshipSeparation,
		BattleLoss,
		BattleSpecialQuest,
		BattlePvP,
		StoryCorrelation,
		GachaArmy,
		EditUnit,
		EventRaid,
		Friend,
		UnionBattle,
		/// <summary>
		/// Max follows UnionBattle (10), so it equals 11, the number of steps listed before it.
		/// </summary>
		Max,

		// Names the friend-list screens lock the back key by: the friend dialog tutorial.
		IllustratedBook = Friend, BackFollowPopup = Friend, BreakPlayerPopup = Friend,
		/// <summary>
		/// Every alias here has Friend's value 9, so it compares equal to Friend, and ToString on
		/// that value may return any of these names.
		/// </summary>
		MultiFlowEventRewardCardChangeClose = Friend, LastVolumeQuestDialogCardChangeClose = Friend, FriendListDetailClose = Friend
	}

	/// <summary>
	/// Codes group by hundred-thousands and thousands, and unnumbered members count up from the one
	/// before: PrologueADVEnd is 101002 and UnionSelect is 201003.
	/// </summary>
	public enum TutorialProgress : int	//Tutorial states
	{
		PrologueADV = 101001,

		PrologueADVEnd,

		OPMovie = 102001,

		OPMovieEnd,

		DateDL = 103001,

		DLEnd,

		UnionSelectStart = 201001,

		UnionSelectDesc,

		UnionSelect,

		GachaResult = 202001,

		GachaResultMenu,

		Story_0_1_Start = 203001,

		Story_0_1_Run,

		Story_0_1_End = 204001,

		DateDL2 = 205001,

		DLEnd2,

		SkinshipMenuStart = 301001,

		SkinshipMenuStartDesc,

		SkinshipCardSelectStart = 302001,

		SkinshipCardSelect,

		SkinshipCardSelectOK,

		SkinshipCardMap,

		SkinshipItemTransfer,

		/// <summary>
		/// Counting from SkinshipCardSelectStart (302001), this is 302006; the gap up to 302013
		/// holds no names.
		/// </summary>
		SkinshipItemTransferBef_1,

		SkinshipItemTransferAft_4 = 302013,

		SkinshipItemTransferEnd,

		SkinshipADVStart = 303001,

		SkinshipADVRun,

		SkinshipADVEnd = 304001,

		SkinshipResult = 305001,

		SkinshipResultMapDesc,

		BattleTypeSelect = 402001,

		BattleTypeSelectDesc,

		BattleStageSelect = 403001,

		BattleStageSelectDesc,

		BattleStageSelectOK,

		BattleSupportSelect,

		BattleStartWait,

		BattleStartOK,

		BattleStart = 404001,

		BattleRun,

		BattleEnd = 405001,

		BattleResultLevelUp,

		BattleResultMission,

		/// <summary>
		/// LevelUp, Mission and End follow BattleEnd as 405002, 405003 and 405004.
		/// </summary>
		BattleResultEnd,

		StoryTypeSelect = 502001,

		StoryTypeSelectDesc,

		StoryArmySelect = 503001,

		StoryArmySelectDesc,

		StoryChapterSelectDesc,

		StoryChapterSelect,

		StoryChapterOpen,

		StoryChapterUnlock,

		/// <summary>
		/// The explicit 503007 is the same value the count from StoryArmySelect (503001) would
		/// give.
		/// </summary>
		StoryChapterUnlockAft = 503007,

		CreditStart = 601001,

		CreditDesc,

		CreditOptionBtActive,

		CreditMenuDesc,

		CreditEnd,

		ReviewMenuStart = 701001,

		ReviewMenuDesc,

		/// <summary>
		/// End is larger than every other code here, so any state before it compares less than End.
		/// </summary>
		End = 999999
	}

	private enum PopupSize : int
	{
		Small,

		Middle,

		Big,

		/// <summary>
		/// Names that share a value are interchangeable: Tier3 and Left are 3, Tier5 and Right are
		/// 5, Tier7 and Top are 7.
		/// </summary>
		Tier3 = 3, Left = 3, Disable = 4, Tier5 = 5, Right = 5, Center = 6, Tier7 = 7, Top = 7, Bottom = 8, _2000 = 2000
	}

	/// <summary>True while the first-run tutorial runs (set up and not yet at End).</summary>
	public static bool IsTutorialActive => IsInitialized && IsNotEnded;

	// The battle screens' description popups (ShowBattleDescription: once per battle).
	public void EKIEKPMICNH(BattleDescId descId) => ShowBattleDescription(descId);
	/// <summary>
	/// Does the same as EKIEKPMICNH; both pass the id straight through.
	/// </summary>
	public void EndBattleCheck(BattleDescId descId) => ShowBattleDescription(descId);

	// Touch layer of a highlighted object: put on above the guard, or taken off again.
	private void ActivateTarget(object target) => SetObjectTouch(target as GameObject);
	private void DestroyObjectTouch(object target) => RemoveCanvasComponents(target);
	/// <summary>
	/// It and the removers below all hand the raw object to RemoveCanvasComponents unchanged, so
	/// they differ only in name.
	/// </summary>
	private void NBNPJBBDFEF(object target) => RemoveCanvasComponents(target);
	private void DeactivateTarget(object target) => RemoveCanvasComponents(target);
	private void ReleaseHighlightTarget(object target) => RemoveCanvasComponents(target);
	private void ReleaseHighlightTargetAlt(object target) => RemoveCanvasComponents(target);
	private void ReleaseTouchTarget(object target) => RemoveCanvasComponents(target);
	private void UpdateObjectState(object target) => RemoveCanvasComponents(target);
	private void ResetObjectState(object target) => RemoveCanvasComponents(target);
	private void OpenObject(object target) => RemoveCanvasComponents(target);
	private void CloseObject(object target) => RemoveCanvasComponents(target);
	private void ShowFirstPanel(object target) => RemoveCanvasComponents(target);
	private void RejectFirstPanel(object target) => RemoveCanvasComponents(target);

	// Dialog-tutorial text and progress (copies of ShowStepPopup(key, callback) and SetSeccondProgress).
	private void ShowKeyDescription(string key, Action callback) => ShowStepPopup(key, callback);
	private void ShowKeyDescriptionWithGuard(string key, Action callback) => ShowStepPopup(key, callback);
	private void MDDNPCKIDNP(string key, Action callback) => ShowStepPopup(key, callback);
	private void LICHNHFOKCM(string key, Action callback) => ShowStepPopup(key, callback);
	private void IADFKLGKNKO(string key, Action callback) => ShowStepPopup(key, callback);
	/// <summary>
	/// JOPKFJDMDJF and SetProgress both pass the step index and callback unchanged.
	/// </summary>
	private void JOPKFJDMDJF(int stepIndex, Action onComplete) => SetSeccondProgress(stepIndex, onComplete);
	private void SetProgress(int stepIndex, Action onComplete) => SetSeccondProgress(stepIndex, onComplete);

	// DispatchProgress handlers: the TutorialProcess handlers of the same steps.
	private void DJDNFCDODHN(object[] args) => OnItemTransferAfter(args);
	/// <summary>
	/// Like DJDNFCDODHN, each of these passes the argument array through to one named step handler.
	/// </summary>
	private void EGCILIEPJMA(object[] args) => HandleStoryArmySelectDesc(args);
	private void FIAOBLGHIFI(object[] args) => HandleStoryChapterSelect(args);
	private void ICACBODIGJD(object[] args) => HandleBattleStageSelectOk(args);
	private void ODOBHFBJDIM(object[] args) => HandleCreditMenuDesc(args);
	private void KHNBGDLJPGK(object[] args) => HandleDateDownload(args);
	private void NCHAAGFJCHI(object[] args) => HandleDateDownload2(args);
	private void PEJCKPBNNKF(object[] args) => HandleBattleTypeSelectDesc(args);

	/// <summary>
	/// A target that isn't a GameObject reaches ObjectRoutine as null.
	/// </summary>
	private IEnumerator MDGIMHCBMNL(object target) => ObjectRoutine(target as GameObject);
	private static void FadeOutForMovie(Action onFaded) => ScreenManager.FadeOut(onFaded);

	// Delegate caches of the step handlers.
	private static Action cachedTutorialEndAction, cachedStartAction, cachedMovieFade, cachedMissionCallback, cachedMainMenuFade,
		cachedDelayedCallback, cachedBackKeyCallback, battleProgressCallback, cachedHideAction;
	/// <summary>
	/// These cache factories that return coroutines, where the fields above cache plain callbacks.
	/// </summary>
	private static Func<IEnumerator> cachedDownloadRoutine, battleGeneratorRequest;

	private sealed partial class ProgressActions
	{
		internal static Action CachedProgressCallback;
	}

	private sealed partial class ProgressRequest
	{
		/// <summary>
		/// FinishStep alone goes through SetSecondProgressThenGuard; the six methods after it all
		/// call FinishAndContinue.
		/// </summary>
		internal void FinishStep() => SetSecondProgressThenGuard();
		internal void DMEEKNFBBDD() => FinishAndContinue();
		internal void OALENAKGCBH() => FinishAndContinue();
		internal void JOGNDBMKEMH() => FinishAndContinue();
		internal void DCFHAGKAKMK() => FinishAndContinue();
		internal void NKNBOBALLEJ() => FinishAndContinue();
		internal void KECFJLGHMLG() => FinishAndContinue();
	}

	/// <summary>
	/// AreaReward is 0 and Recovery is 1.
	/// </summary>
	public enum BattleDescId : int
	{
		AreaReward,

		Recovery
	}
	private sealed partial class ConditionalSceneLoader
	{
		/// <summary>
		/// Both branches pass the same SceneParams; only the route and the target scene differ.
		/// </summary>
		internal void Navigate(bool toMainMenu)
		{
			if (toMainMenu)
			{
				// Routes through VoiceDataManager with Host, naming TestIphone5MainMenu as the
				// target state.
				VoiceDataManager.OpenDownloadScene(this.Host, AppState.TestIphone5MainMenu, this.SceneParams);
			}
			else
			{
				// Loads the Download state straight through UnitySceneManager, without Host.
				UnitySceneManager.LoadScene(AppState.Download, this.SceneParams, true);
			}
		}
	}
}
