/*
 * Runs a timed coroutine that hands the caller an eased progress value each frame, then the final
 * value 1, then the done callback. AOOLBGNNFFJ turns an EasingType into the curve Run applies.
 * Every other method is a one-line entry into Run, with the easing either passed in or fixed to
 * Linear.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Coroutine tweens: step(t) gets the eased progress 0..1 every frame, then done() runs once.
/// </summary>
public static class TweenRunner
{
	public enum EasingType
	{
		Linear,
		InQuad,
		OutQuad,
		OutQuint,
		FocusIn,
		FocusOut,
	}

	/// <summary>
	/// Linear and any unlisted value map to the identity curve; every curve maps 0 to 0 and 1 to 1.
	/// </summary>
	public static Func<float, float> AOOLBGNNFFJ(EasingType type)
	{
		switch (type)
		{
			// Sample values at t = 0.5: InQuad 0.25, OutQuad 0.75, OutQuint 0.96875, FocusIn
			// 0.875, FocusOut 0.125.
			case EasingType.InQuad: return t => t * t;
			case EasingType.OutQuad: return t => t * (2f - t);
			case EasingType.OutQuint: return t => 1f - Mathf.Pow(1f - t, 5f);
			// FocusIn rises fast and settles slowly; FocusOut starts slowly and speeds up.
			case EasingType.FocusIn: return t => 1f - (1f - t) * (1f - t) * (1f - t);
			case EasingType.FocusOut: return t => t * t * t;
			default: return t => t;
		}
	}

	public static IEnumerator Run(float duration, EasingType type, Action<float> step, Action done = null)
	{
		Func<float, float> ease = AOOLBGNNFFJ(type);
		// elapsed grows by the scaled Time.deltaTime after each yield, so a zero timeScale holds
		// the tween in place. A duration of 0 or less skips the loop and gives step(1) and done in
		// the same MoveNext, with no frame in between.
		for (float elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
		{
			step?.Invoke(ease(Mathf.Clamp01(elapsed / duration)));
			yield return null;
		}
		// Sent unconditionally, so the last value lands exactly on 1 even when elapsed overshoots
		// the duration.
		step?.Invoke(1f);
		done?.Invoke();
	}

	public static IEnumerator SafeTween(float duration, EasingType type, Action<float> step, Action done) => Run(duration, type, step, done);
	public static IEnumerator Move(float duration, EasingType type, Action<float> step, Action done) => Run(duration, type, step, done);
	public static IEnumerator EasingCoroutine(float duration, EasingType type, Action<float> step, Action done) => Run(duration, type, step, done);
	public static IEnumerator DoRun(float duration, EasingType type, Action<float> step, Action done) => Run(duration, type, step, done);

	/// <summary>
	/// Linear entries: step receives elapsed / duration unchanged.
	/// </summary>
	public static IEnumerator IAENOHHLJEI(float duration, Action<float> step, Action done) => Run(duration, EasingType.Linear, step, done);
	public static IEnumerator BFKDLNKGAFD(float duration, Action<float> step, Action done) => Run(duration, EasingType.Linear, step, done);
	public static IEnumerator StartTimer(float duration, Action<float> step, Action done) => Run(duration, EasingType.Linear, step, done);
	public static IEnumerator StartScaledTimer(float duration, Action<float> step, Action done) => Run(duration, EasingType.Linear, step, done);
	public static IEnumerator GameObjectAnimationIE(float duration, Action<float> step, Action done) => Run(duration, EasingType.Linear, step, done);
	public static IEnumerator WaitTime(float duration, Action<float> step, Action done) => Run(duration, EasingType.Linear, step, done);
	public static IEnumerator FadeColors(float duration, Action<float> step, Action done = null) => Run(duration, EasingType.Linear, step, done);
	public static IEnumerator FadeAlpha(float duration, Action<float> step, Action done) => Run(duration, EasingType.Linear, step, done);
	public static IEnumerator JobCorutine(float duration, Action<float> step, Action done) => Run(duration, EasingType.Linear, step, done);
}
