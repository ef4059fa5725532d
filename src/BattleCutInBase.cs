/*
 * A MonoBehaviour base for battle cut-in effects. Initialize stores an end callback and cancels
 * any running timeline. Display activates the object and starts the TimeLine coroutine, and End or
 * StopEnd fire the callback and then Hide, which stops the coroutine and deactivates the object.
 * Subclasses override TimeLine and drive it with the Move, ChangeScale and ChangeAlpha helpers,
 * which step by BattleManager.masterDeltaTime once per frame. A non-null coroutine field means a
 * timeline is running.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// カットインの基底クラスです
/// </summary>
public class BattleCutInBase : MonoBehaviour
{
    /// <summary>
    /// 終了直前に呼ぶコールバック処理
    /// </summary>
    protected Action m_endCallback;

    /// <summary>
    /// Coroutine
    /// </summary>
    protected Coroutine coroutine;

    /// <summary>
    /// 破棄しない初期化
    /// </summary>
    public virtual void FirstInitialize()
    {
        this.coroutine = null;
    }
    /// <summary>
    /// 終了処理
    /// </summary>
    public virtual void Release()
    {
    }

    /// <summary>
    /// 初期化を行います
    /// </summary>
    /// <param name="hash">値の受け渡し系所</param>
    /// <param name="endCallback">終了時に呼ぶコールバック</param>
    public virtual void Initialize(Hashtable hash, Action endCallback = null)
    {
        // The base overload passes only the callback on; the hash is left for overriding
        // subclasses.
        this.Initialize(endCallback);
    }

    /// <summary>
    /// 初期化を行います
    /// </summary>
    /// <param name="endCallback">終了時に呼ぶコールバック</param>
    public virtual void Initialize(Action endCallback = null)
    {
        this.m_endCallback = endCallback;
        // The old timeline is stopped before the field is cleared, so a re-initialised cut-in
        // never has two timelines driving it.
        if (this.coroutine != null)
        {
            this.StopCoroutine(this.coroutine);
        }

        this.coroutine = null;
    }

    /// <summary>
    /// 演出を開始します
    /// </summary>
    public virtual void Display()
    {
        this.gameObject.SetActive(true);

        if (this.coroutine == null)
        {
            // A timeline is started only when the field is null, so calling Display again while
            // one is running does not restart it.
            this.coroutine = this.StartCoroutine(this.TimeLine());
        }
    }

    /// <summary>
    /// 演出を非表示にします
    /// </summary>
    public virtual void Hide()
    {
        if (this.coroutine != null)
        {
            this.StopCoroutine(this.coroutine);
            this.coroutine = null;
        }

        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// スキップ処理
    /// </summary>
    public virtual void Skip()
    {
    }

    /// <summary>
    /// 演出用 Timeline
    /// </summary>
    /// <returns>コルーチンストップ用</returns>
    protected virtual IEnumerator TimeLine()
    {
        // The default timeline waits one frame and finishes without calling End.
        yield return null;
    }

    /// <summary>
    /// 演出を終了します
    /// </summary>
    protected virtual void End()
    {
        // The callback runs before Hide, while the object is still active.
        if (this.m_endCallback != null)
        {
            this.m_endCallback();
        }

        this.Hide();
    }

    /// <summary>
    /// 演出を終了します (スキップ用)
    /// </summary>
    public void StopEnd()
    {
        // The callback fires only if the component is active and enabled, so skipping an already
        // hidden cut-in does not notify twice; Hide runs either way.
        if (this.isActiveAndEnabled)
        {
            if (this.m_endCallback != null)
            {
                this.m_endCallback();
            }
        }

        this.Hide();
    }

    /// <summary>
    /// コルーチンを停止させる
    /// </summary>
    public virtual void Stop()
    {
        // The field keeps its value here, so Display will not start a new timeline until
        // Initialize or Hide clears it.
        if (this.coroutine != null)
        {
            this.StopCoroutine(this.coroutine);
        }
    }

    /// <summary>
    /// 演出を一時停止する
    /// </summary>
    public virtual void Pause()
    {
    }

    /// <summary>
    /// オブジェクトを移動させる
    /// </summary>
    /// <param name="targetObj">移動させるオブジェクト</param>
    /// <param name="startPos">移動開始位置</param>
    /// <param name="endPos">移動終了位置</param>
    /// <param name="endTime">移動終了までの秒数</param>
    protected IEnumerator Move(GameObject targetObj, Vector3 startPos, Vector3 endPos, float endTime)
    {
        float timer = 0.0f;
        // The object must carry a RectTransform; otherwise this is null and the first position
        // write throws.
        RectTransform rectTransform = targetObj.transform as RectTransform;
        // endTime秒でstartからendまで移動するまでループ
        while (timer < endTime)
        {
            timer += BattleManager.masterDeltaTime;

            // With endTime 0.5 and steps of 0.2, rate goes 0.4, 0.8, then 1.2, which is clamped to
            // 1.
            float rate = timer / endTime;
            rate = Mathf.Min(rate, 1f);

            rectTransform.anchoredPosition3D = Vector3.Lerp(startPos, endPos, rate);

            yield return null;
        }

        // 目標位置に移動する
        rectTransform.anchoredPosition3D = Vector3.Lerp(startPos, endPos, 1f);

        yield break;
    }

    /// <summary>
    /// オブジェクトをスケール変更する
    /// </summary>
    /// <param name="targetObj">変更するオブジェクト</param>
    /// <param name="startScale">変更開始時</param>
    /// <param name="endScale">変更終了時</param>
    /// <param name="endTime">変更終了までの秒数</param>
    protected IEnumerator ChangeScale(GameObject targetObj, Vector3 startScale, Vector3 endScale, float endTime)
    {
        // Waits for the nested scale change to finish before this coroutine ends.
        yield return StartCoroutine(UtilBattle.ChangeValue(startScale, endScale, endTime,
            x => { targetObj.transform.localScale = x; }, null));
    }

    /// <summary>
    /// 透明度の値をタイマー処理で変更する
    /// </summary>
    /// <param name="startAlpha">開始時の透明度</param>
    /// <param name="endAlpha">終了時の透明度</param>
    /// <param name="endTime">終了までの秒数</param>
    /// <param name="callback">各更新処理時に呼び出すコールバック</param>
    /// <param name="endCallback">終了時に呼び出すコールバック</param>
    protected IEnumerator ChangeAlpha(float startAlpha, float endAlpha, float endTime, Action<float> callback, Action endCallback)
    {
        float timer = 0f;
        // endTime秒でstartからendまで移動
        while (timer < endTime)
        {
            timer += BattleManager.masterDeltaTime;

            float rate = timer / endTime;
            // Mathf.Lerp clamps rate to 0..1, so overshooting the last frame yields exactly
            // endAlpha.
            float outvalue = Mathf.Lerp(startAlpha, endAlpha, rate);
            // 最大値を超えないようにする
            outvalue = Mathf.Min(outvalue, 1.0f);

            // 透明度を更新する
            if (callback != null)
            {
                callback(outvalue);
            }

            // 1フレーム待機
            yield return null;
        }

        // 通知する
        if (endCallback != null)
        {
            // If endTime is zero or less, no per-frame callback runs and only this notification
            // happens.
            endCallback();
        }
    }
}
