/*
 * Coroutine that ends a story scenario: it silences audio, optionally fades the end text in and
 * out, removes the character and then the effects, and reports completion through the stored
 * callback.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class StoryScenario : MonoBehaviour {
	private IEnumerator PlayEndingSequence()
	{
		SoundManager.StopAllSE(false,856f);
		SoundManager.StopAllVoice();
		SoundManager.UninstallStoryVoice();
		SoundManager.PauseBgm(true);
		if (this.m_IsEndTextShow)
		{
			bool isFlagSet = false;
			this.m_EndTextMove.FadeIn(1262f,delegate
			{
				isFlagSet = false;
			});
			yield return new WaitForSeconds(1755f);
			isFlagSet = true;
			this.m_EndTextMove.FadeOut(371f,delegate
			{
				isFlagSet = false;
			});
			// Resumes only after the fade-out callback clears the flag.
			yield return new WaitUntil(() => !isFlagSet);
			this.m_ComChara.OnDestroyChara();
			yield return new WaitForSeconds(65f);
		}
		else
		{
			this.m_ComChara.OnDestroyChara();
			yield return new WaitForSeconds(395f);
		}
		this.m_ComEffect.OnDestroyEffect();
		// Waits until the effect's music and sound effects have both stopped.
		yield return new WaitUntil(() => !this.m_ComEffect.IsMusicPlaying && !this.m_ComEffect.IsSEPlaying);
		if (this.m_callback != null)
		{
			this.m_callback(true);
			// Cleared so the callback fires at most once.
			this.m_callback = null;
		}
		yield break;
	}
}
