using UnityEngine;
using System.Collections;

public partial class UtilObjectMove : MonoBehaviour
{
	//--------------------
	public IEnumerator FIeldIn (Vector3 destination, Vector3 origin, float inDuration = 0.5f, System.Action onComplete = null)
	{
		gameObject.SetActive (true);

		// Stores the full offset once so each step lerps from the fixed origin; rate 0 gives
		// origin, 1 gives destination, e.g. origin (0,0,0), destination (4,0,0), rate 0.5 gives
		// (2,0,0).
		Vector3 diff = destination - origin;

		Coroutine coroutineA = StartCoroutine (TweenRunner.BFKDLNKGAFD (inDuration, (float rate) => {
			transform.position = origin + diff * rate;
		}, null));
		m_nowCol.Add (coroutineA);
		yield return coroutineA;

		if (onComplete != null) onComplete ();
	}

	//--------------------
	public IEnumerator FadeIn (float inDuration = 0.5f, bool setNeededRef = false, System.Action onComplete = null)
	{
		// Waits a frame at a time until the canvas group exists; never resumes if it stays null.
		while (m_CanvasGroup == null)
			yield return null;

		m_CanvasGroup.gameObject.SetActive (true);

		//指定秒もしくは制御用スクリプトに従ってフェードさせる
		Coroutine coroutineA = StartCoroutine (TweenRunner.IAENOHHLJEI (inDuration, (float rate) => {
			// When setNeededRef is true the alpha runs from 1 down to 0, fading out instead of in.
			m_CanvasGroup.alpha = setNeededRef ? 1f - rate : rate;
		}, null));
		m_nowCol.Add (coroutineA);
		yield return coroutineA;

		if (onComplete != null)
			onComplete ();
	}
}
