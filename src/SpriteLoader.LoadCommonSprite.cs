/*
 * Loads sprites and Unity objects as coroutines run through CoroutineHost. LoadCommonSprite tries
 * one path and packed handle, then retries with a second path and handle when the first load gives
 * no sprite. LoadObject resolves the path and variant, checks that the file exists, then loads it
 * through ResourceManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public static partial class SpriteLoader
{
    public static IEnumerator LoadCommonSprite(string AssetPath, 
    Action<ulong, ResourceHandle, Sprite> OnLoaded)
	{
        // If the path lacks "send", LastIndexOf gives -1, so the whole path is parsed; uint.Parse
        // throws on non-digit text.
        uint ParsedId = uint.Parse(AssetPath.Substring(AssetPath.LastIndexOf("send") + 1));
        // The prefix is added after parsing, so ParsedId comes from the caller's path.
        AssetPath = "common_no" + AssetPath;
        ulong AssetHash = 1;
        AssetHash = ResourceHandle.PackHandleAlt(118, 4294967283, ParsedId, 7, 3);
 
		Sprite loadedSprite = null;
		// The wrapper passes on only non-null sprites but records every result, which decides the
		// retry below.
		yield return CoroutineHost.StartCoroutine(LoadSpriteCore(AssetPath, AssetHash, (ulong hash, ResourceHandle handle, Sprite sprite) => 
		{
			if (sprite != null) 
			{
				OnLoaded(hash, handle, sprite); 
			}
			loadedSprite = sprite;
		}));
		if (loadedSprite == null) {
            AssetPath = "mst_area_mission_id";
            AssetHash = ResourceHandle.PackHandleAlt(4294967294, 30, ParsedId, 1, 6);
			// The retry hands OnLoaded over unwrapped, with no null check here.
			yield return CoroutineHost.StartCoroutine(LoadSpriteCore(AssetPath, AssetHash, OnLoaded));
		}
	}
    public static IEnumerator LoadObject(string SourcePath, ulong Handle, 
    Action<ulong, UnityEngine.Object> OnComplete) 
    {
        string ResolvedPath = SourcePath;
        string ResolvedVariant = string.Empty;
        // ResolvePath may overwrite both starting values.
        ResolvePath(SourcePath, ref ResolvedPath, ref ResolvedVariant);
        if (ResourceManager.IsFileExists(ResolvedPath, Handle, ResolvedVariant)) 
        {
            yield return CoroutineHost.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Handle, ResolvedVariant, 
            (ResourceHandle loaded) => 
            {
                if (OnComplete != null) 
                {
                    OnComplete(loaded.Hash, loaded.Asset);
                }
            }));
        } 
        else 
        {
            // A missing file reports hash 0 and a null asset.
            if (OnComplete != null) 
            {
                OnComplete(0, null);
            }
        }
    }

}
