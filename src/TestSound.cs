/*
 * Unity component whose public methods play a jingle and log the status label's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestSound : MonoBehaviour
{
	public Text StatusText;
	public BuildConfig.SceneId bgmNo = BuildConfig.SceneId.Title;

	public void PlaySound()
	{
		SoundManager.PlayJingle(5u);
	}

	public void ChangeSoundId(string text)
	{
        // The passed argument is replaced, so StatusText's text is what gets logged.
        text = StatusText.text;
        UnityEngine.Debug.Log(text);
	}
}
