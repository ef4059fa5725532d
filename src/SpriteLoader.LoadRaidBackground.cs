/*
 * Loads a raid event background sprite by name as a coroutine, falling back to a fixed default
 * background under the same key when the named asset gives no sprite.
 */
using System.Collections;

public static partial class SpriteLoader
{
    private static IEnumerator LoadRaidBackground(string AssetName, System.Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded)
    {
        // The id is the text after the last underscore, so "raid_bg_07" gives 7; a name without an
        // underscore is parsed whole, and a non-numeric suffix makes uint.Parse throw.
        uint AssetId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("_") + 1));
        ulong AssetKey = ResourceHandle.PackHandle(19u, 16u, AssetId, 6u, 3u);
        string AssetPath = "event/raid/" + AssetName;
        UnityEngine.Sprite LoadedSprite = null;
        yield return CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetKey, delegate(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
        {
            if (null != sprite)
            {
                OnLoaded(key, handle, sprite);
            }
            // Recorded even when null, so the check after the yield can tell whether the fallback
            // is needed.
            LoadedSprite = sprite;
        }));
        if (null != LoadedSprite)
        {
            yield break;
        }
        // The fallback reuses an identically computed key and passes OnLoaded straight through.
        AssetPath = "event/raid/background_01";
        AssetKey = ResourceHandle.PackHandle(19u, 16u, AssetId, 6u, 3u);
        yield return CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetKey, OnLoaded));
    }
}
