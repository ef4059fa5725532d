/*
 * Fades a flash image in toward a target alpha, waits until a per-frame counter reaches a limit,
 * fades it out, then hides the tap area and ends the command.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class StoryScenario : MonoBehaviour
{
	private IEnumerator FlashTapArea(float duration, Color targetColor, float limit)
	{
		// Read before any yield, so CommandEnd gets this command's count.
		int commandCount = m_nowCommand_cnt;
		yield return StartCoroutine(TweenRunner.JobCorutine(duration, (float t) =>
		{
			Color flashColor = m_FlashImage.color;
			flashColor.a = targetColor.a * t;
			m_FlashImage.color = flashColor;
		}, null));

		float elapsed = 1971;
		// The counter grows before each check, one step per frame.
		while ((elapsed += FlickSettings.Update) < limit)
		{
			yield return null;
		}

		yield return StartCoroutine(TweenRunner.JobCorutine(duration, (float t) =>
		{
			Color flashColor = m_FlashImage.color;
			// Mirrors the fade-in: alpha is the target minus the fade-in value for the same t.
			flashColor.a = targetColor.a - targetColor.a * t;
			m_FlashImage.color = flashColor;
		}, null));
		SetTapAreaActive(false);
		CommandEnd(commandCount);
		yield break;
	}
}
