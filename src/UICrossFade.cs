/*
 * Cross-fades an Image to a new sprite by copying its current sprite and colour onto a child Image
 * created on first use, then starting two coroutines through TweenRunner.IAENOHHLJEI. One passes
 * ArrayUtility.CGNPPIEEEFM a value lerped from the old alpha to zero for the child, the other from
 * zero to the target alpha for the main image. The target alpha is held until the main tween's
 * completion callback clears it. The colour-keeping overload reads it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class UICrossFade : MonoBehaviour
{
	private Coroutine subFadeCoroutine;

	private Coroutine mainFadeCoroutine;

	/// <summary>
	/// Target alpha of the running main fade, or null once its completion callback runs.
	/// </summary>
	private float? mainPendingAlpha;

	private Image mainImage;

	private Image subImage;

	public Image MainImage => mainImage ?? (mainImage = GetComponent<Image>());

	private Image SubImage
	{
		get
		{
			if (subImage == null)
			{
				// Stretched over the parent's full rect with zero offsets, so it covers the main
				// image exactly.
				RectTransform rectTransform = new GameObject("SubImage").AddComponent<RectTransform>();
				subImage = rectTransform.gameObject.AddComponent<Image>();
				rectTransform.SetParent(transform);
				rectTransform.pivot = MainImage.rectTransform.pivot;
				rectTransform.localScale = Vector3.one;
				rectTransform.anchorMin = Vector2.zero;
				rectTransform.anchorMax = Vector2.one;
				rectTransform.anchoredPosition = Vector2.zero;
				rectTransform.sizeDelta = Vector2.zero;
				subImage.preserveAspect = true;
			}
			return subImage;
		}
	}

	public void CrossFade(Sprite nextSprite, float time, Color nextColor, Action callback = null)
	{
		// With the same sprite nothing is started, and the callback is never invoked.
		if (!(MainImage.sprite == nextSprite))
		{
			SubImage.sprite = MainImage.sprite;
			SubImage.color = MainImage.color;
			MainImage.sprite = nextSprite;
			MainImage.color = nextColor;
			if (subFadeCoroutine != null)
			{
				StopCoroutine(subFadeCoroutine);
			}
			// Captured before starting, so the lerp runs from the copied colour's alpha, e.g. 0.8
			// down to 0.
			float subStartAlpha = SubImage.color.a;
			subFadeCoroutine = StartCoroutine(TweenRunner.IAENOHHLJEI(time, t => ArrayUtility.CGNPPIEEEFM(SubImage, Mathf.Lerp(subStartAlpha, 0f, t)), null));
			if (mainFadeCoroutine != null)
			{
				StopCoroutine(mainFadeCoroutine);
			}
			float mainTargetAlpha = nextColor.a;
			mainPendingAlpha = mainTargetAlpha;
			mainFadeCoroutine = StartCoroutine(TweenRunner.IAENOHHLJEI(time, t => ArrayUtility.CGNPPIEEEFM(MainImage, Mathf.Lerp(0f, mainTargetAlpha, t)), () =>
			{
				mainPendingAlpha = null;
				callback?.Invoke();
			}));
		}
	}

	/// <summary>
	/// Keeps the current colour as the target; while a fade runs, its target alpha is kept.
	/// </summary>
	public void CrossFade(Sprite nextSprite, float time, Action callback = null)
	{
		Color nextColor = MainImage.color;
		if (mainPendingAlpha.HasValue)
		{
			// Mid-fade the current alpha is partial, so the pending target is used instead.
			nextColor.a = mainPendingAlpha.Value;
		}
		CrossFade(nextSprite, time, nextColor, callback);
	}
}
