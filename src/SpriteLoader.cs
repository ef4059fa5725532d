/*
 * Turns an id, name or path into an IEnumerator that loads a sprite, text, JSON or Unity object
 * and reports it through a callback, mostly shaped as (ulong, ResourceHandle, value). Many public
 * methods are one-line aliases that forward to a numbered slot method or to another alias. Most
 * slot methods only construct one iterator type, copying the argument and the callback into its
 * fields. Sprites named by path alone get the id field of their packed handle from a 32-bit FNV-1a
 * hash of the path, so equal paths always produce equal ids. ResolveDownloadPaths sets the
 * relative and root path pair from the current ResourceManager.loadType, and ReleaseResource looks
 * a resource up by its packed id and releases its handle.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public static partial class SpriteLoader
{
    /// <summary>
    /// This is an expression-bodied property, so the singleton is read again on every access. It is
    /// never held in a field, and it reflects whichever ResourceManager instance is current when a
    /// loader asks for it.
    /// </summary>
    private static ResourceManager ResourceManagerInstance => SingletonMonoBehaviour<ResourceManager>.Instance;

    /// <summary>
    /// Stores the path and the callback on a new JsonCallbackEnumerator. The callback receives the
    /// result typed as object, so the receiver decides what to cast it to. Reset on that type
    /// throws, so every load needs a fresh call here.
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
        // Passes the id, path and callback straight to LoadText. The queued variant below builds
        // its own ResourceLoadIterator instead.
        return LoadText(id, path, onLoaded);
    }

    /// <summary>
    /// Takes the same inputs and callback type as LoadTextById but does not go through LoadText.
    /// The id is stored as ResourceKind and the path as KeyName on a ResourceLoadIterator.
    /// </summary>
    public static IEnumerator LoadTextByIdQueued(uint id, string path, Action<ulong, ResourceHandle, string> onLoaded)
    {
        return new ResourceLoadIterator { ResourceKind = id, KeyName = path, Callback = onLoaded };
    }

    /// <summary>
    /// Takes only a path, and its callback gets the plain text with no handle or id. JJGLAEBJLPB
    /// also reaches LoadScenario through this method.
    /// </summary>
    public static IEnumerator ReadTextFile(string path, Action<string> onLoaded)
    {
        return LoadScenario(path, onLoaded);
    }

    /// <summary>
    /// Each ref argument is written only in the branches that need it, so callers must initialise
    /// both. Release writes only relativePath, Downloaded writes only rootPath, and InternalData
    /// writes both. Any other load type leaves both exactly as passed in. Example: under
    /// InternalData with fileName "a.png", relativePath becomes "download/a.png" and rootPath
    /// becomes the app data path. Under Downloaded, relativePath keeps whatever the caller put
    /// there.
    /// </summary>
    public static void ResolveDownloadPaths(string fileName, ref string relativePath, ref string rootPath)
    {
        // Each branch tests the static loadType with a constant pattern, and the else-if chain
        // means at most one branch runs per call. The interpolated prefix has no holes, so the
        // Release and InternalData branches are plain concatenation, and a null fileName yields
        // just "download/".
        if (ResourceManager.loadType is ResourceManager.LoadType.Release)
            relativePath = $"download/" + fileName;
        else if (ResourceManager.loadType is ResourceManager.LoadType.Downloaded)
            rootPath = NumberFormatter.CPCAOICKGIA();
        else if (ResourceManager.loadType is ResourceManager.LoadType.InternalData)
        {
            // InternalData roots the path at the app's data path and still adds the download
            // subfolder. Downloaded, by contrast, changes only the root.
            rootPath = AppEnvironment.DataPath;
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

    /// <summary>
    /// Alias, so callers using either name release through the same GetRes lookup and the same null
    /// check.
    /// </summary>
    public static void ReleaseAsset(ulong id) => ReleaseResource(id);

    /// <summary>Card thumbnail (card_thum), item thumbnail (item/item_thum_), category thumbnail (present/present_thum_).</summary>
    public static IEnumerator LoadCardSprite(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteByIdQueued(id, onLoaded);
    /// <summary>
    /// Same queued load as LoadCardSprite: the card id goes through LoadSpriteByIdQueued into a
    /// SpriteLoadEnumerator2.
    /// </summary>
    public static IEnumerator OEBOEDOPCGP(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteByIdQueued(id, onLoaded);
    /// <summary>
    /// Item thumbnails go through slot 29. LoadItemIcon, KMFHMGIAJOF and LoadAsset all forward
    /// here, so changing this target moves all four.
    /// </summary>
    public static IEnumerator LoadItemSprite(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot29(id, onLoaded);
    /// <summary>
    /// Keyed by a signed int category rather than a uint id, and slot 31 takes that int unchanged.
    /// </summary>
    public static IEnumerator LoadCategorySprite(int category, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot31(category, onLoaded);

    /// <summary>
    /// Chains through LoadItemSprite rather than calling slot 29 directly, so it follows any change
    /// to that alias.
    /// </summary>
    public static IEnumerator LoadItemIcon(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadItemSprite(id, onLoaded);
    public static IEnumerator KMFHMGIAJOF(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadItemSprite(id, onLoaded);
    /// <summary>Card standing picture (card_stand/ca_stand_) and tutorial picture (tutorial/).</summary>
    public static IEnumerator LoadCardStandSprite(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot22(id, onLoaded);
    /// <summary>
    /// Passes the name to slot 51, where it becomes AssetPath on a SpriteLoadIterator2.
    /// </summary>
    public static IEnumerator ECNOGKKKBMP(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot51(name, onLoaded);

    /// <summary>Banner by name or path (banner/, the id taken from the name's last number).</summary>
    public static IEnumerator LoadBanner(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot41(name, onLoaded);

    /// <summary>Card name plate by name (card_frame_name/) or by card id (card_frame_name/s_card/); story background (bg/).</summary>
    public static IEnumerator LoadCardNameSprite(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteFromName(name, onLoaded);
    /// <summary>
    /// The name plate by card id uses slot 26, while the by-name form above goes through
    /// LoadSpriteFromName, a different iterator type.
    /// </summary>
    public static IEnumerator LoadSCardNameSprite(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot26(id, onLoaded);
    /// <summary>
    /// Passes the name as a path to slot 33, where it is stored as AssetPath on a SplitPathLoader.
    /// </summary>
    public static IEnumerator FENABAFNAIK(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteFromPathSlot33(name, onLoaded);

    /// <summary>Character mini icon (chara_mini/), story item picture (item thumbnail), story character model (stand/), scenario text (scenario/).</summary>
    public static IEnumerator LoadIconSprite(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot10(id, onLoaded);
    /// <summary>
    /// Shares the item-sprite route with LoadItemSprite, not the slot 10 route that LoadIconSprite
    /// uses.
    /// </summary>
    public static IEnumerator LoadAsset(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadItemSprite(id, onLoaded);
    /// <summary>
    /// Object load with no handle in the callback, only the packed id and the UnityEngine.Object,
    /// via LoadObjectById.
    /// </summary>
    public static IEnumerator BIFJFNLHLFK(uint id, Action<ulong, UnityEngine.Object> onLoaded) => LoadObjectById(id, onLoaded);
    /// <summary>
    /// Uses the story id as the path for ReadTextFile, so the callback gets text only.
    /// </summary>
    public static IEnumerator JJGLAEBJLPB(string storyId, Action<string> onLoaded) => ReadTextFile(storyId, onLoaded);

    /// <summary>Sprite of a reward by item category and id; rule page image by path; JSON by path.</summary>
    public static IEnumerator ECJAPKEBJOH(uint id, BuildConfig.ItemCategory category, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteByMode(id, category, onLoaded);
    /// <summary>
    /// The path alone names the sprite, so the id part of its handle comes from hashing that path
    /// in LoadSpriteFromPath.
    /// </summary>
    public static IEnumerator GetUserImage(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteFromPath(path, onLoaded);
    /// <summary>
    /// Forwards to LoadFromPath, so the result arrives typed as object.
    /// </summary>
    public static IEnumerator MNFDHLNKJHL(string path, Action<ulong, ResourceHandle, object> onLoaded) => LoadFromPath(path, onLoaded);

    /// <summary>Raid boss picture by its image id (raid/raid_).</summary>
    public static IEnumerator LoadEntries(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot15(id, onLoaded);
    /// <summary>Letter icon of a login bonus (chara_letter/).</summary>
    public static IEnumerator AGBDNPGEAAL(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteById(id, onLoaded);
    /// <summary>Character standing picture by character id (chara_stand/chara_stand_); album list picture (chara_stand/chara_al_).</summary>
    public static IEnumerator LoadSprite(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot8(id, onLoaded);
    /// <summary>
    /// Same slot 8 route as LoadSprite(uint), with the id stored as variantIndex.
    /// </summary>
    public static IEnumerator BJLAKGCGHIK(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot8(id, onLoaded);
    /// <summary>
    /// The album list picture uses slot 11, a different iterator from the slot 8 used for the
    /// standing picture above.
    /// </summary>
    public static IEnumerator LoadAlbumCharaListFromUnitID(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot11(id, onLoaded);
    /// <summary>Standing picture of a deck's leader card (card_stand/ca_stand_).</summary>
    public static IEnumerator FHHFKOLNDEK(uint cardId, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadCardStandSprite(cardId, onLoaded);
    /// <summary>Union battle event key visual by name (event/unionbattle/); union move background.</summary>
    public static IEnumerator LoadKeyVisual(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot37(name, onLoaded);
    /// <summary>
    /// LoadKeyVisual and these three aliases all hand the name unchanged to slot 37's
    /// UnionBattleLoader as AssetName.
    /// </summary>
    public static IEnumerator OKEOICOJANL(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot37(name, onLoaded);
    public static IEnumerator LoadUnionImage(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot37(name, onLoaded);
    public static IEnumerator LoadUnionBattleImgAsyncAndSetSprite(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot37(name, onLoaded);
    /// <summary>
    /// Also takes a name, but uses slot 38 and its SkillIconLoader instead of slot 37.
    /// </summary>
    public static IEnumerator HGIHEHHAMAK(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot38(name, onLoaded);
    /// <summary>Event banner by name (banner/), or by id as "banner_NN".</summary>
    public static IEnumerator BJMEPCBGKEA(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadBanner(name, onLoaded);
    /// <summary>
    /// Union battle banners share LoadBanner, so the name reaches slot 41's ParsedSpriteEnumerator
    /// as RawPath.
    /// </summary>
    public static IEnumerator LoadUnionBattleBannerAsyncAndSetSprite(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadBanner(name, onLoaded);
    /// <summary>
    /// The "00" format pads to at least two digits: id 5 gives "banner_05" and id 123 gives
    /// "banner_123". The built name is then loaded like any other named banner.
    /// </summary>
    public static IEnumerator LoadEventBanner(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadBanner("banner_" + id.ToString("00"), onLoaded);
    /// <summary>
    /// Clan banners reuse the event banner naming, so id 7 also loads "banner_07".
    /// </summary>
    public static IEnumerator LoadUnionBattleClanBanner(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadEventBanner(id, onLoaded);
    /// <summary>
    /// Same naming as the clan banner: the id goes through LoadEventBanner unchanged.
    /// </summary>
    public static IEnumerator LoadUnionBattleClanTKBBanner(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadEventBanner(id, onLoaded);
    /// <summary>Raid (coop) event background by name (event/raid/).</summary>
    public static IEnumerator LoadBackground(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadRaidBackground(name, onLoaded);
    /// <summary>
    /// LoadBackground and these three aliases pass the name unchanged to LoadRaidBackground.
    /// </summary>
    public static IEnumerator DPHCPIELFNL(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadRaidBackground(name, onLoaded);
    public static IEnumerator LoadEventImage(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadRaidBackground(name, onLoaded);
    public static IEnumerator LoadEventSprite(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadRaidBackground(name, onLoaded);
    /// <summary>Chapter background by name (chapter_bg/): a union's chapters, a story event's key image.</summary>
    public static IEnumerator LoadAsync(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot43(name, onLoaded);
    /// <summary>
    /// Alias of LoadAsync: both hand the name to slot 43, where it becomes MissionPath.
    /// </summary>
    public static IEnumerator LoadStorySprite(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot43(name, onLoaded);
    /// <summary>Union key image and union text image by union id.</summary>
    public static IEnumerator ADAPNMFAOJJ(uint unionId, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot39(unionId, onLoaded);
    /// <summary>
    /// Takes the same union id as ADAPNMFAOJJ but uses slot 40 instead of 39, so the two pictures
    /// come from different iterator types.
    /// </summary>
    public static IEnumerator IGMMJGMHPKB(uint unionId, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot40(unionId, onLoaded);
    /// <summary>Story still by file name (still/), from the still list and from a scenario.</summary>
    public static IEnumerator LoadStillAsync(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteFromPath("still/" + name, onLoaded);
    /// <summary>
    /// Adds no prefix of its own, since LoadStillAsync already prepends "still/". The hash is then
    /// taken over the prefixed path, so "x" passed here and "still/x" passed to LoadSpriteFromPath
    /// get the same id.
    /// </summary>
    public static IEnumerator CMAJNDNIHGE(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadStillAsync(name, onLoaded);

    /// <summary>Runs the loaders' coroutines (the resource manager singleton).</summary>
    private static ResourceManager CoroutineHost => ResourceManagerInstance;

    /// <summary>The download path pair of an asset, under the names the iterators use.</summary>
    private static void SplitAssetPath(string path, ref string relativePath, ref string rootPath) => ResolveDownloadPaths(path, ref relativePath, ref rootPath);
    /// <summary>
    /// These private names all call ResolveDownloadPaths with the same arguments, so its load-type
    /// rules apply to each. Any ref value that a branch skips survives from the caller.
    /// </summary>
    private static void AAJOLKHKGLG(string path, ref string relativePath, ref string rootPath) => ResolveDownloadPaths(path, ref relativePath, ref rootPath);
    private static void SplitPath(string path, ref string relativePath, ref string rootPath) => ResolveDownloadPaths(path, ref relativePath, ref rootPath);
    private static void SplitBundlePath(string path, ref string relativePath, ref string rootPath) => ResolveDownloadPaths(path, ref relativePath, ref rootPath);
    private static void GetAssetBundlePath(string path, ref string relativePath, ref string rootPath) => ResolveDownloadPaths(path, ref relativePath, ref rootPath);
    private static void ResolvePath(string path, ref string relativePath, ref string rootPath) => ResolveDownloadPaths(path, ref relativePath, ref rootPath);

    /// <summary>The core sprite load (LoadSpriteWithHash) under the names the iterators use.</summary>
    private static IEnumerator LoadSprite(string path, ulong id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteWithHash(path, id, onLoaded);
    /// <summary>
    /// Each of these forwards to LoadSpriteWithHash unchanged, so the caller must supply both the
    /// asset path and an already packed id.
    /// </summary>
    private static IEnumerator LoadSpriteRoutine(string path, ulong id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteWithHash(path, id, onLoaded);
    private static IEnumerator LoadSpriteAsset(string path, ulong id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteWithHash(path, id, onLoaded);
    private static IEnumerator EKPNKPIMMAB(string path, ulong id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteWithHash(path, id, onLoaded);
    private static IEnumerator LoadSpriteCoroutine(string path, ulong id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteWithHash(path, id, onLoaded);
    private static IEnumerator LoadSpriteCore(string path, ulong id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteWithHash(path, id, onLoaded);
    /// <summary>The core text load and object load under the names the iterators use.</summary>
    private static IEnumerator LoadTextAsset(string path, ulong id, Action<ResourceHandle, string> onLoaded) => LoadFromCacheWithResult(path, id, onLoaded);
    /// <summary>
    /// Text loads whose callback carries the handle and the text but no id.
    /// </summary>
    private static IEnumerator DCFOLKAHDLN(string path, ulong id, Action<ResourceHandle, string> onLoaded) => LoadFromCacheWithResult(path, id, onLoaded);
    /// <summary>
    /// Object loads end in LoadObjectWithHash and from there in LoadResourceAsync.
    /// </summary>
    private static IEnumerator LoadObjectCoroutine(string path, ulong id, Action<ulong, UnityEngine.Object> onLoaded) => LoadObjectWithHash(path, id, onLoaded);
    private static IEnumerator LoadDownloadedAsset(string path, ulong id, Action<ulong, UnityEngine.Object> onLoaded) => LoadObjectWithHash(path, id, onLoaded);

    /// <summary>
    /// 异步加载Sprite
    /// </summary>
    public static IEnumerator LoadSpriteById(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        // Unqueued sprite by id: the id is stored as Index on a PreloadEnumerator.
        return new PreloadEnumerator { Index = id, OnLoaded = onLoaded };
    }

    /// <summary>
    /// Queued counterpart: the id is stored as Index on a SpriteLoadEnumerator2, with the callback
    /// as LoadedCallback.
    /// </summary>
    public static IEnumerator LoadSpriteByIdQueued(uint id, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadEnumerator2 { Index = id, LoadedCallback = onLoaded };
    }

    /// <summary>
    /// The callback gets the packed id and a UnityEngine.Object with no ResourceHandle, unlike the
    /// sprite loaders.
    /// </summary>
    public static IEnumerator LoadObjectById(uint id, Action<ulong, UnityEngine.Object> onLoaded)
    {
        return new AssetLoadEnumerator2 { AssetId = id, Callback = onLoaded };
    }

    /// <summary>
    /// From here the slot methods mostly construct one iterator type each. They copy the argument
    /// into a field whose name differs per type (variantIndex here, then ItemIndex, LoadedIndex,
    /// PageIndex and so on) and the callback into that type's callback field.
    /// </summary>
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

    /// <summary>
    /// Slots 17 to 19 forward to effect loaders instead of building an iterator here. Only slot 17
    /// takes a path as well as an id.
    /// </summary>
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

    /// <summary>
    /// The id field of a resource named by path alone (its 32-bit FNV-1a hash), so each path gets
    /// its own handle and one path always shares one handle.
    /// </summary>
    private static uint PathId(string path)
    {
        // FNV-1a over the path's chars: start from the 32-bit offset basis, then for each char XOR
        // it in and multiply by the FNV prime. Each char is XORed as a whole UTF-16 code unit, not
        // split into bytes, so for non-ASCII text the result differs from byte-wise FNV-1a over
        // UTF-8. A null path throws when foreach enumerates it.
        uint id = 2166136261u;
        // The uint multiply wraps modulo 2^32 in the default unchecked context. Example: "a" (97)
        // XORs 0x811C9DC5 into 0x811C9DA4, and multiplying by 16777619 gives 0xE40C292C.
        foreach (char c in path) { id = (id ^ c) * 16777619u; }
        return id;
    }

    /// <summary>A sprite named by its path alone (kind Sprite).</summary>
    public static IEnumerator LoadSpriteFromPath(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        // The path is used twice: as the asset path handed to LoadSpriteWithHash, and through
        // PathId as the id field of the packed handle. The other packed fields are fixed
        // constants, so two calls with the same path pass PackHandle identical arguments.
        return LoadSpriteWithHash(path, ResourceHandle.PackHandle(0u, 0u, PathId(path), 6u, 3u), onLoaded);
    }

    public static IEnumerator LoadSprite(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteFromPath(path, onLoaded);
    public static IEnumerator LoadSpriteAsync(string path, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteFromPath(path, onLoaded);

    /// <summary>List banner of an event, story or quest (list_banner/).</summary>
    public static IEnumerator LoadBannerSprite(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot44(name, onLoaded);
    public static IEnumerator LoadBannerImage(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot44(name, onLoaded);
    public static IEnumerator JLFDGJHDCKC(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot44(name, onLoaded);
    public static IEnumerator LoadAssetStorageForQuestListBG(string name, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded) => LoadSpriteSlot44(name, onLoaded);

    /// <summary>
    /// Object by id plus key: the path is stored as KeyName on a ConfigKeyLoader.
    /// </summary>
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

    /// <summary>
    /// The string is treated as a suffix and stored as Suffix on an AssetLoadEnumerator4, not as a
    /// full path.
    /// </summary>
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
    /// The only slot that takes a signed int; it is stored unchanged as Index.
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

    /// <summary>
    /// Unlike its neighbours, this slot forwards to LoadGachaSprite instead of constructing an
    /// iterator.
    /// </summary>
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

    /// <summary>
    /// Slots 39 and 40 both store the id in a field named UserId, even though the aliases above
    /// pass a union id.
    /// </summary>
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
        // The path is stored raw as RawPath. The banner summary above says the id comes from the
        // name's last number, so "banner_05" and a path ending in that name are parsed by this
        // iterator.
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

    /// <summary>
    /// Both the category and the id go onto the CallbackCache, so the same id can load different
    /// pictures under different item categories.
    /// </summary>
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

    /// <summary>
    /// Public entry for an object with an explicitly packed id; it forwards to LoadResourceAsync
    /// with the same arguments.
    /// </summary>
    public static IEnumerator LoadObjectWithHash(string path, ulong resourceId, Action<ulong, UnityEngine.Object> onLoaded)
    {
        return LoadResourceAsync(path, resourceId, onLoaded);
    }

    /// <summary>
    /// The callback here gets the handle and the text only, while the id is kept on the iterator as
    /// RequestId.
    /// </summary>
    private static IEnumerator LoadFromCacheWithResult(string path, ulong resourceId, Action<ResourceHandle, string> onLoaded)
    {
        return new LoadFromCacheWithResultState { SourcePath = path, RequestId = resourceId, OnComplete = onLoaded };
    }

    /// <summary>
    /// Core sprite load: the path, packed id and callback are stored on a SpriteLoadEnumerator.
    /// LoadSpriteFromPath and the private aliases above all end here, so this method governs every
    /// path-based sprite load.
    /// </summary>
    public static IEnumerator LoadSpriteWithHash(string path, ulong resourceId, Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded)
    {
        return new SpriteLoadEnumerator { SourcePath = path, AssetId = resourceId, CompletionCallback = onLoaded };
    }

    /// <summary>
    /// Object counterpart keyed by a suffix: the path is stored as KeySuffix and the id as LoadId.
    /// </summary>
    private static IEnumerator LoadObjectFromCache(string path, ulong resourceId, Action<ulong, UnityEngine.Object> onLoaded)
    {
        return new LoadCoroutineState { KeySuffix = path, LoadId = resourceId, OnComplete = onLoaded };
    }

    private sealed partial class JsonCallbackEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Set by LoadFromPath through an object initializer, together with Callback, before the
        /// iterator is returned.
        /// </summary>
        internal string ResourcePath;
        internal Action<ulong, ResourceHandle, object> Callback;
        internal object YieldedValue;
        internal bool IsStopped;
        internal int State;
        private JsonCallbackClosure Handler;

        public void Reset()
        {
            // Rewinding is not supported, so neither a finished nor a partly run iterator can be
            // reused. Call LoadFromPath again to get a fresh one.
            throw new NotSupportedException();
        }
    }
}
