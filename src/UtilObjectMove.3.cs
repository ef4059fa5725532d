using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// モジュール化
/// </summary>
public partial class UtilObjectMove : MonoBehaviour
{
    #region コルーチンのモジュール

    private IEnumerator FlashCor(float SecTime, Action OptionFunc, bool isFunctionWait)
    {
        if (!m_isPlay) yield break;

        // The tween handle is kept in m_nowCol so that a stop from outside can end it partway
        // through.
        var cor = StartCoroutine(TweenRunner.GameObjectAnimationIE(SecTime, t => SetAlpha(1f - t), null));
        m_nowCol.Add(cor);
        yield return cor;

        SetAlpha(1f);
        yield return new WaitForSeconds(0.1f);

        if (OptionFunc != null)
            OptionFunc();

        if (!isFunctionWait || !m_isPlay) yield break;
        yield return new WaitForSeconds(1f);


        // The repeat is a new coroutine, so the handle of this one will not stop later cycles.
        StartCoroutine(FlashCor(SecTime, OptionFunc, isFunctionWait));
    }

    // コルーチン内にはどうしてもActionの為参照渡しがあり、開放を行うには外から指定する必要がある
    // ex)CanvasGroup => 開放、 Animation => 開放 , Rigidbody =>　開放 
    //  Action => 開放 , Float? =>開放 , Transform =>開放 , GameObject =>開放
    // する必要性は無いと感じた
    /// <summary>
    /// ゲームオブジェクトの点滅
    /// </summary>
    private IEnumerator BlinkCoroutine(float SecTime, Action OptionFunc, bool isFunctionWait)
    {
        if (!m_isPlay) yield break;

        // Waits one frame at a time until m_CanvasGroup is set.
        while (m_CanvasGroup == null)
            yield return null;

        var cor = StartCoroutine(TweenRunner.GameObjectAnimationIE(SecTime, t => SetAlpha(isFunctionWait ? t : 1f - t), null));
        m_nowCol.Add(cor);
        yield return cor;

        if (OptionFunc != null)
            OptionFunc();
        isFunctionWait = !isFunctionWait;
        // Each pass flips the flag, so the alpha direction alternates: fade out, fade in, fade
        // out, and so on. This restarts with no end check other than m_isPlay at entry.
        StartCoroutine(BlinkCoroutine(SecTime, OptionFunc, isFunctionWait));

    }
    #endregion
}
