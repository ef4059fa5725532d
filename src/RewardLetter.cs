/*
 * Shows a reward letter sprite, fading its CanvasGroup alpha in or out through
 * TweenRunner.IAENOHHLJEI while ScreenManager.FNOHEOJKIOF is held true; FadeIn's callback runs
 * only on OnOK.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RewardLetter : MonoBehaviour
{
	[Header("--手紙画像")]
	[SerializeField]
	private Image m_LetterImage;

	[Header("--CanvasGroup")]
	[SerializeField]
	private CanvasGroup m_CanvasGroup;

	private Action OnEndEvent;

	public YieldInstruction FadeIn(Sprite sprite, Action onEnd)
	{
		ImageHelper.SetAtlasSprite(m_LetterImage, sprite, false);
		// Replaces any earlier callback, so OnOK runs only the latest FadeIn's onEnd.
		OnEndEvent = onEnd;
		ScreenManager.FNOHEOJKIOF = true;
		return StartCoroutine(TweenRunner.IAENOHHLJEI(1f, delegate(float value)
		{
			m_CanvasGroup.alpha = value;
		}, delegate
		{
			ScreenManager.FNOHEOJKIOF = false;
		}));
	}

	public YieldInstruction FadeOut()
	{
		ScreenManager.FNOHEOJKIOF = true;
		return StartCoroutine(TweenRunner.IAENOHHLJEI(1f, delegate(float value)
		{
			// Inverts the tween value, e.g. 0.25 gives alpha 0.75.
			m_CanvasGroup.alpha = 1f - value;
		}, delegate
		{
			ScreenManager.FNOHEOJKIOF = false;
		}));
	}

	public void Hide()
	{
		m_CanvasGroup.alpha = 0f;
	}

	// Hide under the names the menu's entry points use.
	public void SetAlphaTo70() { Hide(); }
	public void SetAlphaTo877() { Hide(); }
	public void SetAlphaTo1034() { Hide(); }
	public void SetAlphaTo1110() { Hide(); }
	public void SetAlphaTo1543() { Hide(); }

	public void OnOK()
	{
		// Does nothing before any FadeIn or when onEnd was null.
		OnEndEvent?.Invoke();
	}
}
