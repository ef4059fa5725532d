/*
 * Shows a startup splash, then loads the Title scene. The coroutine first waits for four
 * UserSession callbacks, one after another, and sets up sound, text and master data. It then shows
 * each sprite in turn: the image brightens from black, holds, and darkens again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Splash : MonoBehaviour
{
	private static readonly float END_ALPEA_SPEED        = 1;
	private static readonly float SPLASH_INTERVAL        = 1;
	private static readonly float FADE_TIME              = 3;
	
	[SerializeField]
	private Image m_SplashImage;

	[SerializeField]
	private Sprite[] m_SplashSprites;

	// Use this for initialization
	private void Start()
	{
		AppsFlyerTracker.InitAppsFlyerWithJapanKeys();
		StartCoroutine(SplashSequence(delegate
		{
			ScreenManager.DispFadeBoad(true);
			ScreenManager.FNOHEOJKIOF = true;
			AppEnvironment.LoadScene("Title");
		}));
	}

	private IEnumerator SplashSequence(System.Action onFinished)
	{
		bool isReady = false;
		// The result is ignored, so each wait only needs the callback to have run. A callback that
		// never fires stalls the splash.
		UserSession.DNKOAIICFOL(delegate(bool result) {isReady = true;});
		yield return new WaitUntil(() => isReady == true);

		bool isMusicMuted = false;
		UserSession.KENDKCHPNGM(delegate(bool result) {isMusicMuted = true;});
		yield return new WaitUntil(() => isMusicMuted == true);

		bool isBgmActive = false;
		UserSession.EODDHBIKGKP(delegate(bool result) {isBgmActive = true;});
		yield return new WaitUntil(() => isBgmActive == true);

		bool isSeActive = false;
		UserSession.AGJGCHIKAIJ(delegate(bool result) {isSeActive = true;});
		yield return new WaitUntil(() => isSeActive == true);

		ScreenManager.NPCGEMBHPBG = false;
		SoundManager.UninstallMusic();
		SoundManager.InstallMusic(false);
		TextLocalizer.GICMAGMDNHH();
		TextLocalizer.DDNHGHNJBED();
		MasterLoadManager.DataAllLoad();
		// If no data file exists, the load is not waited for.
		if(MasterLoadManager.DataIsFileExist())
		{
			yield return new WaitUntil(() => MasterLoadManager.IsDataLoadComplete() == true);
		}

		// The image starts black to match the start of the first brightening tween.
		m_SplashImage.color = Color.black;
		yield return ScreenManager.FadeIn(null);

		Color tint = Color.white;
		// An empty array skips the loop, so onFinished runs right after the fade-in.
		for(int i = 0; m_SplashSprites.Length > i; i++)
		{
			m_SplashImage.sprite = m_SplashSprites[i];

			if(0 < i)
			{
				yield return new WaitForSeconds(SPLASH_INTERVAL);
			}

			yield return StartCoroutine(TweenRunner.IAENOHHLJEI(END_ALPEA_SPEED, delegate(float rate)
			{
				// Multiplying by rate also scales alpha, so alpha is reset to 1; a rate of 0.5
				// gives opaque mid-grey.
				tint = Color.white * rate;
				tint.a = 1f;
				m_SplashImage.color = tint;
			}, null));

			yield return new WaitForSeconds(FADE_TIME);

			yield return StartCoroutine(TweenRunner.IAENOHHLJEI(END_ALPEA_SPEED, delegate(float rate)
			{
				// Ends black, ready for the next sprite.
				tint = Color.white * (1f - rate);
				tint.a = 1f;
				m_SplashImage.color = tint;
			}, null));
		}

		onFinished();
	}
}
