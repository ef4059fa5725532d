/*
 * Prefixes the key with the scenario folder, packs a handle from its path id, then waits on a
 * coroutine whose callback forwards the loaded text.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
//SpriteLoader
public static partial class SpriteLoader {
	private static IEnumerator LoadScenario(string assetKey, Action<string> onLoaded=null) {
		assetKey = "scenario/" + assetKey;
		ulong loadHandle = 0;
		loadHandle = ResourceHandle.PackHandle(6,32,PathId(assetKey),5,5);
		yield return CoroutineHost.StartCoroutine(DCFOLKAHDLN(assetKey,loadHandle,(ResourceHandle handle, string text) => {
			// The callback is optional, so the text may be dropped.
			if (onLoaded != null) {
				onLoaded(text);
			}
		}));
	}
}
