/*
 * Copies a UI object under a host GameObject and sizes a render texture from the copy. Each
 * texture is recorded in a static list until DeleteRenderTexture releases them all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Renders a copy of a UI object into an off-screen texture (for the blurred stands). The copies and
/// textures live under this singleton until DeleteRenderTexture.
/// </summary>
public class RenderTextureCreate : SingletonMonoBehaviour<RenderTextureCreate>
{
	private static readonly List<RenderTexture> textures = new List<RenderTexture>();

	private static RenderTextureCreate Holder()
	{
		// A host is created only when no initialized instance exists and none is found in the
		// scene.
		if (!IsInitialized && FindObjectOfType(typeof(RenderTextureCreate)) == null)
		{
			new GameObject("RenderTextureCreate").AddComponent<RenderTextureCreate>();
		}
		return Instance;
	}

	public static IEnumerator CreateRenderTextureCoroutine(GameObject target, Action<RenderTexture, GameObject, Vector2> onCreated, bool blur, Action<GameObject> onPlaced, bool downSample, int blurIterations, int width, int height)
	{
		// All the work runs before the single yield, so the texture already exists once the
		// coroutine's first step ends.
		CreateRenderTexture(target, onCreated, onPlaced, width, height);
		yield return null;
	}

	public static void CreateRenderTexture(GameObject target, Action<RenderTexture, GameObject, Vector2> onCreated, Action<GameObject> onPlaced = null, int width = 0, int height = 0)
	{
		SetObjInCanvas(target, (GameObject copy) =>
		{
			Vector2 size = (copy.transform is RectTransform rect) ? rect.sizeDelta : Vector2.zero;
			// With width 0 and a sizeDelta of (320.6, 180), the texture is 320 by 180 with a
			// 24-bit depth buffer. A copy without a RectTransform gives size zero unless both
			// sizes are passed.
			RenderTexture texture = new RenderTexture((width > 0) ? width : (int)size.x, (height > 0) ? height : (int)size.y, 24);
			texture.Create();
			textures.Add(texture);
			// The placement callback runs before the creation callback.
			onPlaced?.Invoke(copy);
			onCreated?.Invoke(texture, copy, size);
		});
	}

	public static void SetObjInCanvas(GameObject target, Action<GameObject> onPlaced)
	{
		GameObject copy = Instantiate(target, Holder().transform, false);
		copy.SetActive(true);
		onPlaced?.Invoke(copy);
	}

	public static void DeleteRenderTexture()
	{
		foreach (RenderTexture texture in textures)
		{
			texture.Release();
		}
		textures.Clear();
	}
}
