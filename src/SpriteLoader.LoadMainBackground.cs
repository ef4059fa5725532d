/*
 * Loads a main-background sprite by name, passing it to the callback, and retries with the default
 * background if none loads.
 */
using UnityEngine;
using System.Collections;
using System;
public static partial class SpriteLoader
{
    /// <summary>
    /// sp背景を取得
    /// </summary>
    public static IEnumerator LoadMainBackground(string assetName, Action<ulong, ResourceHandle, Sprite> callback)
    {
        var handle = 0ul;
        var assetId = 0u;
        if (string.IsNullOrEmpty(assetName))
        {
            assetName = "mainbg_01";
        }
        // Digits after the last underscore give the id, e.g. "mainbg_07" gives 7; a non-numeric
        // suffix makes uint.Parse throw.
        assetId = uint.Parse(assetName.Substring(assetName.LastIndexOf("_") + 1));
        handle = ResourceHandle.PackHandle(41u, 26u, assetId, 6u, 3u);
        var assetPath = "main_bg/" + assetName;
        Sprite loadedSprite = null;
        yield return CoroutineHost.StartCoroutine(LoadSprite(assetPath, handle, (loadedHandle, resource, sprite) =>
        {
            // A failed first load is not reported, leaving the result to the fallback.
            if (sprite != null)
            {
                callback(loadedHandle, resource, sprite);
            }
            loadedSprite = sprite;
        }));
        if (loadedSprite == null)
        {
            assetPath = "main_bg/mainbg_01";
            // Fallback keeps the requested name's id in its handle.
            handle = ResourceHandle.PackHandle(41u, 26u, assetId, 6u, 3u);
            yield return CoroutineHost.StartCoroutine(LoadSprite(assetPath, handle, callback));
        }
    }
}
