using System;
using System.Collections;
using System.Collections.Generic;

public static partial class SpriteLoader
{
    /// <summary>
    /// Reads the singleton's Instance on every access instead of keeping a reference, so it always
    /// follows whatever instance the singleton currently returns.
    /// </summary>
    private static ResourceManager ResourceManagerInstance => SingletonMonoBehaviour<ResourceManager>.Instance;

    /// <summary>
    /// Nothing here waits for the load. The returned enumerator holds the path and callback, and it
    /// only moves forward when the caller runs it, for example with StartCoroutine. The loaders
    /// below all follow this pattern.
    /// </summary>
    public static IEnumerator LoadFromPath(string path, Action<ulong, ResourceHandle, object> onLoaded)
    {
        return new JsonCallbackEnumerator { ResourcePath = path, Callback = onLoaded };
    }

    /// <summary>
    /// 加载指定相对路径资源
    /// </summary>
    public static IEnumerator LoadTextById(uint id, string path, Action<ulong, ResourceHandle, string> onLoaded)
    {
        return LoadText(id, path, onLoaded);
    }

    /// <summary>
    /// Takes the same arguments as LoadTextById but passes them to ResourceLoadIterator instead of
    /// AssetLoadEnumerator. Matching signatures do not make the two interchangeable.
    /// </summary>
    public static IEnumerator LoadTextByIdQueued(uint id, string path, Action<ulong, ResourceHandle, string> onLoaded)
    {
        return new ResourceLoadIterator { ResourceKind = id, KeyName = path, Callback = onLoaded };
    }

    /// <summary>
    /// The callback gets only the text, with no id or ResourceHandle. If the caller wants to call
    /// ReleaseResource later, it must keep track of what was loaded some other way.
    /// </summary>
    public static IEnumerator ReadTextFile(string path, Action<string> onLoaded)
    {
        return LoadScenario(path, onLoaded);
    }

    /// <summary>
    /// Sets only the outputs that the current ResourceManager.loadType calls for. Any ref argument
    /// it does not assign keeps the caller's value, so callers must initialise both. In a mode
    /// other than the three checked, neither output changes. Example: with fileName "icon.bundle"
    /// under Release, relativePath becomes "download/icon.bundle" and rootPath stays as passed in.
    /// </summary>
    public static void ResolveDownloadPaths(string fileName, ref string relativePath, ref string rootPath)
    {
        // Only one branch runs. Release sets only relativePath, Downloaded sets only rootPath, and
        // InternalData sets both.
        if (ResourceManager.loadType is ResourceManager.LoadType.Release)
            relativePath = $"download/" + fileName;
        else if (ResourceManager.loadType is ResourceManager.LoadType.Downloaded)
            rootPath = NumberFormatter.CPCAOICKGIA();
        else if (ResourceManager.loadType is ResourceManager.LoadType.InternalData)
        {
            // InternalData uses the app data directory as the root.
            rootPath = AppEnvironment.DataPath;
            // Same "download/" prefix as the Release branch, so a file resolves to the same
            // relative path in both modes.
            relativePath = $"download/" + fileName;
        }
    }

    /// <summary>
    /// 卸载资源
    /// </summary>
    public static void ReleaseResource(ulong id)
    {
        // If GetRes returns null, the null-conditional call below is skipped and the method
        // does nothing.
        var res = ResourceManager.GetRes(id);
        res?.ReleaseHandle();
    }

    public static void ReleaseAsset(ulong id) => ReleaseResource(id);

    /// <summary>Runs the loaders' coroutines (the resource manager singleton).</summary>
    private static ResourceManager CoroutineHost => ResourceManagerInstance;

