/*
 * Loads a resource as a coroutine: it resolves the download path and extension, checks that the
 * file exists, and then runs the manager's WWW load on the shared ResourceManagerInstance, passing
 * the loaded object and the UID to the callback. A missing file reports UID 0 and null instead.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;

public static partial class SpriteLoader
{
    public static IEnumerator LoadResourceAsync(string path, ulong resourceUID, System.Action<ulong, UnityEngine.Object> callback)
    {
        string resPath = path;
        string ext = string.Empty;

        // resPath starts as path and ext as empty, so these are the values used if
        // ResolveDownloadPaths leaves them unchanged.
        SpriteLoader.ResolveDownloadPaths(path, ref resPath, ref ext);

        if (ResourceManager.IsFileExists(resPath, resourceUID, ext))
        {
            // Yielding the started coroutine keeps this one running until the load finishes, so
            // callers can wait on it.
            yield return SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(resPath, resourceUID,
                ext,
                delegate(ResourceHandle handle)
            {
                if (callback != null)
                {
                    // Built-in resources (Release) hand back the asset itself; other load types a bundle.
                    if (ResourceManager.loadType == ResourceManager.LoadType.Release || ResourceManager.loadType == ResourceManager.LoadType.All || ResourceManager.loadType == ResourceManager.LoadType.BuildInAssets)
                    {
                        callback(resourceUID, (UnityEngine.Object)handle.GetObject(0));
                    }
                    else
                    {
                        // The asset name comes from the original path, not resPath; for example
                        // "ui/icons/sword" gives "sword".
                        string fileName = Path.GetFileName(path);
                        callback(resourceUID, (handle.FetchObject(0) as AssetBundle).LoadAsset(fileName));
                    }
                }
            }));
        }
        else
        {
            // Here the callback gets UID 0 rather than resourceUID.
            if (callback != null)
                callback(0, null);
        }
    }
}
