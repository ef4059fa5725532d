/*
 * Animates a UI element's RectTransform and its Graphic color, if it has one, through an
 * inspector-set keyframe array (status), moving from each keyframe to the next over the later
 * keyframe's time with its easing. Play and its variants only set IsPlaying. Update then does the
 * work each frame: it interpolates between status[CurrentIndex - 1] and status[CurrentIndex],
 * carries leftover time into the next segment, and after the last keyframe either wraps to index 0
 * or stops and calls the stored callback. The Reset, GoTo and SetAnimeProgress methods snap to one
 * keyframe and choose which segment plays next, and the Capture methods copy the current pose into
 * keyframe 0. CurrentIndex and ElapsedTime persist across Stop and Play, and only Update changes
 * ElapsedTime, so a snap mid-segment keeps the partial time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIEasing : MonoBehaviour
{
    /// <summary>パラメータ</summary>
    [Serializable]
    public class Status
    {
        /// <summary>アンカー座標</summary>
        public Vector2 position;
        /// <summary>回転</summary>
        public Vector3 rotation;
        /// <summary>所要時間</summary>
        public float time = 1f;
        /// <summary>イージング関数</summary>
        public TweenRunner.EasingType easing = TweenRunner.EasingType.Linear;
        /// <summary>差分幅</summary>
        public Vector2 sizeDelta = Vector2.one * 100f;
        /// <summary>拡縮</summary>
        public Vector3 scale = Vector3.one;
        /// <summary>カラー</summary>
        public Color color = Color.white;
    }

    #region フィールド

    /// <summary>start時に自動で再生</summary>
    public bool m_PlayOnAwake;
    /// <summary>ループ再生</summary>
    public bool m_Loop;
    /// <summary>ステータスリスト</summary>
    public Status[] status = new Status[2];

    /// <summary>Graphicが無いか</summary>
    private bool mNoGraphic;

    /// <summary>終了時のコールバック</summary>
    private Action onComplete;

    /// <summary>再生中か</summary>
    public bool IsPlaying { get; private set; }

    /// <summary>現在のアニメーションインデックス</summary>
    public int CurrentIndex { get; private set; }

    /// <summary>再生時間</summary>
    public float ElapsedTime { get; private set; }

    #endregion 終了: フィールド

    #region キャッシュ

    /// <summary>
    /// Lazily cached RectTransform shared by RectTarget and every GetRectFor* getter, so they all
    /// return the same component.
    /// </summary>
    private RectTransform mRectTransform;
    public RectTransform RectTarget
    {
        // The first access calls GetComponent and stores the result; later accesses reuse it.
        get { return mRectTransform ?? (mRectTransform = GetComponent<RectTransform>()); }
    }

    /// <summary>
    /// Lazily cached Graphic shared by TargetGraphic and every GetGraphic* getter.
    /// </summary>
    private Graphic mGraphic;
    // Image などが入る
    public Graphic TargetGraphic
    {
        get { return mGraphic ?? (mGraphic = GetComponent<Graphic>()); }
    }

    /// <summary>
    /// GetRectTransform and each GetRectFor* method below read and fill the same cache as
    /// RectTarget, so any of them can stand in for another.
    /// </summary>
    public RectTransform GetRectTransform() { return mRectTransform ?? (mRectTransform = GetComponent<RectTransform>()); }
    public RectTransform GetRectForOffset() { return mRectTransform ?? (mRectTransform = GetComponent<RectTransform>()); }
    public RectTransform GetRectForPosition() { return mRectTransform ?? (mRectTransform = GetComponent<RectTransform>()); }
    public RectTransform GetRectForRotation() { return mRectTransform ?? (mRectTransform = GetComponent<RectTransform>()); }
    public RectTransform GetRectForSize() { return mRectTransform ?? (mRectTransform = GetComponent<RectTransform>()); }
    public RectTransform GetRectForLayout() { return mRectTransform ?? (mRectTransform = GetComponent<RectTransform>()); }
    public RectTransform GetRectForMain() { return mRectTransform ?? (mRectTransform = GetComponent<RectTransform>()); }
    public RectTransform GetRectForScale() { return mRectTransform ?? (mRectTransform = GetComponent<RectTransform>()); }

    // Graphicのキャッシュ ---------------------------------------

    public Graphic GetGraphicSource() { return mGraphic ?? (mGraphic = GetComponent<Graphic>()); }
    /// <summary>
    /// GetGraphicSource and each GetGraphicFor* method read and fill the same mGraphic cache as
    /// TargetGraphic, so any of them can stand in for another.
    /// </summary>
    public Graphic GetGraphicForFill() { return mGraphic ?? (mGraphic = GetComponent<Graphic>()); }
    public Graphic GetGraphicForTint() { return mGraphic ?? (mGraphic = GetComponent<Graphic>()); }
    public Graphic GetGraphicForOutline() { return mGraphic ?? (mGraphic = GetComponent<Graphic>()); }
    public Graphic GetGraphicForShade() { return mGraphic ?? (mGraphic = GetComponent<Graphic>()); }
    public Graphic GetGraphicForBlend() { return mGraphic ?? (mGraphic = GetComponent<Graphic>()); }

    #endregion 終了: キャッシュ

    #region インスペクタ用

    /// <summary>
    /// Copies the current anchored position, size and, when a Graphic exists, color into keyframe
    /// 0; rotation, scale, time and easing of that keyframe keep their values. The context menu
    /// entry lets this run from the inspector to record the starting pose.
    /// </summary>
    [ContextMenu("SetNowState")]
    /// <summary>今の状態を第零キーフレームに設定</summary>
    public void SetNowState()
    {
        // An empty array is replaced by a one-entry array so index 0 exists; one keyframe is still
        // too few for Play to start.
        if (status.Length == 0) status = new Status[] { new Status() };

        status[0].position = RectTarget.anchoredPosition;
        status[0].sizeDelta = RectTarget.sizeDelta;

        // Without a Graphic, keyframe 0 keeps its previous color.
        if (TargetGraphic != null)
        {
            status[0].color = TargetGraphic.color;
        }
    }

    #endregion 終了: インスペクタ用

    /// <summary>
    /// Every getter used here returns the same cached components, so this and each
    /// CaptureStateFromRoot* method below give the same result as SetNowState.
    /// </summary>
    public void CaptureStateFromRoot()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = GetRectForOffset().anchoredPosition;
        status[0].sizeDelta = GetRectForPosition().sizeDelta;
        if (GetGraphicForFill() != null)
        {
            status[0].color = GetGraphicSource().color;
        }
    }
    public void CaptureStateFromRootB()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = GetRectForLayout().anchoredPosition;
        status[0].sizeDelta = GetRectForMain().sizeDelta;
        if (GetGraphicForOutline() != null)
        {
            status[0].color = GetGraphicForBlend().color;
        }
    }
    public void CaptureStateFromRootC()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = GetRectForOffset().anchoredPosition;
        status[0].sizeDelta = GetRectForOffset().sizeDelta;
        if (GetGraphicForTint() != null)
        {
            status[0].color = GetGraphicForShade().color;
        }
    }
    public void CaptureStateFromRootD()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = GetRectForLayout().anchoredPosition;
        status[0].sizeDelta = GetRectTransform().sizeDelta;
        if (TargetGraphic != null)
        {
            status[0].color = GetGraphicForTint().color;
        }
    }
    public void CaptureStateFromRootE()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = GetRectForScale().anchoredPosition;
        status[0].sizeDelta = GetRectForSize().sizeDelta;
        if (GetGraphicForShade() != null)
        {
            status[0].color = GetGraphicForShade().color;
        }
    }
    public void CaptureStateFromRootF()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = GetRectForMain().anchoredPosition;
        status[0].sizeDelta = GetRectForSize().sizeDelta;
        if (GetGraphicForOutline() != null)
        {
            status[0].color = GetGraphicForTint().color;
        }
    }
    public void CaptureStateFromRootG()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = GetRectForRotation().anchoredPosition;
        status[0].sizeDelta = GetRectForMain().sizeDelta;
        if (GetGraphicForFill() != null)
        {
            status[0].color = GetGraphicForShade().color;
        }
    }
    public void CaptureStateFromRootH()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = GetRectForMain().anchoredPosition;
        status[0].sizeDelta = GetRectForLayout().sizeDelta;
        if (TargetGraphic != null)
        {
            status[0].color = GetGraphicForShade().color;
        }
    }
    public void CaptureStateFromRootI()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = GetRectTransform().anchoredPosition;
        status[0].sizeDelta = GetRectForRotation().sizeDelta;
        if (GetGraphicForOutline() != null)
        {
            status[0].color = GetGraphicForBlend().color;
        }
    }
    public void CaptureStateFromRootJ()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = GetRectForLayout().anchoredPosition;
        status[0].sizeDelta = GetRectForRotation().sizeDelta;
        if (GetGraphicForOutline() != null)
        {
            status[0].color = GetGraphicForTint().color;
        }
    }
    public void CaptureStateFromRootK()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = GetRectForScale().anchoredPosition;
        status[0].sizeDelta = GetRectForOffset().sizeDelta;
        if (GetGraphicForBlend() != null)
        {
            status[0].color = GetGraphicForOutline().color;
        }
    }
    public void CaptureStateFromRootL()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = RectTarget.anchoredPosition;
        status[0].sizeDelta = GetRectForOffset().sizeDelta;
        if (GetGraphicForTint() != null)
        {
            status[0].color = GetGraphicForShade().color;
        }
    }
    public void CaptureStateFromRootM()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = GetRectForMain().anchoredPosition;
        status[0].sizeDelta = GetRectForMain().sizeDelta;
        if (GetGraphicForShade() != null)
        {
            status[0].color = TargetGraphic.color;
        }
    }
    public void CaptureStateFromRootN()
    {
        if (status.Length == 0) status = new Status[] { new Status() };
        status[0].position = GetRectTransform().anchoredPosition;
        status[0].sizeDelta = GetRectForMain().sizeDelta;
        if (GetGraphicForOutline() != null)
        {
            status[0].color = GetGraphicForFill().color;
        }
    }

    // -------------------------------------
    // 再生

    /// <summary>
    /// アニメーション再生
    /// </summary>
    public void Play(Action callback = null)
    {
        // The callback is replaced even when the length check below returns early, so an earlier
        // callback is dropped.
        onComplete = callback;

        // A segment needs two keyframes; with fewer, IsPlaying is left unchanged.
        if (status.Length < 2) return;

        // Neither CurrentIndex nor ElapsedTime is reset, so Update continues the segment it was
        // on; call Reset first to start from keyframe 0.
        IsPlaying = true;
    }

    /// <summary>
    /// Pausing only clears the flag; onComplete is not called and the index and elapsed time are
    /// kept.
    /// </summary>
    public void Stop()
    {
        IsPlaying = false;
    }

    /// <summary>
    /// Snaps to keyframe 0 and sets CurrentIndex to 1 so the next played segment runs from keyframe
    /// 0 to keyframe 1; ElapsedTime is not cleared.
    /// </summary>
    public void Reset()
    {
        CurrentIndex = 1;
        ApplyStatus(0);
    }

    public void SetAnimeProgress(int index)
    {
        // CurrentIndex becomes the keyframe after index, wrapping: with 3 keyframes and index 2,
        // Mathf.Repeat(3, 3) gives 0, so the next segment runs from keyframe 2 back to keyframe 0.
        CurrentIndex = (int)Mathf.Repeat(index + 1, status.Length);
        // index itself is not wrapped, so it must lie in 0..status.Length-1.
        ApplyStatus(index);
    }

    // 再生 ------->

    public void PlayIfFiveStates(Action callback = null) { onComplete = callback; if (!(status.Length < 5)) IsPlaying = true; }
    public void PlayIfZeroStates(Action callback = null) { onComplete = callback; if (!(status.Length < 0)) IsPlaying = true; }
    public void PlayIfSixStatesB(Action callback = null) { onComplete = callback; if (!(status.Length < 6)) IsPlaying = true; }
    /// <summary>
    /// Each PlayIf* method replaces the callback and sets IsPlaying only when status has at least
    /// the count in its comparison, e.g. three entries for PlayIfThreeStates.
    /// </summary>
    public void PlayIfThreeStates(Action callback = null) { onComplete = callback; if (!(status.Length < 3)) IsPlaying = true; }
    public void PlayIfSixStatesC(Action callback = null) { onComplete = callback; if (!(status.Length < 6)) IsPlaying = true; }
    public void PlayIfFourStates(Action callback = null) { onComplete = callback; if (!(status.Length < 4)) IsPlaying = true; }
    public void PlayIfZeroStatesB(Action callback = null) { onComplete = callback; if (!(status.Length < 0)) IsPlaying = true; }
    public void PlayIfSixStates(Action callback = null) { onComplete = callback; if (!(status.Length < 6)) IsPlaying = true; }

    /// <summary>
    /// Each DisablePlayback* method pauses like Stop, keeping index, time and callback.
    /// </summary>
    public void DisablePlayback() { IsPlaying = false; }
    public void DisablePlaybackB() { IsPlaying = false; }
    public void DisablePlaybackC() { IsPlaying = false; }
    public void DisablePlaybackD() { IsPlaying = false; }
    public void DisablePlaybackE() { IsPlaying = false; }
    public void DisablePlaybackF() { IsPlaying = false; }

    /// <summary>
    /// These set IsPlaying directly, skipping Play's keyframe-count check and leaving the stored
    /// callback as it is.
    /// </summary>
    public void StartPlayback() { IsPlaying = true; }
    public void BeginPlayback() { IsPlaying = true; }
    public void ActivatePlayback() { IsPlaying = true; }
    public void ActivatePlaybackB() { IsPlaying = true; }
    public void ActivatePlaybackC() { IsPlaying = true; }
    public void EnablePlayback() { IsPlaying = true; }

    /// <summary>
    /// Snaps to keyframe 1 with CurrentIndex 0, so the next played segment runs from the last
    /// keyframe into keyframe 0; with two keyframes that is keyframe 1 back to keyframe 0.
    /// </summary>
    public void ApplyStatePair() { CurrentIndex = 0; ApplyStatus(1); }
    /// <summary>
    /// Snaps to keyframe 1 but leaves CurrentIndex at 1, so once playing, the next frame recomputes
    /// the pose between keyframe 0 and keyframe 1 and replaces the snapped pose; the B and C
    /// variants do the same.
    /// </summary>
    public void GoToStateOne() { CurrentIndex = 1; ApplyStatus(1); }
    public void GoToStateOneAndApply() { CurrentIndex = 1; ApplyStatus(1); }
    /// <summary>
    /// Same effect as Reset, as is GoToStateOneD.
    /// </summary>
    public void ResetStateZeroApply() { CurrentIndex = 1; ApplyStatus(0); }
    public void GoToStateOneB() { CurrentIndex = 1; ApplyStatus(1); }
    public void GoToStateOneC() { CurrentIndex = 1; ApplyStatus(1); }
    public void GoToStateOneD() { CurrentIndex = 1; ApplyStatus(0); }
    /// <summary>
    /// CurrentIndex 0 makes the next segment run from the last keyframe into keyframe 0, which is
    /// already shown.
    /// </summary>
    public void ResetToStateZero() { CurrentIndex = 0; ApplyStatus(0); }

    /// <summary>
    /// Same as SetAnimeProgress; the C and E variants add 0, so CurrentIndex equals index and the
    /// next segment ends at the keyframe just shown, e.g. index 0 with 3 keyframes tweens from
    /// keyframe 2 to 0.
    /// </summary>
    public void GoToStateWrapped(int index) { CurrentIndex = (int)Mathf.Repeat(index + 1, status.Length); ApplyStatus(index); }
    public void GoToStateWrappedB(int index) { CurrentIndex = (int)Mathf.Repeat(index + 1, status.Length); ApplyStatus(index); }
    public void GoToStateWrappedC(int index) { CurrentIndex = (int)Mathf.Repeat(index + 0, status.Length); ApplyStatus(index); }
    public void GoToStateWrappedD(int index) { CurrentIndex = (int)Mathf.Repeat(index + 1, status.Length); ApplyStatus(index); }
    public void GoToStateWrappedE(int index) { CurrentIndex = (int)Mathf.Repeat(index + 0, status.Length); ApplyStatus(index); }
    public void GoToStateWrappedF(int index) { CurrentIndex = (int)Mathf.Repeat(index + 1, status.Length); ApplyStatus(index); }
    public void GoToStateWrappedSet(int index) { CurrentIndex = (int)Mathf.Repeat(index + 1, status.Length); ApplyStatus(index); }

    #region <Waitナントカ>

    /// <summary>
    /// WaitWhile keeps a coroutine suspended while its predicate is true; each Wait* method here
    /// reads IsPlaying, so the coroutine resumes after completion or after any method clears the
    /// flag.
    /// </summary>
    public CustomYieldInstruction WaitWhilePlaying()
    {
        return new WaitWhile(() => IsPlayingFlag());
    }

    public CustomYieldInstruction WaitWhilePlayingB()
    {
        return new WaitWhile(() => IsPlayingActive());
    }

    public CustomYieldInstruction WaitWhilePlayingC()
    {
        return new WaitWhile(() => IsPlayingActive());
    }

    public CustomYieldInstruction WaitWhilePlayingD()
    {
        return new WaitWhile(() => IsPlayingActive());
    }

    public CustomYieldInstruction WaitForStop()
    {
        return new WaitWhile(() => IsPlaying);
    }

    #endregion 終了: <Waitナントカ>

    #region モーションのステータスを動的に操作

    /// <summary>
    /// Keyframe count; the GetStatus* methods below return the same value.
    /// </summary>
    public int StatusCount
    {
        get { return status.Length; }
    }

    public int GetStatusLength()
    {
        return status.Length;
    }

    public int GetStatusSize()
    {
        return status.Length;
    }

    public int GetStatusTotal()
    {
        return status.Length;
    }

    public int GetStatusNumber()
    {
        return status.Length;
    }

    #endregion 終了: モーションのステータスを動的に操作

    /// <summary>
    /// Whether a Graphic exists is decided once here; a Graphic added later is not tinted by Update
    /// or ApplyStatus.
    /// </summary>
    private void Awake() { mNoGraphic = TargetGraphic == null; }

    /// <summary>
    /// Auto-play starts with the segment from keyframe 0 to keyframe 1 without snapping first, so
    /// the first frame jumps to the interpolated pose.
    /// </summary>
    private void Start() { if (m_PlayOnAwake) { CurrentIndex = 1; Play(null); } }

    private void Update() {
        if (!IsPlaying || !base.enabled) { return; }
        // Reached after the segment into the last keyframe finishes and CurrentIndex has moved
        // past it.
        if (CurrentIndex >= status.Length) {
            if (m_Loop) {
                // Wrapping to 0 makes the next segment run from the last keyframe back to keyframe
                // 0 with keyframe 0's time and easing; onComplete is never called while looping.
                CurrentIndex = 0;
            } else {
                IsPlaying = false;
                // The callback fires on the frame after the last segment finished, and only for a
                // non-looping run.
                if (onComplete != null) onComplete();
                return;
            }
        }
        // Each segment ends at status[CurrentIndex] and uses that keyframe's time and easing; it
        // starts at the previous keyframe, wrapping so index 0 starts from the last one
        // (Mathf.Repeat(-1, 3) is 2).
        Status a = status[CurrentIndex];
        Status b = status[(int)Mathf.Repeat(CurrentIndex - 1, status.Length)];
        // ElapsedTime counts seconds within the current segment, including time carried over from
        // the previous one.
        ElapsedTime += Time.deltaTime;
        // Progress is clamped to 0..1 before the function that TweenRunner.AOOLBGNNFFJ returns for
        // this keyframe's easing type is applied; time 2 and elapsed 0.5 give 0.25.
        float easing = TweenRunner.AOOLBGNNFFJ(a.easing)(Mathf.Clamp01(ElapsedTime / a.time));
        RectTarget.anchoredPosition = Vector2.Lerp(b.position, a.position, easing);
        RectTarget.sizeDelta = Vector2.Lerp(b.sizeDelta, a.sizeDelta, easing);
        // Euler angles are lerped per component and written as world rotation, so going from 350
        // to 10 degrees turns back through 340 degrees.
        RectTarget.eulerAngles = Vector3.Lerp(b.rotation, a.rotation, easing);
        // The interpolated scale goes to ArrayUtility.HOBPHDIGCNB together with the target.
        ArrayUtility.HOBPHDIGCNB(RectTarget, Vector3.Lerp(b.scale, a.scale, easing));
        if (!mNoGraphic) TargetGraphic.color = Color.Lerp(b.color, a.color, easing);
        // The overshoot is kept: with time 1 and elapsed 1.2, this frame shows the end pose and
        // the next segment starts with 0.2 seconds already elapsed.
        if (ElapsedTime >= a.time) {
            ElapsedTime -= a.time;
            CurrentIndex++;
        }
    }

    /// <summary>
    /// Snaps every animated property to one keyframe without touching CurrentIndex, ElapsedTime or
    /// IsPlaying; index is not range-checked.
    /// </summary>
    private void ApplyStatus(int index) {
        RectTarget.anchoredPosition = status[index].position;
        RectTarget.sizeDelta = status[index].sizeDelta;
        RectTarget.eulerAngles = status[index].rotation;
        ArrayUtility.HOBPHDIGCNB(RectTarget, status[index].scale);
        if (!mNoGraphic) TargetGraphic.color = status[index].color;
    }

    #region プロパティ

    /// <summary>
    /// ElapsedTime is seconds into the current segment, not into the whole animation; each
    /// GetElapsed* method returns it unchanged.
    /// </summary>
    public float GetElapsedMark()
    {
        return ElapsedTime;
    }

    public float GetElapsedLatest()
    {
        return ElapsedTime;
    }

    public float GetElapsedTotal()
    {
        return ElapsedTime;
    }

    public float GetElapsedSnapshot()
    {
        return ElapsedTime;
    }

    public float GetElapsedPrevious()
    {
        return ElapsedTime;
    }

    public float GetElapsedCurrent()
    {
        return ElapsedTime;
    }

    public float GetElapsedBase()
    {
        return ElapsedTime;
    }

    public float GetElapsedSeconds()
    {
        return ElapsedTime;
    }

    /// <summary>
    /// CurrentIndex is the keyframe the current or next segment ends at; each index getter here
    /// returns it unchanged.
    /// </summary>
    public int GetPendingIndex()
    {
        return CurrentIndex;
    }

    public int GetNextIndex()
    {
        return CurrentIndex;
    }

    public int GetIndexSnapshot()
    {
        return CurrentIndex;
    }

    public int GetIndexForward()
    {
        return CurrentIndex;
    }

    public int GetIndexBackward()
    {
        return CurrentIndex;
    }

    public int GetIndexCursor()
    {
        return CurrentIndex;
    }

    /// <summary>
    /// Each IsPlaying* method returns IsPlaying unchanged; WaitWhilePlaying and its variants poll
    /// two of them.
    /// </summary>
    public bool IsPlayingActive()
    {
        return IsPlaying;
    }
    public bool IsPlayingFlag()
    {
        return IsPlaying;
    }
    public bool IsPlayingState()
    {
        return IsPlaying;
    }
    public bool IsPlayingGate()
    {
        return IsPlaying;
    }
    public bool IsPlayingNow()
    {
        return IsPlaying;
    }
    public bool IsPlayingCheck()
    {
        return IsPlaying;
    }

    #endregion 終了: プロパティ
}
