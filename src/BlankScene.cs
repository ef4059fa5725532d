/*
 * Loads the Blank scene and, once it starts, runs the stored callback, then frees unused assets
 * and memory.
 */
using System;
using UnityEngine;
public class BlankScene : MonoBehaviour
{
	private static Action m_CallBack;

	public static void LoadScene(Action callback)
	{
		m_CallBack = callback;
		SceneLoader.LoadSceneByNameIota("Blank");
	}

	private void Start()
	{
		if (m_CallBack != null)
		{
			m_CallBack();
		}
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}
}
