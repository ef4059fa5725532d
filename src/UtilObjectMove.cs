/*
 * Animates this object's alpha, position, scale and rotation with coroutines, recording each
 * started coroutine so StopMove can cancel them together. Public methods build an IEnumerator and
 * hand it to Play, which sets the playing flag and stores the handle. Awake guarantees a
 * CanvasGroup for the fade and alpha methods. Then appends a callback to routines that take none
 * themselves.
 */
using UnityEngine;
using System.Collections;

public partial class UtilObjectMove : MonoBehaviour
{
	CanvasGroup m_CanvasGroup;
	bool m_isPlay;
	System.Collections.Generic.List<Coroutine> m_nowCol = new System.Collections.Generic.List<Coroutine>();

	void Awake ()
	{
		m_CanvasGroup = GetComponent<CanvasGroup> ();
		// Adds a CanvasGroup when none exists, so later alpha writes have a target.
		if (m_CanvasGroup == null) m_CanvasGroup = gameObject.AddComponent<CanvasGroup> ();
	}

	public void SetAlpha (float alpha) { m_CanvasGroup.alpha = alpha; }

	void Play (IEnumerator routine)
	{
		m_isPlay = true;
		m_nowCol.Add (StartCoroutine (routine));
	}

	public void StopMove ()
	{
		// Clearing the flag also ends UpDownCor's loop.
		m_isPlay = false;
		foreach (Coroutine c in m_nowCol) if (c != null) StopCoroutine (c);
		m_nowCol.Clear ();
	}

	IEnumerator Then (IEnumerator routine, System.Action onComplete)
	{
		// Waits for the wrapped routine to finish before invoking the callback.
		yield return StartCoroutine (routine);
		if (onComplete != null) onComplete ();
	}

	public void FadeIn (float time, System.Action onComplete = null) { Play (FadeCor (time, false, onComplete)); }
	public void FadeOut (float time, System.Action onComplete = null) { Play (FadeCor (time, true, onComplete)); }
	public void Blink (float time, System.Action onBlink = null) { Play (BlinkCoroutine (time, onBlink, false)); }

	public void MoveObj (Vector3 from, Vector3 to, float time, System.Action onComplete)
	{
		// Snaps to the start first, because the tween moves from the current local position.
		transform.localPosition = from;
		Play (MoveScaledByTimeCor (to, time, onComplete, false));
	}

	public void ScaleObj (float time, Vector3 scale, System.Action onComplete)
	{
		Vector3 from = transform.localScale;
		// from is captured at call time: from (1,1,1) toward (2,2,2) at rate 0.5 gives
		// (1.5,1.5,1.5).
		Play (TweenRunner.BFKDLNKGAFD (time, rate => transform.localScale = from + (scale - from) * rate, onComplete));
	}

	public void ShakeObj (float x, float y, float time, System.Action onComplete)
	{
		Vector3 origin = transform.localPosition;
		// Each step offsets from the captured origin, so the jitter stays within ±x, ±y and does
		// not accumulate.
		Play (TweenRunner.BFKDLNKGAFD (time, rate => transform.localPosition = origin + new Vector3 (Random.Range (-x, x), Random.Range (-y, y), 0f), onComplete));
	}

	/// <summary>Moves between the two positions back and forth until StopMove.</summary>
	public void UpDown (Vector3 from, Vector3 to, float time) { transform.localPosition = from; Play (UpDownCor (from, to, time)); }

	IEnumerator UpDownCor (Vector3 from, Vector3 to, float time)
	{
		while (m_isPlay) {
			yield return StartCoroutine (MoveScaledByTimeCor (to, time, null, true));
			// Swaps the endpoints so the next leg heads back.
			Vector3 next = from; from = to; to = next;
		}
	}

	public void ScaleRotateMoveObj (float time, Vector3 scale, Vector3 eulerAngles, Vector3 fromPos, Vector3 toPos, System.Action onComplete)
	{
		// The Step values are deltas from the current pose to the targets.
		Vector3 startScale = transform.localScale, startAngles = transform.localEulerAngles;
		Play (Then (new PoseLerpEnumerator { AHMEGPJLBHK = gameObject, Owner = this, Duration = time,
			StartScale = startScale, ScaleStep = scale - startScale, StartEulerAngles = startAngles, EulerAngleStep = eulerAngles - startAngles,
			StartPosition = fromPos, PositionStep = toPos - fromPos }, onComplete));
	}

	//--------------------
	public IEnumerator FIeldIn (Vector3 destination, Vector3 origin, float inDuration = 0.5f, System.Action onComplete = null)
	{
		gameObject.SetActive (true);

		Vector3 diff = destination - origin;

		Coroutine coroutineA = StartCoroutine (TweenRunner.BFKDLNKGAFD (inDuration, (float rate) => {
			// Uses world position, unlike MoveObj; rate 0 gives origin and 1 gives destination.
			transform.position = origin + diff * rate;
		}, null));
		// Recorded so StopMove can cancel this tween.
		m_nowCol.Add (coroutineA);
		yield return coroutineA;

		if (onComplete != null) onComplete ();
	}

	//--------------------
	IEnumerator FadeCor (float inDuration, bool setNeededRef, System.Action onComplete)
	{
		// Waits frame by frame until a CanvasGroup has been assigned.
		while (m_CanvasGroup == null)
			yield return null;

		m_CanvasGroup.gameObject.SetActive (true);

		//指定秒もしくは制御用スクリプトに従ってフェードさせる
		Coroutine coroutineA = StartCoroutine (TweenRunner.IAENOHHLJEI (inDuration, (float rate) => {
			// For FadeOut setNeededRef is true, so rate 0.25 yields alpha 0.75.
			m_CanvasGroup.alpha = setNeededRef ? 1f - rate : rate;
		}, null));
		m_nowCol.Add (coroutineA);
		yield return coroutineA;

		if (onComplete != null)
			onComplete ();
	}
}
