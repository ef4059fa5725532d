using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 演出用フェードクラス
/// </summary>
public class ScreenManager : CommonBehaviour<ScreenManager>
{
    public enum ScreenState
    {
        None = 0,

        FadeIn = 1,
        FinishFadeOut = 2,

        FadeOut = 3,
    }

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
        // Reports only whether an instance exists, not whether a fade is running.
        return IsHaveInstance();
    }

    /// <summary>
    /// 背景機能のオン・オフ切り替え
    /// </summary>
    /// <param name="enable"></param>
    public static void ScrollEnable(bool enable)
    {
        Access(manager => manager.m_BGScroll.gameObject.SetActive(enable));
    }

    /// <summary>
    /// フェードしてから指定の処理へ切り替えるまで
    /// </summary>
    /// <param name="callback">処理の戻り値としてYieldInstructionを渡してください</param>
    public static UnityEngine.YieldInstruction FadeOut(System.Action callback = null)
    {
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
        YieldInstruction instruction = null;
        Access(manager =>
        {
            // The whole colour is replaced here, alpha included. FadeProcess then overwrites only
            // the alpha.
            manager.m_FadeImage.color = fadeColor;
            instruction = manager.StartCoroutine(manager.FadeProcess(false, time, callback));
        });
        // Stays null unless Access ran the lambda.
        return instruction;
    }

    /// <summary>
    /// フェードしてから指定の処理へ切り替えるまで
    /// </summary>
    /// <param name="callback">処理の戻り値としてYieldInstructionを渡してください</param>
    public static UnityEngine.YieldInstruction FadeIn(System.Action callback = null)
    {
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
        bool isFade = false;
        // Stays false unless Access ran the lambda.
        Access(manager => isFade = manager.m_FadeImage.enabled);
        return isFade;
    }

    /// <summary>
    /// ローディング開く時に必要
    /// </summary>
    public static void LoadingSubCount()
    {
        CurrentLoading.SubCount();
    }
    /// <summary>
    /// ローディング完了する時に必要
    /// </summary>
    public static void LoadingAddCount()
    {
        CurrentLoading.AddCount();
    }

    /// <summary>
    /// ローディングを表示するシーンか
    /// </summary>
    public static bool IsIsEnableLoading()
    {
        // Loading is shown in every scene except Story.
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
        bool isLoading = false;
        // A fade-in counts as leaving a loading only when the previous state was FadeOut or
        // FinishFadeOut. A repeated fade-in therefore never subtracts twice.
        if (isFadeIn && ScreenManager.FadeState != ScreenState.FadeIn && ScreenManager.FadeState != ScreenState.None)
        {
            isLoading = true;
        }
        // A fade-out counts as starting a loading only when the previous state was None or FadeIn.
        // Back-to-back fade-outs add to the count once.
        if (!isFadeIn && ScreenManager.FadeState != ScreenState.FadeOut && ScreenManager.FadeState != ScreenState.FinishFadeOut)
        {
            isLoading = true;
        }
        // The state is set before the first yield, so a fade started in the same frame already
        // sees this fade's direction.
        ScreenManager.FadeState = (isFadeIn ? ScreenState.FadeIn : ScreenState.FadeOut);
        if (isFadeIn && isLoading == true)
        {
            // The count is subtracted at the start of a fade-in but only added at the end of a
            // fade-out, and only when IsIsEnableLoading is true. Add and subtract therefore pair
            // up only outside the Story scene.
            ScreenManager.LoadingSubCount();
        }
        // Waits one frame before the image is enabled and the tween starts.
        yield return null;

        this.m_FadeImage.enabled = true;
        yield return StartCoroutine(TweenRunner.IAENOHHLJEI(time, rate =>
        {
            // 値の上下
            var color = this.m_FadeImage.color;
            // rate runs from 0 to 1. For a fade-in at rate 0.25, alpha is 0.75; for a fade-out at
            // the same rate, alpha is 0.25.
            color.a = (isFadeIn ? 1f - rate : rate);
            this.m_FadeImage.color = color;
        }, null));

        // After a fade-out the image and the touch guard stay on and keep the screen covered and
        // blocked. After a fade-in both are turned off.
        m_FadeImage.enabled = !isFadeIn;
        ScreenManager.TouchGuard = !isFadeIn;
        if (!isFadeIn && isLoading == true && ScreenManager.IsIsEnableLoading() == true)
        {
            ScreenManager.LoadingAddCount();
        }
        // The callback runs only after the final state is written, so it sees None or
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
        // Sets the state directly, with no tween and no change to the loading count. The next
        // FadeProcess compares against this state.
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
        get
        {
            bool isGuard = false;
            // Stays false unless Access ran the lambda.
            Access(manager => isGuard = manager.m_TouchGuard.enabled);
            return isGuard;
        }
        set
        {
            Access(manager => manager.m_TouchGuard.enabled = value);
        }
    }

    /// <summary>
    /// チュートリアル中専用タップガードの切り替え
    /// </summary>
    public static bool TutorialTapGuard
    {
        get
        {
            bool isGuard = false;
            Access(manager => isGuard = manager.m_TutorialTapGuard.enabled);
            return isGuard;
        }
        set
        {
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
            Access(manager => loading = manager.m_Loading);
            return loading;
        }
    }

    public void OnTouchTutorialTouchGurad()
    {
        // 表示登録されているならタッチイベントを投げます
        if (TutorialManager.IsInitialized == true)
        {
            TutorialManager.Instance.OnTouchTouchGuard();
        }
    }
}
