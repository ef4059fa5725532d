/*
 * Exposes Unity's Application and SceneManager members through one static class, so callers can
 * read platform paths and build state, change frame settings, load scenes, open links, quit and
 * hook log events without using those engine types directly. Every member forwards straight to the
 * engine and keeps no cache or state of its own. Each read therefore reflects the engine's value
 * at that moment, and each setter changes a global engine setting.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.Events;


public static class AppEnvironment
{
	public static string AbsoluteUrl { get { return Application.absoluteURL; } }
	/// <summary>
	/// Setting this changes the global priority the engine gives to background asynchronous loads,
	/// so it affects every LoadSceneAsync call below for all callers.
	/// </summary>
	public static ThreadPriority BackgroundLoadingPriority
	{
		get
		{
			return Application.backgroundLoadingPriority;
		}
		set
		{
			Application.backgroundLoadingPriority = value;
		}
	}
	public static string DataPath { get { return Application.dataPath; } }
	public static bool IsGenuine { get { return Application.genuine; } }
	public static bool IsGenuineCheckAvailable { get { return Application.genuineCheckAvailable; } }
	public static NetworkReachability InternetReachability { get { return Application.internetReachability; } }
	public static bool IsEditor { get { return Application.isEditor; } }
	public static bool IsPlaying { get { return Application.isPlaying; } }
	public static bool IsWebPlayer { get { return Application.isWebPlayer; } }
	public static int SceneCountInBuildSettings { get { return SceneManager.sceneCountInBuildSettings; } }
	/// <summary>
	/// This and ActiveSceneName query the active scene afresh on every read, so their values change
	/// as soon as another scene becomes active.
	/// </summary>
	public static int ActiveSceneBuildIndex { get { return SceneManager.GetActiveScene().buildIndex; } }
	public static string ActiveSceneName { get { return SceneManager.GetActiveScene().name; } }
	public static string PersistentDataPath { get { return Application.persistentDataPath; } }
	public static RuntimePlatform Platform { get { return Application.platform; } }
	public static bool RunInBackground { get { return Application.runInBackground; } }
	public static string SourceValue { get { return Application.srcValue; } }
	public static int StreamedBytes { get { return Application.streamedBytes; } }
	public static string StreamingAssetsPath { get { return Application.streamingAssetsPath; } }
	public static SystemLanguage SystemLanguage { get { return Application.systemLanguage; } }
	/// <summary>
	/// Writes go straight to the engine's global frame-rate target, so the last caller to set it
	/// wins for the whole application.
	/// </summary>
	public static int TargetFrameRate
	{
		get
		{
			return Application.targetFrameRate;
		}
		set
		{
			Application.targetFrameRate = value;
		}
	}
	public static string TemporaryCachePath { get { return Application.temporaryCachePath; } }
	public static string UnityVersion { get { return Application.unityVersion; } }

	public static void CancelQuit()
	{
		Application.CancelQuit();
	}
	public static bool CanStreamedLevelBeLoaded(int levelIndex)
	{
		return Application.CanStreamedLevelBeLoaded(levelIndex);
	}
	public static void CaptureScreenshot(string filename, int superSize = 0)
	{
		Application.CaptureScreenshot(filename, superSize);
	}
	/// <summary>
	/// The args array is forwarded as the engine call's params array, so the arguments reach the
	/// page function in the same order.
	/// </summary>
	public static void ExternalCall(string functionName, params object[] args)
	{
		Application.ExternalCall(functionName, args);
	}
	/// <returns>
	/// The stream progress for level.
	/// </returns>
	/// <param name='levelIndex'>
	/// Level index.
	/// </param>
	public static float GetStreamProgressForLevel(int levelIndex)
	{
		return Application.GetStreamProgressForLevel(levelIndex);
	}
	public static bool HasProLicense()
	{
		return Application.HasProLicense();
	}
	public static bool HasUserAuthorization(UserAuthorization mode)
	{
		return Application.HasUserAuthorization(mode);
	}
	/// <param name='levelIndex'>
	/// Level index.
	/// </param>
	public static void LoadScene(int levelIndex)
	{
		// LoadScene with no mode uses single mode, which unloads the scenes already open; the
		// Additive variants below keep them loaded.
		SceneManager.LoadScene(levelIndex);
	}
	/// <param name='name'>
	/// Level name.
	/// </param>
	public static void LoadScene(string name)
	{
		SceneManager.LoadScene(name);
	}
	/// <param name='levelIndex'>
	/// Level index.
	/// </param>
	public static void LoadSceneAdditive(int levelIndex)
	{
		SceneManager.LoadScene(levelIndex, LoadSceneMode.Additive);
	}
	/// <param name='name'>
	/// Level name.
	/// </param>
	public static void LoadSceneAdditive(string name)
	{
		SceneManager.LoadScene(name, LoadSceneMode.Additive);
	}
	/// <returns>
	/// The level async.
	/// </returns>
	/// <param name='levelIndex'>
	/// Level index.
	/// </param>
	public static AsyncOperation LoadSceneAdditiveAsync(int levelIndex)
	{
		// Returns the engine's AsyncOperation at once, before the scene is ready; the caller
		// yields on it or polls it for progress and completion.
		return SceneManager.LoadSceneAsync(levelIndex, LoadSceneMode.Additive);
	}
	/// <returns>
	/// The level async.
	/// </returns>
	/// <param name='levelName'>
	/// Level name.
	/// </param>
	public static AsyncOperation LoadSceneAdditiveAsync(string levelName)
	{
		return SceneManager.LoadSceneAsync(levelName, LoadSceneMode.Additive);
	}
	/// <returns>
	/// The level async.
	/// </returns>
	/// <param name='levelIndex'>
	/// Level index.
	/// </param>
	public static AsyncOperation LoadSceneAsync(int levelIndex)
	{
		// Without a mode the asynchronous load also uses single mode, replacing the open scenes
		// once it completes.
		return SceneManager.LoadSceneAsync(levelIndex);
	}
	/// <returns>
	/// The level async.
	/// </returns>
	/// <param name='levelName'>
	/// Level name.
	/// </param>
	public static AsyncOperation LoadSceneAsync(string levelName)
	{
		return SceneManager.LoadSceneAsync(levelName);
	}
	public static void OpenUrl(string url)
	{
		Application.OpenURL(url);
	}
	public static void Quit()
	{
		// In the editor the engine ignores this request, so play mode keeps running.
		Application.Quit();
	}
	public static void AddLogCallback(Application.LogCallback handler)
	{
		// Add and Remove must be given the same delegate instance, because event removal matches
		// by delegate; a lambda written out twice makes two instances, and the second does not
		// unsubscribe the first.
		Application.logMessageReceived += handler;
	}
	public static void RemoveLogCallback(Application.LogCallback handler)
	{
		Application.logMessageReceived -= handler;
	}
	public static void AddThreadedLogCallback(Application.LogCallback handler)
	{
		// The threaded event can fire on whichever thread logs the message, so handlers added here
		// must not call engine APIs that work only on the main thread.
		Application.logMessageReceivedThreaded += handler;
	}
	public static void RemoveThreadedLogCallback(Application.LogCallback handler)
	{
		Application.logMessageReceivedThreaded -= handler;
	}
	public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
	{
		// The returned operation is waited on before HasUserAuthorization is checked with the same
		// mode to get the result.
		return Application.RequestUserAuthorization(mode);
	}
}
