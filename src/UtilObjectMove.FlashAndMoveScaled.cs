/*
 * Two coroutines that run timed tweens on this object: one fades alpha out and can repeat the
 * fade, the other slides localPosition to a target. Each checks m_isPlay, adds its tween coroutine
 * to m_nowCol, waits for it, then invokes the optional callback.
 */
using System;
using System.Collections;
using UnityEngine;
 
public partial class UtilObjectMove : MonoBehaviour
{
    public IEnumerator FlashCor(float intervalScale, Action action, bool toContinue)
    {
        if (m_isPlay)
        {
            Coroutine coroutine = StartCoroutine(TweenRunner.StartTimer(intervalScale, delegate(float e)
            {
                // The alpha is 1 - e, so it falls as e rises.
                SetAlpha(1f - e);
            }, null));
            m_nowCol.Add(coroutine);
            yield return coroutine;
            if (action != null)
            {
                action();
            }
            // m_isPlay is checked again so that clearing it during the fade stops further repeats.
            if (toContinue && m_isPlay)
            {
                yield return new WaitForSeconds(0.2f);
                SetAlpha(1f);
                yield return new WaitForSeconds(0.5f);
                // The next cycle runs as a separate coroutine, so a caller yielding on this one
                // resumes after the first cycle.
                StartCoroutine(FlashCor(intervalScale, action, toContinue));
            }
        }
    }
 
    public IEnumerator MoveScaledByTimeCor(Vector3 dir, float intervalScale, Action action, bool goContinue)
    {
        Vector3 from = base.transform.localPosition;
        if (m_isPlay)
        {
            base.gameObject.SetActive(value: true);
            // dir is the absolute end position: from (0,0,0) to dir (4,2,0) at ratio 0.5 gives
            // (2,1,0).
            Vector3 diff = dir - from;
            Coroutine coroutine = StartCoroutine(TweenRunner.StartScaledTimer(intervalScale, delegate(float ratio)
            {
                Vector3 zero = base.gameObject.transform.localPosition;
                zero = from + diff * ratio;
                base.gameObject.transform.localPosition = zero;
            }, null));
            m_nowCol.Add(coroutine);
            yield return coroutine;
            if (action != null)
            {
                action();
            }
        }
    }
}
