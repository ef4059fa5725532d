/*
 * Loads a battle effect by packing its index into a resource handle and passing that handle, with
 * a prefixed key, to LoadObject.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public static partial class SpriteLoader
{
	private static IEnumerator LoadBattleEffect(uint index, string key, Action<ulong, UnityEngine.Object> onLoaded)
	{
		ulong handle = 0uL;
		handle = ResourceHandle.PackHandle(39u, 23u, index, 3u, 2u);
		// For example, the key "fire" becomes "battle_effect/fire".
		key = "battle_effect/" + key;
		yield return CoroutineHost.StartCoroutine(LoadObject(key, handle, onLoaded));
	}
}
