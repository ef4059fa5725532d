/*
 * Two coroutines move a value from start to end over timeOver seconds of
 * BattleManager.masterDeltaTime. ScaleOver moves a Vector3 and TweenOver a float; each hands every
 * frame's value to onComplete and calls onFinish after the loop.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class UtilBattle {
    public static System.Collections.IEnumerator ScaleOver(float timeOver, Vector3 start, Vector3 end, System.Action<Vector3> onComplete=null, System.Action onFinish=null) {
        float timeElapsed = 0f;
        Vector3 modifiedPosition = Vector3.zero;
        // If timeOver is zero or negative the loop is skipped, so onComplete never fires and only
        // onFinish runs.
        while (timeElapsed < timeOver) {
            timeElapsed += BattleManager.masterDeltaTime;
            float progress = timeElapsed/timeOver;
            // The clamp lands the last step exactly on end: with timeOver 1 and steps of 0.4,
            // elapsed 1.2 gives progress 1, not 1.2.
            progress = Mathf.Min(progress, 1f);
            modifiedPosition = Vector3.Lerp(start, end, progress);
            if (onComplete != null) onComplete(modifiedPosition);
            yield return null;
        }
        if (onFinish != null) onFinish();
    }

    public static System.Collections.IEnumerator TweenOver(float timeOver, float start, float end, System.Action<float> onComplete=null, System.Action onFinish=null) {
        float timeElapsed = 0f;
        while (timeElapsed < timeOver) {
            timeElapsed += BattleManager.masterDeltaTime;
            float progress = timeElapsed/timeOver;
            progress = Mathf.Min(progress, 1f);
            // From here progress holds the interpolated value, not the fraction.
            progress = Mathf.Lerp(start, end, progress);
            if (onComplete != null) onComplete(progress);
            yield return null;
        }
        if (onFinish != null) onFinish();
    }
}
