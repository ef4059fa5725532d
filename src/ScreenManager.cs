/*
 * Drives a full-screen fade board, a touch guard, a tutorial tap guard, a scrolling background and
 * a loading counter that all sit on one scene instance, reached through the static Access helper
 * of CommonBehaviour. FadeIn and FadeOut set the board colour and start the FadeProcess coroutine.
 * That coroutine raises the touch guard, records the phase in the static FadeState, tweens the
 * board's alpha and, depending on the phase it started from, moves the loading count before
 * running the caller's callback. DispFadeBoad and SetBoard show or hide the board at once, but
 * only DispFadeBoad rewrites FadeState, which decides whether the next fade touches the loading
 * count. The long member lists further down forward to these calls or to a few shared static
 * flags.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 演出用フェードクラス
/// </summary>
public class ScreenManager : CommonBehaviour<ScreenManager>
{
    /// <summary>
    /// Phase of the fade board kept in FadeState: FadeIn and FadeOut while a tween runs,
    /// FinishFadeOut once the board fully covers the screen, and None once it is cleared.
    /// </summary>
    public enum ScreenState
    {
        /// <summary>
        /// Set when a fade-in finishes or by DispFadeBoad(false); a fade-in started from here does
        /// not touch the loading count.
        /// </summary>
        None = 0,

        /// <summary>
        /// Set at the start of a fade-in; a fade-out that begins in this phase counts as a new load
        /// and adds to the loading count.
        /// </summary>
        FadeIn = 1,
        /// <summary>
        /// Set when a fade-out finishes or by DispFadeBoad(true); a fade-out that begins here
        /// leaves the loading count alone.
        /// </summary>
        FinishFadeOut = 2,

        /// <summary>
        /// Set at the start of a fade-out; like FinishFadeOut, it stops a second fade-out from
        /// adding to the loading count.
        /// </summary>
        FadeOut = 3,

        // Names under which callers test for a screen already covered by a finished fade-out
        // (each caller then loads its next menu at once instead of fading out first).
        FadedOut = FinishFadeOut, Covered = FinishFadeOut, Fading = FinishFadeOut, Tutorial = FinishFadeOut,
        /// <summary>
        /// Every alias holds the value 2, so comparing FadeState with any of them is the same test
        /// as comparing with FinishFadeOut.
        /// </summary>
        Story = FinishFadeOut, Office = FinishFadeOut, TeamBuilding = FinishFadeOut, ML = FinishFadeOut,
        HB = FinishFadeOut, LAYOUT_UNION = FinishFadeOut, Battle = FinishFadeOut, Menu_UnionBattle = FinishFadeOut,
    }

    /// <summary>Kind of a fade transition (FadeTransitionStart).</summary>
    public enum BFAEKNOKNJK { Page }

    /// <summary>
    /// Duration in seconds used by the FadeIn and FadeOut overloads that take no time.
    /// </summary>
    public const float DEFAULT_FADE_TIME = 0.5f;
    public const int SCREEN_WIDTH = 1334;
    public const int SCREEN_HEIGHT = 750;

    /// <summary>フェード用UI</summary>
    [SerializeField]
    private Image m_FadeImage;
    /// <summary>画面操作不可</summary>
    [SerializeField]
    private Image m_TouchGuard;
    /// <summary>チュートリアル中専用タップガード</summary>
    [SerializeField]
    private Image m_TutorialTapGuard;
    /// <summary>背景</summary>
    [SerializeField]
    private UIUVTilingScroll m_BGScroll;
    /// <summary>Loading表示用</summary>
    [SerializeField]
    private Loading m_Loading;

    /// <summary>フェードの状態</summary>
    public static ScreenManager.ScreenState FadeState { get; private set; }


    /// <summary>
    /// インスタンス有無取得
    /// </summary>
    public static bool IsFade()
    {
        // Reports whether a ScreenManager instance exists, not whether a fade is running or the
        // board is shown.
        return IsHaveInstance();
    }

    /// <summary>
    /// 背景機能のオン・オフ切り替え
    /// </summary>
    /// <param name="enable"></param>
    public static void ScrollEnable(bool enable)
    {
        // Toggles the whole background scroll object, not just its scrolling.
        Access(manager => manager.m_BGScroll.gameObject.SetActive(enable));
    }

    /// <summary>
    /// フェードしてから指定の処理へ切り替えるまで
    /// </summary>
    /// <param name="callback">処理の戻り値としてYieldInstructionを渡してください</param>
    public static UnityEngine.YieldInstruction FadeOut(System.Action callback = null)
    {
        // Half a second to black; for example, FadeOut(cb) is the same as FadeOut(0.5f,
        // Color.black, cb).
        return FadeOut(DEFAULT_FADE_TIME, Color.black, callback);
    }
    /// <summary>
    /// フェードしてから指定の処理へ切り替えるまで
    /// </summary>
    /// <param name="time">何秒かけて切り替えるか</param>
    /// <param name="fadeColor">フェードの色</param>
    /// <param name="callback">処理の戻り値としてYieldInstructionを渡してください</param>
    public static UnityEngine.YieldInstruction FadeOut(float time, Color fadeColor, System.Action callback = null)
    {
        // The result stays null if Access does not run the lambda, so a coroutine yielding it then
        // only waits one frame.
        YieldInstruction instruction = null;
        Access(manager =>
        {
            // The colour's alpha is overwritten by the tween, so only its RGB parts matter here.
            manager.m_FadeImage.color = fadeColor;
            instruction = manager.StartCoroutine(manager.FadeProcess(false, time, callback));
        });
        return instruction;
    }

    /// <summary>
    /// フェードしてから指定の処理へ切り替えるまで
    /// </summary>
    /// <param name="callback">処理の戻り値としてYieldInstructionを渡してください</param>
    public static UnityEngine.YieldInstruction FadeIn(System.Action callback = null)
    {
        // Same defaults as FadeOut: 0.5 seconds, black board.
        return FadeIn(DEFAULT_FADE_TIME, Color.black, callback);
    }
    /// <summary>
    /// フェードしてから指定の処理へ切り替えるまで
    /// </summary>
    /// <param name="time">何秒かけて切り替えるか</param>
    /// <param name="fadeColor">フェードの色</param>
    /// <param name="callback">処理の戻り値としてYieldInstructionを渡してください</param>
    public static UnityEngine.YieldInstruction FadeIn(float time, Color fadeColor, System.Action callback = null)
    {
        // Same pattern as FadeOut: null comes back when the lambda is not run.
        YieldInstruction instruction = null;
        Access(manager =>
        {
            manager.m_FadeImage.color = fadeColor;
            instruction = manager.StartCoroutine(manager.FadeProcess(true, time, callback));
        });
        return instruction;
    }

    /// <summary>
    /// フェード用画像が表示されているか.
    /// </summary>
    /// <value>true:表示中 false:非表示</value>
    public static bool IsFadeout()
    {
        // The image stays enabled during both tweens and after a fade-out, so this is true from
        // the first tween frame until a fade-in ends.
        bool isFade = false;
        Access(manager => isFade = manager.m_FadeImage.enabled);
        return isFade;
    }

    /// <summary>
    /// ローディング開く時に必要
    /// </summary>
    public static void LoadingSubCount()
    {
        // Called by FadeProcess when a fade-in starts from a covered or fading-out screen.
        CurrentLoading.SubCount();
    }
    /// <summary>
    /// ローディング完了する時に必要
    /// </summary>
    public static void LoadingAddCount()
    {
        // Called by FadeProcess after a fade-out that started from a clear or fading-in screen,
        // outside the Story scene.
        CurrentLoading.AddCount();
    }

    /// <summary>
    /// ローディングを表示するシーンか
    /// </summary>
    public static bool IsIsEnableLoading()
    {
        // False only while the current scene is the Story scene, so fade-outs there never add to
        // the loading count.
        return !UnitySceneManager.CheckSceneNo(AppState.Story);
    }

    /// <summary>
    /// フェードしてから指定の処理へ切り替えるまで
    /// </summary>
    /// <param name="isFadeIn">フェードインか</param>
    /// <param name="time">何秒かけて切り替えるか</param>
    /// <param name="callback">終了時の処理</param>
    /// <returns></returns>
    private IEnumerator FadeProcess(bool isFadeIn, float time, System.Action callback)
    {
        // 処理開始
        ScreenManager.TouchGuard = true;
        // The loading decision must read FadeState before it is overwritten on the next step.
        bool isLoading = false;
        // Fade-in case, traced: starting from FinishFadeOut (value 2) or FadeOut (3) makes
        // isLoading true, while starting from None (0) or FadeIn (1) leaves it false.
        if (isFadeIn && ScreenManager.FadeState != ScreenState.FadeIn && ScreenManager.FadeState != ScreenState.None)
        {
            isLoading = true;
        }
        // Fade-out case, traced: starting from None or FadeIn makes isLoading true, while starting
        // from FadeOut or FinishFadeOut leaves it false, so back-to-back fade-outs add at most
        // once.
        if (!isFadeIn && ScreenManager.FadeState != ScreenState.FadeOut && ScreenManager.FadeState != ScreenState.FinishFadeOut)
        {
            isLoading = true;
        }
        // The new phase is written before the first yield, so fades started later in the same
        // frame already see it.
        ScreenManager.FadeState = (isFadeIn ? ScreenState.FadeIn : ScreenState.FadeOut);
        if (isFadeIn && isLoading == true)
        {
            // The count is lowered before the tween, with no Story-scene check, unlike the raise
            // after a fade-out.
            ScreenManager.LoadingSubCount();
        }
        // The board is enabled only from the next frame on.
        yield return null;

        // Enabled before tweening, so a fade-in starting from a hidden board still shows it fading
        // away.
        this.m_FadeImage.enabled = true;
        yield return StartCoroutine(TweenRunner.IAENOHHLJEI(time, rate =>
        {
            // 値の上下
            var color = this.m_FadeImage.color;
            // Alpha follows rate for a fade-out and its complement for a fade-in; for example,
            // rate 0.25 gives alpha 0.25 going out and 0.75 coming in.
            color.a = (isFadeIn ? 1f - rate : rate);
            this.m_FadeImage.color = color;
        }, null));

        // After a fade-out the board and the touch guard both stay on, keeping the screen covered
        // and input blocked until a fade-in or another call clears them.
        m_FadeImage.enabled = !isFadeIn;
        ScreenManager.TouchGuard = !isFadeIn;
        // A finished fade-in ends the transition that set the busy flag.
        if (isFadeIn) FNOHEOJKIOF = false;
        // Raises the loading count only for a fade-out that started from a clear or fading-in
        // screen, and never in the Story scene.
        if (!isFadeIn && isLoading == true && ScreenManager.IsIsEnableLoading() == true)
        {
            ScreenManager.LoadingAddCount();
        }
        // The final phase is set before the callback, so the callback already reads None or
        // FinishFadeOut.
        ScreenManager.FadeState = (isFadeIn ? ScreenState.None : ScreenState.FinishFadeOut);
        // コールバック呼び出し
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// スクリーンエフェクト
    /// </summary>
    /// <param name="disp">表示するか</param>
    public static void DispFadeBoad(bool disp)
    {
        DispFadeBoad(disp, Color.black);
    }

    /// <summary>
    /// スクリーンエフェクト
    /// </summary>
    /// <param name="disp">表示するか</param>
    /// <param name="fadeColor">カラー</param>
    public static void DispFadeBoad(bool disp, Color fadeColor)
    {
        // Writes the phase directly, without a tween; after DispFadeBoad(true), the next fade-in
        // lowers the loading count and the next fade-out does not raise it.
        FadeState = (disp ? ScreenState.FinishFadeOut : ScreenState.None);
        Access(
            manager =>
                {
                    manager.m_FadeImage.color = fadeColor;
                    manager.m_FadeImage.enabled = disp;
                }
            );
    }

    /// <summary>
    /// 画面操作不可の切り替え
    /// </summary>
    public static bool TouchGuard
    {
        // Reports false when Access does not run the lambda, because isGuard starts false.
        get
        {
            bool isGuard = false;
            Access(manager => isGuard = manager.m_TouchGuard.enabled);
            return isGuard;
        }
        set
        {
            // FadeProcess also drives this guard: it raises it at the start and leaves it raised
            // after a fade-out.
            Access(manager => manager.m_TouchGuard.enabled = value);
        }
    }

    /// <summary>
    /// チュートリアル中専用タップガードの切り替え
    /// </summary>
    public static bool TutorialTapGuard
    {
        // Separate from TouchGuard; the fades never change it.
        get
        {
            bool isGuard = false;
            Access(manager => isGuard = manager.m_TutorialTapGuard.enabled);
            return isGuard;
        }
        set
        {
            // OnTouchTutorialTouchGurad further down reacts to touches on this guard.
            Access(manager => manager.m_TutorialTapGuard.enabled = value);
        }
    }

    /// <summary>
    /// Loading表示用
    /// </summary>
    public static Loading CurrentLoading
    {
        get
        {
            Loading loading = null;
            // Returns null when Access does not run the lambda, and LoadingAddCount and
            // LoadingSubCount dereference the result without a check.
            Access(manager => loading = manager.m_Loading);
            return loading;
        }
    }

    /// <summary>Fade state under the names the callers read it by.</summary>
    public static ScreenState CurrentState => FadeState;
    /// <summary>
    /// Each of these reads the same static FadeState, so they always agree.
    /// </summary>
    public static ScreenState LDPFKFPJAJP => FadeState;
    public static ScreenState CurrentScreenState => FadeState;
    public static ScreenState CurrentScreenType => FadeState;
    public static ScreenState NowScreenPhase => FadeState;
    public static ScreenState CurrentPageType => FadeState;
    public static ScreenState GetState() => FadeState;
    public static ScreenState GetScreenState() => FadeState;
    public static ScreenState AOAHKIIOLAE() => FadeState;
    public static ScreenState GetCurrentState() => FadeState;
    /// <summary>True while the fade board covers the screen.</summary>
    public static bool IJDHDLGOGDE() => IsFadeout();

    /// <summary>Fade-in under the names the callers use.</summary>
    public static YieldInstruction KJFDAJEEMFJ(Action callback) => FadeIn(callback);
    /// <summary>
    /// All of these fade in with the defaults of 0.5 seconds to black and pass the callback
    /// through.
    /// </summary>
    public static YieldInstruction LGLHMDAMHPJ(Action callback) => FadeIn(callback);
    public static YieldInstruction FadeInImmediate(Action callback) => FadeIn(callback);
    public static YieldInstruction StartFadeIn(Action callback) => FadeIn(callback);
    public static YieldInstruction BeginFadeIn(Action callback) => FadeIn(callback);
    public static YieldInstruction FadeInAlt(Action callback) => FadeIn(callback);
    public static YieldInstruction QuickFadeIn(Action callback) => FadeIn(callback);
    public static YieldInstruction ShowScreen(Action callback) => FadeIn(callback);
    public static YieldInstruction ShowMenuScreen(Action callback) => FadeIn(callback);
    public static YieldInstruction SortFromNonCompletedData(Action callback) => FadeIn(callback);

    /// <summary>Fade-out under the names the callers use.</summary>
    public static YieldInstruction NDKNKEFJJPH(Action callback) => FadeOut(callback);
    /// <summary>
    /// All of these fade out with the defaults of 0.5 seconds to black; FadeTransitionStart passes
    /// only its callback on.
    /// </summary>
    public static YieldInstruction OEBOPNNKIHG(Action callback) => FadeOut(callback);
    public static YieldInstruction FadeOutFast(Action callback) => FadeOut(callback);
    public static YieldInstruction FadeOutSlow(Action callback) => FadeOut(callback);
    public static YieldInstruction FadeOutAndRun(Action callback) => FadeOut(callback);
    public static YieldInstruction FadeOutAndRunAlt(Action callback) => FadeOut(callback);
    public static YieldInstruction StartFadeOut(Action callback) => FadeOut(callback);
    public static YieldInstruction FadeOutAlt(Action callback) => FadeOut(callback);
    public static YieldInstruction FadeOutImmediate(Action callback) => FadeOut(callback);
    public static YieldInstruction RunWithFade(Action callback) => FadeOut(callback);
    public static YieldInstruction InvokeWhenReady(Action callback) => FadeOut(callback);
    public static YieldInstruction StartTransition(Action callback) => FadeOut(callback);
    public static YieldInstruction FadeTransitionStart(BFAEKNOKNJK kind, Action callback) => FadeOut(callback);

    /// <summary>The fade board shown or hidden without a tween and without touching the fade state.</summary>
    static void SetBoard(bool disp) { Access(manager => manager.m_FadeImage.enabled = disp); }
    /// <summary>
    /// Reading reports the board's enabled flag; writing shows or hides it without a tween and
    /// leaves FadeState and the loading count untouched.
    /// </summary>
    public static bool IsFadeActive { get => IsFadeout(); set => SetBoard(value); }
    public static void SetOverlayVisible(bool disp) => SetBoard(disp);
    public static void SetOverlayState(bool disp) => SetBoard(disp);
    public static void HAIENNNALCI(bool disp) => SetBoard(disp);
    /// <summary>
    /// These take the opposite sense: visible true hides the board, uncovering the screen.
    /// </summary>
    public static void SetScreenVisible(bool visible) => SetBoard(!visible);
    public static void SetMenuScreenVisible(bool visible) => SetBoard(!visible);
    public static void ShowScreen(bool visible) => SetBoard(!visible);
    public static void SetScreenActive(bool visible) => SetBoard(!visible);

    /// <summary>
    /// Busy flag (a dialog or transition is running): while set, the back key and the flick
    /// checks of the menus are ignored; a finished fade-in clears it.
    /// </summary>
    public static bool FNOHEOJKIOF { get; set; }
    /// <summary>
    /// All of these read and write the one static FNOHEOJKIOF flag, which FadeProcess clears at the
    /// end of each fade-in.
    /// </summary>
    public static bool SuppressTransition { get => FNOHEOJKIOF; set => FNOHEOJKIOF = value; }
    public static bool IsPossiblePopupTap { get => FNOHEOJKIOF; set => FNOHEOJKIOF = value; }
    public static bool IsBackLocked { get => FNOHEOJKIOF; set => FNOHEOJKIOF = value; }
    public static bool AEECLJOKDGP() => FNOHEOJKIOF;
    public static void EACMHFJMLGK(bool busy) => FNOHEOJKIOF = busy;
    public static void NNCPIHMHKJI(bool busy) => FNOHEOJKIOF = busy;
    public static void AGAOHOGBGHB(bool busy) => FNOHEOJKIOF = busy;
    public static void AAGADFMMIJK(bool busy) => FNOHEOJKIOF = busy;

    /// <summary>Input lock: the touch guard over the whole screen.</summary>
    public static bool TouchGuardActive { get => TouchGuard; set => TouchGuard = value; }
    /// <summary>
    /// All of these forward to TouchGuard, so they share the one guard image with the fades.
    /// </summary>
    public static bool InputLocked { get => TouchGuard; set => TouchGuard = value; }
    public static bool IsInputLocked { get => TouchGuard; set => TouchGuard = value; }
    public static bool InputBlocked { get => TouchGuard; set => TouchGuard = value; }
    public static bool isLock { get => TouchGuard; set => TouchGuard = value; }
    public static bool lockEnabled { get => TouchGuard; set => TouchGuard = value; }
    public static bool _IsOperation { get => TouchGuard; set => TouchGuard = value; }
    public static bool IsScreenLocked { get => TouchGuard; set => TouchGuard = value; }
    public static bool ModalWindow { get => TouchGuard; set => TouchGuard = value; }
    public static bool NoTouchEvent { get => TouchGuard; set => TouchGuard = value; }
    public static bool IsBackgroundBlockActive { get => TouchGuard; set => TouchGuard = value; }
    /// <summary>
    /// Inverted sense: InputEnabled true lowers the touch guard.
    /// </summary>
    public static bool InputEnabled { get => !TouchGuard; set => TouchGuard = !value; }
    public static bool IsTouchEnabled { get => !TouchGuard; set => TouchGuard = !value; }
    public static void SetInputLockedA(bool locked) => TouchGuard = locked;
    public static void SetInputLockedB(bool locked) => TouchGuard = locked;
    public static void SetInputLockedC(bool locked) => TouchGuard = locked;
    public static void SetInputLockedD(bool locked) => TouchGuard = locked;
    public static void SetInputLock(bool locked) => TouchGuard = locked;
    public static void SetLocking(bool locked) => TouchGuard = locked;
    public static void SetTouchBlock(bool locked) => TouchGuard = locked;
    public static void SetScreenLock(bool locked) => TouchGuard = locked;
    public static void SetScreenLocked(bool locked) => TouchGuard = locked;
    public static void SetLockActive(bool locked) => TouchGuard = locked;
    public static void SetConnecting(bool locked) => TouchGuard = locked;
    /// <summary>
    /// Inverted sense: enabled true lowers the touch guard.
    /// </summary>
    public static void SetInputEnabled(bool enabled) => TouchGuard = !enabled;
    public static void SetTouchEnabled(bool enabled) => TouchGuard = !enabled;
    public static void SetButtonActive(bool enabled) => TouchGuard = !enabled;

    /// <summary>A screen transition is under way.</summary>
    public static bool IsTransitioning;
    /// <summary>
    /// All of these share the public static IsTransitioning field, which the fades themselves never
    /// set.
    /// </summary>
    public static bool IsInTransition { get => IsTransitioning; set => IsTransitioning = value; }
    public static bool IsTransitionLocked { get => IsTransitioning; set => IsTransitioning = value; }
    public static bool IsBackTransition { get => IsTransitioning; set => IsTransitioning = value; }
    public static bool screenMoving { get => IsTransitioning; set => IsTransitioning = value; }
    public static bool FlagIsTransitionLightFilter { get => IsTransitioning; set => IsTransitioning = value; }
    public static bool IsFading { get => IsTransitioning; set => IsTransitioning = value; }
    public static void SetTransitioning(bool on) => IsTransitioning = on;
    public static void SetTransitionLock(bool on) => IsTransitioning = on;
    public static void SetTransitionUIState(bool on) => IsTransitioning = on;
    public static void PrepareTransition(bool on) => IsTransitioning = on;
    public static void SetNextMenuChange(bool on) => IsTransitioning = on;
    public static void KKOOLFINPOP(bool on) => IsTransitioning = on;

    /// <summary>Screen flags kept for the screens that set and read them.</summary>
    public static bool isTouchLocked, IsPopup, IsInitialScreen, NPCGEMBHPBG, IsBlackIn, isStory, isRetryDialogNoWait,
        IsMenuOpen, isFlicked, isFinger, IsSameAssetBundle, IsLoading, IsFadeOut, IsPanelReady, LEFT_ARROW, IsOpenStoryDetail;

    /// <summary>The loading display (count of running requests) under the names the callers use.</summary>
    public static Loading IKJCHIACAJL => CurrentLoading;
    /// <summary>
    /// Each Loading-returning alias goes through CurrentLoading, so they all return the same
    /// component.
    /// </summary>
    public static Loading LoadingCounter => CurrentLoading;
    public static Loading LockKeyCounter => CurrentLoading;
    public static void BFDGJDJAPJD() => LoadingAddCount();
    /// <summary>
    /// Every Show and Start name here raises the loading count by one call to LoadingAddCount; the
    /// Hide and End names below lower it.
    /// </summary>
    public static void StartLoading() => LoadingAddCount();
    public static void BeginLoading() => LoadingAddCount();
    public static void LoadingBegin() => LoadingAddCount();
    public static void LoadingShow() => LoadingAddCount();
    public static void ShowLoading() => LoadingAddCount();
    public static void ShowLoadingIndicator() => LoadingAddCount();
    public static void ShowLoadingOverlay() => LoadingAddCount();
    public static void ShowLoadingScreen() => LoadingAddCount();
    public static void ShowOverlay() => LoadingAddCount();
    public static void ShowAltOverlay() => LoadingAddCount();
    public static void ShowEventOverlay() => LoadingAddCount();
    public static void ShowCardOverlay() => LoadingAddCount();
    public static void ShowPurchaseComplete() => LoadingAddCount();
    public static void ShowPurchaseResult() => LoadingAddCount();
    /// <summary>
    /// Each of these makes one LoadingSubCount call, to be paired with an earlier raise.
    /// </summary>
    public static void EndLoading() => LoadingSubCount();
    public static void EndLoadingSub() => LoadingSubCount();
    public static void HideLoading() => LoadingSubCount();
    public static void CloseLoading() => LoadingSubCount();
    public static void HideIndicator() => LoadingSubCount();
    public static void HideOverlay() => LoadingSubCount();
    public static void HideLoadingOverlay() => LoadingSubCount();
    public static void SetLockKeyActive() => LoadingSubCount();
    public static void EANIPPKAKGF() => LoadingSubCount();
    public static void IHCPJCOCABG() => LoadingSubCount();
    public static void KNPODEIENII() => LoadingSubCount();
    public static void PNJDAKLNDEI() => LoadingSubCount();
    public static void CEAIHHHOJDH() => LoadingSubCount();
    public static void IDLNAEJLKCH() => LoadingSubCount();
    public static void CLCPPGOPAEJ() => LoadingSubCount();
    /// <summary>
    /// These call Loading.Reset instead of moving the count by one.
    /// </summary>
    public static void LoadingReset() => CurrentLoading.Reset();
    public static void LoadingClear() => CurrentLoading.Reset();
    public static void ClearLoading() => CurrentLoading.Reset();
    public static void HideLoadingImmediate() => CurrentLoading.Reset();
    public static void RefreshScreen() => CurrentLoading.Reset();
    public static void ResetScreen() => CurrentLoading.Reset();

    /// <summary>The scene's ScreenManager; its loading calls go to m_Loading.</summary>
    public static ScreenManager Instance => Access();
    /// <summary>
    /// The instance versions go straight to this manager's m_Loading instead of through
    /// CurrentLoading.
    /// </summary>
    public void AddCount() => m_Loading.AddCount();
    public void SubCount() => m_Loading.SubCount();
    public void Reset() => m_Loading.Reset();
    public void ShowCanvas() => m_Loading.ShowCanvas();
    public void HideCanvas() => m_Loading.HideCanvas();

    /// <summary>Closing title of a story: shown, held while the screen fades out, hidden.</summary>
    public static void SetEndTextActive(bool active, Text endText) => endText.gameObject.SetActive(active);
    /// <summary>
    /// A coroutine that runs this waits until the default fade-out finishes.
    /// </summary>
    public static IEnumerator EndTextUpdate() { yield return FadeOut(); }
    /// <summary>The story that just ended (category, story id, scenario path id).</summary>
    public static StoryScene.StoryCategory SceneType { get; private set; }
    public static uint SceneStoryId { get; private set; }
    public static uint SceneScenarioPathId { get; private set; }
    /// <summary>
    /// Stores all three values together, so readers see one story's category, story id and scenario
    /// path id.
    /// </summary>
    public static void SetSceneType(StoryScene.StoryCategory type, uint storyId, uint pathId) { SceneType = type; SceneStoryId = storyId; SceneScenarioPathId = pathId; }

    /// <summary>
    /// Intended as a touch handler for the tutorial tap guard; touches are passed on only after
    /// TutorialManager reports it is initialized.
    /// </summary>
    public void OnTouchTutorialTouchGurad()
    {
        // 表示登録されているならタッチイベントを投げます
        if (TutorialManager.IsInitialized == true)
        {
            TutorialManager.Instance.OnTouchTouchGuard();
        }
    }
}
