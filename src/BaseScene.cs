using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class BaseScene : MonoBehaviour
{
	private static BaseScene pendingScene;
	/// <summary>True while LoadSceneCoroutine waits for the loaded scene; only then does a scene register itself.</summary>
	private static bool isWaitingScene;

	public AppState CurrentSceneType { get; private set; }

	protected virtual void Awake()
	{
		// A scene opened by a plain scene load (Startup, Splash) is not waited for and stays unregistered.
		if (isWaitingScene)
		{
			pendingScene = this;
		}
	}

	public virtual void Init(Dictionary<string, object> data)
	{
		if (data != null)
		{
			CurrentSceneType = ParamReader.DNEIPADMFPB<AppState>(data, "scene_type", AppState.None);
		}
	}

	public virtual void OnExit()
	{
	}

	public static IEnumerator LoadSceneCoroutine(AppState targetScene, Action<BaseScene> onLoaded)
	{
		// A scene still registered here was left by a load that UnitySceneManager stopped before
		// the handoff; it is dropped so that it neither blocks this load nor is handed over.
		pendingScene = null;
		ResourceManager.AllReleaseForce();
		bool loadedFadeOut = false;
		BlankScene.LoadScene(delegate
		{
			loadedFadeOut = true;
		});
		yield return new WaitWhile(() => !loadedFadeOut);
		isWaitingScene = true;
		SceneLoader.LoadSceneByNameIota(UnitySceneManager.GetSceneNamge(targetScene));
		// Waits for the loaded scene's Awake to register itself here; this never finishes if the
		// target scene has no BaseScene.
		yield return new WaitWhile(() => pendingScene == null);
		isWaitingScene = false;
		(onLoaded ?? ((Action<BaseScene>)delegate
		{
		}))(pendingScene);
		// Cleared after the handoff, so no scene stays registered between loads.
		pendingScene = null;
	}
}
