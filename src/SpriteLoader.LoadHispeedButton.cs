/*
 * Derives a packed asset id and a path from the index, then runs LoadSprite with the callback.
 */
using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	public static IEnumerator LoadHispeedButton(uint AssetIndex, Action<ulong, ResourceHandle, Sprite> OnLoaded)
	{
		ulong AssetId = ResourceHandle.PackHandle(124u, 1u, AssetIndex, 7u, 6u);
		// Appends the index in decimal, so index 3 gives "battle_hispeed_button3".
		string AssetPath = "battle_hispeed_button" + AssetIndex.ToString();
		yield return CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetId, OnLoaded));
	}
}
