/*
 * Coroutine that loads a text resource under the "text/" prefix and passes its packed id, handle
 * and text to onLoaded, unless a request for that id is already pending or the file is missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
	public static IEnumerator LoadText(uint hashSeed, string resourceName, Action<ulong, ResourceHandle, string> onLoaded)
	{
		ulong resourceId = ResourceHandle.PackHandle(6u, 31u, hashSeed, 5u, 9u);

		// ダウンロードしているかどうか
		if (ResourceManager.IsRequest(resourceId))
		{
			// No callback fires here, so a repeated request gets nothing from onLoaded.
			yield break;
		}

		resourceName = "text/" + resourceName;
		string resolvedPath = resourceName;
		string resolvedSuffix = string.Empty;
		AAJOLKHKGLG(resourceName, ref resolvedPath, ref resolvedSuffix);

		bool isExists = ResourceManager.IsFileExists(resolvedPath, resourceId, resolvedSuffix);

		if (isExists)
		{
			yield return CoroutineHost.StartCoroutine(DCFOLKAHDLN(resourceName, resourceId, (handle, text) =>
					{
						onLoaded(resourceId, handle, text);
					}));
		}
	}
}