    /// <summary>The download path pair of an asset, under the names the iterators use.</summary>
    private static void SplitAssetPath(string path, ref string relativePath, ref string rootPath) => ResolveDownloadPaths(path, ref relativePath, ref rootPath);
    private static void AAJOLKHKGLG(string path, ref string relativePath, ref string rootPath) => ResolveDownloadPaths(path, ref relativePath, ref rootPath);
    private static void SplitPath(string path, ref string relativePath, ref string rootPath) => ResolveDownloadPaths(path, ref relativePath, ref rootPath);
    private static void SplitBundlePath(string path, ref string relativePath, ref string rootPath) => ResolveDownloadPaths(path, ref relativePath, ref rootPath);
    private static void GetAssetBundlePath(string path, ref string relativePath, ref string rootPath) => ResolveDownloadPaths(path, ref relativePath, ref rootPath);
    private static void ResolvePath(string path, ref string relativePath, ref string rootPath) => ResolveDownloadPaths(path, ref relativePath, ref rootPath);

    /// <summary>The core sprite load (LoadSpriteWithHash) under the names the iterators use.</summary>
    private static IEnumerator LoadSprite(string path, ulong id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteWithHash(path, id, onLoaded);
    private static IEnumerator LoadSpriteRoutine(string path, ulong id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteWithHash(path, id, onLoaded);
    private static IEnumerator LoadSpriteAsset(string path, ulong id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteWithHash(path, id, onLoaded);
    private static IEnumerator EKPNKPIMMAB(string path, ulong id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteWithHash(path, id, onLoaded);
    private static IEnumerator LoadSpriteCoroutine(string path, ulong id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteWithHash(path, id, onLoaded);
    private static IEnumerator LoadSpriteCore(string path, ulong id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteWithHash(path, id, onLoaded);
    /// <summary>The core text load and object load under the names the iterators use.</summary>
    private static IEnumerator LoadTextAsset(string path, ulong id, Action<ResourceHandle, string> onLoaded) => LoadFromCacheWithResult(path, id, onLoaded);
    private static IEnumerator DCFOLKAHDLN(string path, ulong id, Action<ResourceHandle, string> onLoaded) => LoadFromCacheWithResult(path, id, onLoaded);
    private static IEnumerator LoadObjectCoroutine(string path, ulong id, Action<ulong, UnityEngine.Object> onLoaded) => LoadObjectWithHash(path, id, onLoaded);
    private static IEnumerator LoadDownloadedAsset(string path, ulong id, Action<ulong, UnityEngine.Object> onLoaded) => LoadObjectWithHash(path, id, onLoaded);

    /// <summary>
    /// 异步加载Sprite
    /// </summary>
    public static IEnumerator LoadSpriteById(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new PreloadEnumerator { Index = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteByIdQueued(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadEnumerator2 { Index = id, LoadedCallback = onLoaded };
    }

    /// <summary>
    /// Unlike the sprite loaders, this callback receives no ResourceHandle, only the id and the
    /// loaded Object.
    /// </summary>
    public static IEnumerator LoadObjectById(uint id, Action<ulong, UnityEngine.Object> onLoaded)
    {
        return new AssetLoadEnumerator2 { AssetId = id, Callback = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot8(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadIterator3 { variantIndex = id, onLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot9(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadEnumerator3 { ItemIndex = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot10(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new AssetLoadEnumerator3 { LoadedIndex = id, onLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot11(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new AssetLoadRoutine { PageIndex = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot12(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new CaiIconLoadIterator { EntryId = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot13(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new BattleButtonLoadIterator { AssetIndex = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot14(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteBatchLoader { AssetIndex = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot15(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new PopupTextLoader { AssetIndex = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot16(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadEnumerator4 { Seed = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadObjectSlot17(uint id, string path, Action<ulong, UnityEngine.Object> onLoaded)
    {
        return LoadBattleEffect(id, path, onLoaded);
    }

    public static IEnumerator LoadObjectSlot18(uint id, Action<ulong, UnityEngine.Object> onLoaded)
    {
        return LoadCardSkillEffect(id, onLoaded);
    }

    public static IEnumerator LoadObjectSlot19(uint id, Action<ulong, UnityEngine.Object> onLoaded)
    {
        return LoadCardSkillOpponentEffect(id, onLoaded);
    }

    public static IEnumerator LoadSpriteFromPath(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new PreloadSequence();
    }

    public static IEnumerator LoadObjectSlot21(uint id, string path, Action<ulong, UnityEngine.Object> onLoaded)
    {
        return new ConfigKeyLoader { Index = id, KeyName = path, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot22(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadEnumerator5 { Variant = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot23(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new CardStandSpriteLoader { CardId = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot24(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadEnumerator6 { ItemId = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteFromName(string suffix, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new AssetLoadEnumerator4 { Suffix = suffix, LoadedCallback = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot26(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadIterator4 { SourceId = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot27(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new ResourceLoadStateMachine { CardId = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot28(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new AssetLoadIterator2 { ResourceId = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot29(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new BatchSpriteLoadRoutine { ItemId = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot30(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadStateMachine { EventId = id, OnLoaded = onLoaded };
    }

    /// <summary>
    /// Takes a signed int where the nearby slots take uint. A uint id above int.MaxValue needs an
    /// explicit cast to fit.
    /// </summary>
    public static IEnumerator LoadSpriteSlot31(int index, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new BatchSpriteLoader { Index = index, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot32(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new KeyedAssetLoader { EventId = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteFromPathSlot33(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SplitPathLoader { AssetPath = path, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot34(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadEnumerator7 { AssetPath = path, OnSpriteLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot35(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return LoadGachaSprite(path, onLoaded);
    }

    public static IEnumerator LoadSpriteSlot36(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new AssetLoadEnumerator5 { AssetName = path, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot37(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new UnionBattleLoader { AssetName = path, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot38(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SkillIconLoader { AssetName = path, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot39(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new AssetLoadIterator { UserId = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot40(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new TextLoadEnumerator { UserId = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot41(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new ParsedSpriteEnumerator { RawPath = path, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot42(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new DataLoadRoutine { Index = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot43(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new MissionDetailIterator { MissionPath = path, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot44(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new BannerIterator { BannerPath = path, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteByMode(uint id, BuildConfig.ItemCategory category, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new CallbackCache { Category = category, Index = id, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot46(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new CardLoadIterator { Tier = id, onLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot47(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadCoroutine { AssetPath = path, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot48(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteCallbackScope { ResourcePath = path, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot49(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadCoroutine2 { AssetName = path, Callback = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot50(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadIterator { AssetName = path, Callback = onLoaded };
    }

    public static IEnumerator LoadSpriteSlot51(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadIterator2 { AssetPath = path, OnLoaded = onLoaded };
    }

    public static IEnumerator LoadObjectWithHash(string path, ulong resourceId, Action<ulong, UnityEngine.Object> onLoaded)
    {
        return LoadResourceAsync(path, resourceId, onLoaded);
    }

    private static IEnumerator LoadFromCacheWithResult(string path, ulong resourceId, Action<ResourceHandle, string> onLoaded)
    {
        return new LoadFromCacheWithResultState { SourcePath = path, RequestId = resourceId, OnComplete = onLoaded };
    }

    public static IEnumerator LoadSpriteWithHash(string path, ulong resourceId, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadEnumerator { SourcePath = path, AssetId = resourceId, CompletionCallback = onLoaded };
    }

    private static IEnumerator LoadObjectFromCache(string path, ulong resourceId, Action<ulong, UnityEngine.Object> onLoaded)
    {
        return new LoadCoroutineState { KeySuffix = path, LoadId = resourceId, OnComplete = onLoaded };
    }

    private sealed partial class JsonCallbackEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal string ResourcePath;
        internal Action<ulong, ResourceHandle, object> Callback;
        internal object YieldedValue;
        internal bool IsStopped;
        internal int State;
        private JsonCallbackClosure Handler;

        /// <summary>
        /// Rewinding is not supported. To load the same path again, call LoadFromPath to get a new
        /// enumerator rather than calling Reset on this one.
        /// </summary>
        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}
