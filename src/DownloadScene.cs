/// <summary>
/// Runs a content download and then leaves for another screen. Init reads the destination, download
/// mode and tips category from the parameter dictionary and gives the download menu two callbacks.
/// The menu calls OnDownloadStart, which fades in and starts the download either directly or
/// through a popup's callback. OnDownloadComplete then picks the next menu, the next scene or the
/// download flow.
/// </summary>
public class DownloadScene : BaseScene {
	[UnityEngine.SerializeField, UnityEngine.HeaderAttribute("--DL画面")]
	private DownloadMenu m_DownloadMenu;
	private System.Collections.Generic.Dictionary<string, object> nextSceneParams;
	private AppState nextScene;
	private SceneId nextMenu;
	private ContentDownloader.DownloadMode downloadMode;
	private void OnDownloadComplete() {
		// The tutorial advances only in Short2 or Short3 mode, and only while it has not ended.
		if (TutorialManager.IsNotEnded) {
			if (downloadMode == ContentDownloader.DownloadMode.Short2 || downloadMode == ContentDownloader.DownloadMode.Short3) {
				TutorialManager.TutorialProcessRun();
			}
		}
		// Clears the flag that Init sets to 1 for these same two modes.
		if (downloadMode == ContentDownloader.DownloadMode.Normal || downloadMode == ContentDownloader.DownloadMode.Short4) {
			PlayerPrefsHelper.SetIntPref(PrefKey.ResourcesDownloading, 0);
		}
		// With no destination, control goes back to the download flow. A set nextMenu wins over
		// nextScene.
		if (nextMenu == SceneId.None && nextScene == AppState.None) {
			GameFlowController.StartDownloadFlow(null);
		}
		else if (nextMenu != SceneId.None) {
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(nextMenu, nextSceneParams, true);
			});
		}
		else {
			ScreenManager.FadeOut(new System.Action(LoadNextScene));
		}
	}
	private void StartDownload() {
		m_DownloadMenu.StartDL(downloadMode);
	}
	private void OnDownloadStart() {
		ScreenManager.FadeIn(null);
		// Without a PopupManager instance the download starts at once, with no popup.
		if (CommonBehaviour<PopupManager>.IsHaveInstance()) {
			PopupManager.PopupDLStart(new System.Action(StartDownload));
		}
		else {
			m_DownloadMenu.StartDL(downloadMode);
		}
	}
	private void LoadNextScene() {
		UnitySceneManager.LoadScene(nextScene, nextSceneParams, true);
	}
	public override void Init(System.Collections.Generic.Dictionary<string, object> param) {
		base.Init(param);
		SoundManager.UninstallMusic();
		SoundManager.InstallMusic(true);
		SoundManager.PlayBGM(BuildConfig.SceneId.MainMenu);
		nextSceneParams = ParamReader.Get<System.Collections.Generic.Dictionary<string, object>>(param, "passHash", null);
		nextScene = ParamReader.Get<AppState>(param, "nextScene", AppState.None);
		nextMenu = ParamReader.Get<SceneId>(param, "nextMenu", SceneId.None);
		// dlType is stored as an int; a missing key casts 0 to the mode enum.
		downloadMode = (ContentDownloader.DownloadMode)ParamReader.Get<int>(param, "dlType", 0);
		DownloadMenu.DownloadCategory tipsType = ParamReader.Get<DownloadMenu.DownloadCategory>(param, "tipsType", DownloadMenu.DownloadCategory.Random);
		if (downloadMode == ContentDownloader.DownloadMode.Normal || downloadMode == ContentDownloader.DownloadMode.Short4) {
			PlayerPrefsHelper.SetIntPref(PrefKey.ResourcesDownloading, 1);
		}
		ScreenData downloadList = ParamReader.Get<ScreenData>(param, "downloadList", null);
		// A null downloadList selects the Init overload that takes no list.
		if (downloadList == null) {
			m_DownloadMenu.Init(new System.Action(OnDownloadComplete), new System.Action(OnDownloadStart), tipsType);
		}
		else {
			m_DownloadMenu.Init(downloadList, new System.Action(OnDownloadComplete), new System.Action(OnDownloadStart), tipsType);
		}
		m_DownloadMenu.SetDispEnable(true);
	}
}
