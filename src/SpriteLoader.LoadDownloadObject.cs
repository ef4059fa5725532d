/*
 * Loads the resource at "download/" plus the key suffix in a coroutine and hands it, with its load
 * id, to a callback.
 */
using UnityEngine;
using System.Collections;

public static partial class SpriteLoader 
{
    public static IEnumerator LoadDownloadObject(string keySuffix, ulong loadId, System.Action<ulong, Object> onComplete) {
        var resourcePath = "download/" + keySuffix;
        // The callback gets the handle's object at index 0, or null if it is not an Object; a null
        // callback is skipped.
        yield return CoroutineHost.StartCoroutine(ResourceManager.LoadFormResources(resourcePath, loadId, handle => { if (onComplete != null) onComplete (loadId, handle.GetObject(0) as Object); }));
    }

}
