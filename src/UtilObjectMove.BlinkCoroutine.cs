using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// モジュール化
/// </summary>
public partial class UtilObjectMove : MonoBehaviour
{
    #region コルーチンのモジュール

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
