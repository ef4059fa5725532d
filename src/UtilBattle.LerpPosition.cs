/*
 * Coroutine that interpolates between two positions over Duration, stepping by
 * BattleManager.masterDeltaTime, passing each point to OnUpdate once per frame, then calling
 * OnComplete.
 */
using System;
using UnityEngine;
using System.Collections;

public partial class UtilBattle {
    public static IEnumerator LerpPosition( float Duration, Vector3 StartPosition, Vector3 EndPosition, System.Action<Vector3> OnUpdate, System.Action OnComplete = null ) {
        float ElapsedTime = 0f;

        // With Duration zero or negative, OnUpdate never runs; only OnComplete fires.
        while ( ElapsedTime < Duration ) {
            ElapsedTime += BattleManager.masterDeltaTime;

            float Progress = ElapsedTime / Duration;
            // The last step can overshoot, e.g. 1.02/1 is clamped to 1, so EndPosition is hit
            // exactly.
            Progress = Mathf.Min( Progress, 1f );

            var CurrentPosition = Vector3.Lerp( StartPosition, EndPosition, Progress );
            OnUpdate?.Invoke( CurrentPosition );
            yield return null;
        }
        OnComplete?.Invoke();
    }
}
