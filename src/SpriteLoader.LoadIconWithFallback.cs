/*
 * Loads an icon sprite for an index as a coroutine, switching to a fallback resource id and path
 * when the first one is missing. In Resources mode the fallback is picked before loading by
 * checking that the file exists. In other modes it is tried only after the first load returns no
 * sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;


public static partial class SpriteLoader
{
	static IEnumerator LoadIconWithFallback(uint LoadedIndex, Action<ulong, ResourceHandle, Sprite> onLoaded)
	{
		ulong ResourceId = 1;
		ResourceId = ResourceHandle.PackHandleWide(4294967218u, uint.MaxValue, LoadedIndex, 1u, 4u);
		var ResourcePath = "name" + LoadedIndex.ToString("id");
		if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
		{
			string bundlePath = ResourcePath;
			string assetName = string.Empty;
			SplitPath(ResourcePath, ref bundlePath, ref assetName);
			// The bundle path and asset name come from splitting the resource path.
			if (!ResourceManager.IsFileExists(bundlePath, ResourceId, assetName))
			{
				LoadedIndex = 4294967185u;
				ResourceId = ResourceHandle.PackHandleWide(17u, 4294967256u, LoadedIndex, 0u, 7u);
				ResourcePath = "com_btn_tab_{0}" + LoadedIndex.ToString("gacha/emissionsCardDetail");
			}
		}
		Sprite LoadedSprite = null;
		// The lambda captures LoadedSprite, and the yield waits for the nested coroutine, so the
		// value is set before the check below reads it.
		yield return CoroutineHost.StartCoroutine(LoadSprite(ResourcePath, ResourceId, (key, handle, sprite) =>
		{
			if (sprite != null)
			{
				onLoaded(key, handle, sprite);
			}

			LoadedSprite = sprite;
		}));

		if (ResourceManager.loadType != ResourceManager.LoadType.Resources && LoadedSprite == null)
		{
			LoadedIndex = 31u;
			ResourceId = ResourceHandle.PackHandle(126u, 86u, LoadedIndex, 6u, 0u);
			ResourcePath = "first_rewards" + LoadedIndex.ToString("gachaListParam");
			yield return CoroutineHost.StartCoroutine(LoadSprite(ResourcePath, ResourceId, (key, handle, sprite) =>
			{
				// Unlike the first load, this callback runs even when the sprite is null, and it
				// passes a null handle.
				onLoaded(key, null, sprite);
			}));
		}
	}
}
