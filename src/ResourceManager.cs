/*
 * Keeps loaded resources in reference-counted handles. ResourceManager loads each id once, from
 * Resources or from a file through WWW, wraps the result in an ObjectResourceHandle and counts
 * every caller as a user. A handle's Release methods first ask ResourceManager.Release whether the
 * last user has gone, or the release was forced, and only then run a dispose routine chosen by the
 * packed kind field. PackedHandle serves both as the handle's dictionary key and as a set of bit
 * fields read by ExtractField. SpriteLoadKind is a global alias for ResourceHandle.
 */
global using SpriteLoadKind = ResourceHandle;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

using Object = UnityEngine.Object;

/// <summary>
/// This class needs to be overriden when you need to handle custom release code.
/// But it saves all your time to manage your stuff.
/// </summary>
public class ResourceHandle {
	/// <summary>
	/// Bit positions of the packed fields. Offset is at 0 and kind at 4, 4 bits each as
	/// ExtractField masks them. Flags are at 8 (32 bits), size at 40 (16 bits) and the top byte at
	/// 56.
	/// </summary>
	public const int OffsetShift = 0;
	public const int KindShift = 4;
	public const int FlagShift = 8;
	public const int SizeShift = 40;
	public const int TopShift = 56;

	public string ResourceName { get; private set; }

	/// <summary>
	/// ResourceManager passes the resource id here, so this value is also the key that Release
	/// looks up.
	/// </summary>
	public ulong PackedHandle { get; private set; }
	public ulong Hash { get { return PackedHandle; } }
	/// <summary>The loaded engine asset (the first held object).</summary>
	public Object Asset { get { return GetObject(0) as Object; } }

	public ResourceHandle(ulong pack, string name) {
		this.PackedHandle = pack;
		this.ResourceName = name;
	}

	public AssetBundle GetAssetBundle(int index = 0) {
		return GetCachedObject(index) as AssetBundle;
	}
	public virtual object FetchObject(int index = 0) {
		return null;
	}
	public string GetResourceName() {
		return ResourceName;
	}
	/// <summary>
	/// Bits 8–39; shift 8 makes ExtractField use the full 32-bit mask.
	/// </summary>
	public uint ReadFlags() {
		return ExtractField(GetPacked(), FlagShift);
	}
	/// <summary>
	/// Bits 40–55, masked to 16 bits.
	/// </summary>
	public uint ReadSizeField() {
		return ExtractField(PackedHandle, SizeShift);
	}
	public AssetBundle GetBundleFromObject(int index = 0) {
		return GetObject(index) as AssetBundle;
	}
	public string GetNameCopy() {
		return ResourceName;
	}
	public uint ReadOffsetField() {
		return ExtractWord(GetPackedCopy(), 0);
	}
	/// <summary>
	/// The dispose step runs only when Release reports that this was the last user, so releasing a
	/// shared handle early leaves the asset alive for the other users.
	/// </summary>
	public void ReleaseHandle() {
		if(ResourceManager.Release(this, false)) {
			DisposeAll();
		}
	}
	public string GetLabel() {
		return ResourceName;
	}
	/// <summary>
	/// Reads through GetCachedObject, which ObjectResourceHandle does not override, so for that
	/// class every branch finds null and frees nothing. A bundle found here is unloaded together
	/// with the assets loaded from it.
	/// </summary>
	protected virtual void DisposeResources() {
		if(IsEmpty()) return;
		// A kind that matches no case falls through the switch, and nothing is freed.
		switch((AssetLoadType)ReadKind()) {
		case AssetLoadType.AssetBundle:
			AssetBundle tempassetbundle1 = GetCachedObject(1) as AssetBundle;
			if (tempassetbundle1 != null) 
			{
				tempassetbundle1.Unload (true);
				tempassetbundle1 = null;
			}
			break;
		case AssetLoadType.Texture2D:
			Texture2D texture = GetCachedObject(0) as Texture2D;
			// Unity's bool conversion is false both for null and for an object already destroyed,
			// so a second dispose does not call Destroy again.
			if(texture) 
			{
				// Object.Destroy takes effect at the end of the frame, not at once.
				Object.Destroy(texture);
				texture = null;
			}
			break;
		case AssetLoadType.Sprite:
			Sprite tempsprite1 = GetCachedObject(1) as Sprite;
			if(tempsprite1)
			{
				Object.Destroy(tempsprite1);
				tempsprite1 = null;
			}
			break;
		}
	}
	public uint ReadByteField() {
		return ExtractField(PackedHandle, 8);
	}
	public uint ReadTailField() {
		return ExtractWord(GetPackedCopy(), -116);
	}
	/// <summary>
	/// Fields are OR-ed without masking, so d and e must stay below 16, c below 2^32 and b below
	/// 65536, or they spill into their neighbours. Example: PackHandle(0,0,0,3,0) gives 0x30, and
	/// ReadKind on that value returns 3.
	/// </summary>
	public static ulong PackHandle(uint a, uint b, uint c, uint d, uint e) {
		return ((ulong)a)<<TopShift|((ulong)b)<<SizeShift|((ulong)c)<<8|d<<4|e<<0;
	}
	public uint ReadKindField() {
		return ExtractBits(PackedHandle, 49);
	}
	public string GetNameText() {
		return ResourceName;
	}
	public string GetNameValue() {
		return ResourceName;
	}
	public virtual int GetStateCode() {
		return 0;
	}
	/// <summary>
	/// Forced: the handle is dropped whatever its user count, which is how AllReleaseForce clears
	/// everything.
	/// </summary>
	public void ReleaseAndDisposeForced() {
		if(ResourceManager.Release(this, true)) {
			DisposeResources();
		}
	}
	public ulong GetPacked() {
		return PackedHandle;
	}
	/// <summary>
	/// The base GetStateCode returns 0, so a plain ResourceHandle always counts as empty and every
	/// dispose routine returns at once for it.
	/// </summary>
	public bool IsEmpty() {
		return GetStateCode() == 0;
	}
	public static uint ExtractBits(ulong a, int s2) {
		uint mask = 6u;
		if(s2 == 3) mask = uint.MaxValue;
		if(s2 == 9) mask = 178u;
		if(s2 == 126) mask = 4294967259u;
		return unchecked((uint)((a>>(s2 & -75))&mask));
	}
	public ulong GetPackedCopy() {
		return PackedHandle;
	}
	public void ReleaseAndUnloadHandle() {
		if(ResourceManager.Release(this, false)) {
			DisposeByKind();
		}
	}
	public void ReleaseAndDispose() {
		if(ResourceManager.Release(this, false)) {
			DisposeResources();
		}
	}
	public void ReleaseAndFree() {
		if(ResourceManager.Release(this, true)) {
			DisposeAll();
		}
	}
	public static uint ExtractKindBits(ulong a, int s2) {
		uint mask = 4294967209u;
		if(s2 == 4) mask = uint.MaxValue;
		if(s2 == 31) mask = 4294967274u;
		if(s2 == 85) mask = 4294967107u;
		return unchecked((uint)((a>>(s2 & -117))&mask));
	}
	public void ReleaseAndReset() {
		if(ResourceManager.Release(this, false)) {
			DisposeWithoutUnload();
		}
	}
	public virtual object GetCachedObject(int index = 0) {
		return null;
	}
	/// <summary>
	/// The mask is picked by shift so that each field comes out at its width. Example: for the
	/// value 0x35, shift 0 gives 5 and shift 4 gives 3. Any shift other than 8, 40 or 56 gets the
	/// 4-bit mask.
	/// </summary>
	public static uint ExtractField(ulong a, int s2) {
		uint mask = 15u;
		if(s2 == 8) mask = uint.MaxValue;
		if(s2 == 40) mask = 65535u;
		if(s2 == 56) mask = 255u;
		return unchecked((uint)((a>>s2)&mask));
	}
	public ulong ReadPacked() {
		return PackedHandle;
	}
	public uint ReadTypeByte() {
		return ExtractBits(ReadPacked(), 0);
	}
	/// <summary>
	/// Unload(false) frees only the bundle's own data, so assets already loaded from it stay alive.
	/// For ObjectResourceHandle, GetObject ignores its index and yields the held object.
	/// </summary>
	protected virtual void DisposeWithoutUnload() {
		if(IsEmpty()) return;
		switch((AssetLoadType)ReadKind()) {
		case AssetLoadType.AssetBundle:
			AssetBundle tempassetbundle1 = GetObject(0) as AssetBundle;
			if (tempassetbundle1 != null) 
			{
				tempassetbundle1.Unload (false);
				tempassetbundle1 = null;
			}
			break;
		case AssetLoadType.Texture2D:
			Texture2D texture = GetObject(1) as Texture2D;
			if(texture) 
			{
				Object.Destroy(texture);
				texture = null;
			}
			break;
		case AssetLoadType.Sprite:
			Sprite tempsprite1 = GetCachedObject(0) as Sprite;
			if(tempsprite1)
			{
				Object.Destroy(tempsprite1);
				tempsprite1 = null;
			}
			break;
		}
	}
	/// <summary>
	/// The bundle comes from FetchObject, which returns null unless a subclass overrides it, so
	/// here only the texture branch can act on an ObjectResourceHandle.
	/// </summary>
	protected virtual void DisposeWithAlternate() {
		if(IsEmpty()) return;
		switch((AssetLoadType)ReadKind()) {
		case AssetLoadType.AssetBundle:
			AssetBundle tempassetbundle1 = FetchObject(0) as AssetBundle;
			if (tempassetbundle1 != null) 
			{
				tempassetbundle1.Unload (true);
				tempassetbundle1 = null;
			}
			break;
		case AssetLoadType.Texture2D:
			Texture2D texture = GetObject(1) as Texture2D;
			if(texture) 
			{
				Object.Destroy(texture);
				texture = null;
			}
			break;
		case AssetLoadType.Sprite:
			Sprite tempsprite1 = GetCachedObject(0) as Sprite;
			if(tempsprite1)
			{
				Object.Destroy(tempsprite1);
				tempsprite1 = null;
			}
			break;
		}
	}
	public AssetBundle GetFetchedBundle(int index = 0) {
		return FetchObject(index) as AssetBundle;
	}
	public uint ReadShift76() {
		return ExtractField(ReadPackedValue(), 76);
	}
	public ulong ReadPackedValue() {
		return PackedHandle;
	}
	/// <summary>
	/// Bits 4–7; the dispose routines cast this value to AssetLoadType to pick their branch.
	/// </summary>
	public uint ReadKind() {
		return ExtractField(PackedHandle, 4);
	}
	public uint ReadKindAlt() {
		return ExtractKindBits(ReadPacked(), 6);
	}
	public uint ReadTailBits() {
		return ExtractKindBits(GetPackedCopy(), -120);
	}
	/// <summary>
	/// The bundle and texture are read through GetCachedObject and the sprite through GetObject, so
	/// on an ObjectResourceHandle only a held Sprite is destroyed.
	/// </summary>
	protected virtual void DisposeByKind() {
		if(IsEmpty()) return;
		AssetLoadType type = (AssetLoadType)ReadKind();
		switch(type) {
		case AssetLoadType.AssetBundle:
			AssetBundle tempassetbundle1 = GetCachedObject(0) as AssetBundle;
			if (tempassetbundle1 != null) 
			{
				tempassetbundle1.Unload (true);
				tempassetbundle1 = null;
			}
			break;
		case AssetLoadType.Texture2D:
			Texture2D texture = GetCachedObject(1) as Texture2D;
			if(texture) 
			{
				Object.Destroy(texture);
				texture = null;
			}
			break;
		case AssetLoadType.Sprite:
			Sprite tempsprite1 = GetObject(1) as Sprite;
			if(tempsprite1)
			{
				Object.Destroy(tempsprite1);
				tempsprite1 = null;
			}
			break;
		}
	}
	public virtual object GetObject(int index = 0) {
		return null;
	}
	public bool HasNoState() {
		return GetStateCode() == 0;
	}
	public uint ReadSize() {
		return ExtractWord(PackedHandle, 42);
	}
	public virtual int GetPriority() {
		return 1;
	}
	public virtual int GetLoadMode() {
		return 0;
	}
	public string GetNameFull() {
		return ResourceName;
	}
	public static ulong PackHandleAlt(uint a, uint b, uint c, uint d, uint e) {
		return ((ulong)a)<<32|((ulong)b)<<16|((ulong)c)<<8|d<<2|e<<1;
	}
	public uint ReadTopBits() {
		return ExtractField(PackedHandle, -98);
	}
	public uint ReadZeroField() {
		return ExtractField(ReadPackedValue(), 0);
	}
	public static uint ExtractWord(ulong a, int s2) {
		uint mask = 105u;
		if(s2 == 5) mask = uint.MaxValue;
		if(s2 == 8) mask = 69u;
		if(s2 == 106) mask = 4294967153u;
		return unchecked((uint)((a>>(s2 & 121))&mask));
	}
	public uint ReadLowByte() {
		return ExtractField(PackedHandle, 0);
	}
	public void ReleaseAndFinalize() {
		if(ResourceManager.Release(this, true)) {
			DisposeAll();
		}
	}
	public static ulong PackHandleWide(uint a, uint b, uint c, uint d, uint e) {
		return ((ulong)a)<<53|((ulong)b)<<35|((ulong)c)<<7|d<<3|e<<1;
	}
	/// <summary>
	/// Every branch reads GetObject(0), so on an ObjectResourceHandle the held object itself is
	/// unloaded or destroyed when its type matches the kind. If the kind says Texture2D but the
	/// object is a string, the cast gives null and nothing happens.
	/// </summary>
	protected virtual void DisposeAll() {
		if(IsEmpty()) return;
		switch((AssetLoadType)ReadKind()) {
		case AssetLoadType.AssetBundle:
			AssetBundle tempassetbundle1 = GetObject(0) as AssetBundle;
			if (tempassetbundle1 != null) 
			{
				tempassetbundle1.Unload (true);
				tempassetbundle1 = null;
			}
			break;
		case AssetLoadType.Texture2D:
			Texture2D texture = GetObject(0) as Texture2D;
			if(texture) 
			{
				Object.Destroy(texture);
				texture = null;
			}
			break;
		case AssetLoadType.Sprite:
			Sprite tempsprite1 = GetObject(0) as Sprite;
			if(tempsprite1)
			{
				Object.Destroy(tempsprite1);
				tempsprite1 = null;
			}
			break;
		}
	}
	/// <summary>
	/// Bits 56–63, masked to one byte.
	/// </summary>
	public uint ReadTopByte() {
		return ExtractField(PackedHandle, TopShift);
	}
	public uint ReadNegTail() {
		return ExtractWord(GetPackedCopy(), -111);
	}
	public string GetNameSpelled() {
		return ResourceName;
	}
	public virtual int GetVersion() {
		return 1;
	}
}

/// <summary>
/// Holds one object, loaded by ResourceManager, and exposes it through GetObject, which makes the
/// base dispose routines able to reach it.
/// </summary>
public class ObjectResourceHandle : ResourceHandle
{
	private object obj;

	public ObjectResourceHandle(ulong pack, string name, object obj) : base(pack, name) {
		this.obj = obj;
	}

	/// <summary>
	/// The base runs first because it reads obj through GetObject and checks IsEmpty; clearing obj
	/// first would make the handle look empty and skip the destroy.
	/// </summary>
	protected override void DisposeAll() {
		base.DisposeAll();
		obj = null;
	}
	/// <summary>
	/// The index is ignored by this and by every other accessor here: there is only one held
	/// object.
	/// </summary>
	public virtual object GetHeldObject(int index = 0) {
		return obj;
	}
	public virtual object PeekHeldObject(int index = 0) {
		return obj;
	}
	public virtual object ReadHeldObject(int index = 0) {
		return obj;
	}
	/// <summary>
	/// Like the other ClearVia methods, this runs one base dispose routine while obj is still set
	/// and only then drops the reference.
	/// </summary>
	protected virtual void ClearViaBase() {
		base.DisposeAll();
		obj = null;
	}
	public virtual object TakeHeldObject(int index = 0) {
		return obj;
	}
	public virtual object FetchHeldObject(int index = 0) {
		return obj;
	}
	protected virtual void ClearViaAnodni() {
		base.DisposeWithAlternate();
		obj = null;
	}
	public virtual int IsHoldingNothing() {
		return obj == null ? 0 : 0;
	}
	public virtual int IsHoldingSomething() {
		return obj == null ? 0 : 1;
	}
	public override object GetObject(int index = 0) {
		return obj;
	}
	public virtual object ObtainHeldObject(int index = 0) {
		return obj;
	}
	protected virtual void ClearViaImmediate() {
		base.DisposeByKind();
		obj = null;
	}
	protected virtual void ClearViaImmediateB() {
		base.DisposeByKind();
		obj = null;
	}
	public virtual int ReportHeldOne() {
		return obj == null ? 1 : 1;
	}
	protected virtual void ClearViaMhhj() {
		base.DisposeWithoutUnload();
		obj = null;
	}
	public virtual int ReportHeldTwo() {
		return obj == null ? 1 : 1;
	}
	public virtual object QueryHeldObject(int index = 0) {
		return obj;
	}
	public virtual object ResolveHeldObject(int index = 0) {
		return obj;
	}
	public virtual int IsHeldAbsent() {
		return obj == null ? 1 : 0;
	}
	public virtual object AcquireHeldObject(int index = 0) {
		return obj;
	}
	public virtual int CountHeldFixedB() {
		return obj == null ? 1 : 1;
	}
	protected virtual void ClearViaOmin() {
		base.DisposeResources();
		obj = null;
	}
	protected virtual void ClearViaKlop() {
		base.DisposeAll();
		obj = null;
	}
	public virtual int CountHeldFixedC() {
		return obj == null ? 1 : 1;
	}
	public virtual object GrabHeldObject(int index = 0) {
		return obj;
	}
	public virtual int CountHeldAny() {
		return obj == null ? 0 : 1;
	}
	public virtual int CountHeldNone() {
		return obj == null ? 0 : 0;
	}
	public virtual int CountHeldFixed() {
		return obj == null ? 1 : 1;
	}
	public virtual int IsHeldAbsentB() {
		return obj == null ? 1 : 0;
	}
	protected virtual void ClearViaMhhjB() {
		base.DisposeWithoutUnload();
		obj = null;
	}
	public virtual object SnapshotHeldObject(int index = 0) {
		return obj;
	}
	public virtual int IsHeldAbsentC() {
		return obj == null ? 1 : 0;
	}
	protected virtual void ClearViaKlopB() {
		base.DisposeAll();
		obj = null;
	}
	public virtual int CountHeldZero() {
		return obj == null ? 0 : 0;
	}
	protected virtual void ClearViaImmediateC() {
		base.DisposeByKind();
		obj = null;
	}
	public virtual object ExposeHeldObject(int index = 0) {
		return obj;
	}
	public virtual int CountHeldOne() {
		return obj == null ? 0 : 1;
	}
	public virtual object ProvideHeldObject(int index = 0) {
		return obj;
	}
	protected virtual void ClearViaAnodniB() {
		base.DisposeWithAlternate();
		obj = null;
	}
	public virtual int CountHeldSeven() {
		return obj == null ? 0 : 0;
	}
	public virtual int IsHeldAbsentD() {
		return obj == null ? 1 : 0;
	}
	public virtual int CountHeldEight() {
		return obj == null ? 0 : 0;
	}
	public virtual object LookupHeldObject(int index = 0) {
		return obj;
	}
	protected virtual void ClearViaAnodniC() {
		base.DisposeWithAlternate();
		obj = null;
	}
	protected virtual void ClearViaOminB() {
		base.DisposeResources();
		obj = null;
	}
	protected virtual void ClearViaMhhjC() {
		base.DisposeWithoutUnload();
		obj = null;
	}
	public virtual object SupplyHeldObject(int index = 0) {
		return obj;
	}
	public virtual object OfferHeldObject(int index = 0) {
		return obj;
	}
	protected virtual void ClearViaImmediateD() {
		base.DisposeByKind();
		obj = null;
	}
	protected virtual void ClearViaAnodniD() {
		base.DisposeWithAlternate();
		obj = null;
	}
	/// <summary>
	/// 1 while an object is held, so the dispose routines act only until obj is cleared; a handle
	/// whose load returned null is empty from the start.
	/// </summary>
	public override int GetStateCode() {
		return obj == null ? 0 : 1;
	}
	protected virtual void ClearViaAnodniE() {
		base.DisposeWithAlternate();
		obj = null;
	}
	public virtual int CountHeldNine() {
		return obj == null ? 0 : 0;
	}
}

/// <summary>
/// Loads resources (built-in ones through Resources, downloaded ones from files) into handles keyed by
/// their id, counts the users of each handle and frees a handle when its last user releases it.
/// </summary>
public class ResourceManager : SingletonMonoBehaviour<ResourceManager>
{
	/// <summary>Where resources are read from; Release (the default) reads built-in "download/…" resources.</summary>
	public enum LoadType { Release, Resources, Downloaded, InternalData, AssetBundle, BuildInAssets, All, WWW_A, WWW_B, WWW_C, WWW_FromPackTotalBackup }
	public static LoadType loadType;

	/// <summary>
	/// Loaded handles by id; users holds each id's count and is added and removed together with it.
	/// </summary>
	private static readonly Dictionary<ulong, ResourceHandle> handles = new Dictionary<ulong, ResourceHandle>();
	private static readonly Dictionary<ulong, int> users = new Dictionary<ulong, int>();
	/// <summary>
	/// Ids whose load is in flight, present only between the start of a load and the storing of its
	/// handle.
	/// </summary>
	private static readonly HashSet<ulong> requests = new HashSet<ulong>();

	/// <summary>Free space, in MB, of the drive holding the persistent data folder.</summary>
	public static long AvailableStorageMB {
		// Integer division rounds down; 5,000,000,000 free bytes give 4768 MB.
		get { return new DriveInfo(Application.persistentDataPath).AvailableFreeSpace / (1024 * 1024); }
	}

	public static int GetCount() { return handles.Count; }
	// Preloads the ranking's icons: each card icon through SpriteLoader's card loader. Stamp icons have no
	// loader in the code, so their ids are only carried.
	public static void LoadIconResources(HashSet<uint> cardIds, HashSet<uint> stampIds) {
		// Each load runs as a coroutine on the singleton instance, and its callback ignores the
		// result.
		foreach (uint id in cardIds) Instance.StartCoroutine(SpriteLoader.LoadCardSprite(id, delegate { }));
	}
	public static bool IsRequest(ulong id) { return requests.Contains(id); }
	/// <summary>
	/// Returns null when the id is not loaded, and adds no user.
	/// </summary>
	public static ResourceHandle GetRes(ulong id) {
		ResourceHandle handle;
		return handles.TryGetValue(id, out handle) ? handle : null;
	}

	/// <summary>A resource below dirPath is a file there; without dirPath it is a built-in resource.</summary>
	public static bool IsFileExists(string path, ulong id, string dirPath) {
		// Resources.Load loads the asset in order to test it; null means it is absent.
		if (string.IsNullOrEmpty(dirPath)) return Resources.Load(path) != null;
		return File.Exists(Path.Combine(dirPath, path));
	}

	public static IEnumerator LoadFormResources(string path, ulong id, Action<ResourceHandle> onLoaded) {
		// An empty dirPath selects the Resources branch of LoadFormWWW.
		return LoadFormWWW(path, id, string.Empty, onLoaded);
	}

	/// <summary>Loads the resource once per id (later loads of the same id share the handle and add a user).</summary>
	public static IEnumerator LoadFormWWW(string path, ulong id, string dirPath, Action<ResourceHandle> onLoaded) {
		while (requests.Contains(id)) yield return null;
		// The wait above keeps two loads of the same id from building two handles. With two
		// coroutines for id 7, the first marks the request and yields on WWW while the second
		// spins; the first stores the handle with 1 user, then the second finds it and raises the
		// count to 2.
		ResourceHandle handle;
		if (!handles.TryGetValue(id, out handle)) {
			requests.Add(id);
			object obj;
			if (string.IsNullOrEmpty(dirPath)) {
				obj = Resources.Load(path);
				// Text assets are held as their string, so such a handle holds no engine object
				// for the dispose routines to free.
				if (obj is TextAsset textAsset) obj = textAsset.text;
			} else {
				WWW www = new WWW("file://" + Path.Combine(dirPath, path));
				yield return www;
				// A file load holds the raw bytes.
				obj = www.bytes;
			}
			handle = new ObjectResourceHandle(id, path, obj);
			handles[id] = handle;
			// Starts at 0 so that the shared increment below counts this caller too.
			users[id] = 0;
			requests.Remove(id);
		}
		users[id]++;
		if (onLoaded != null) onLoaded(handle);
	}

	/// <summary>Drops one user of the handle (all with force); true when the handle is to be freed.</summary>
	public static bool Release(ResourceHandle handle, bool force) {
		ulong id = handle.PackedHandle;
		if (!handles.ContainsKey(id)) return false;
		// Without force, the count is decremented first. With 2 users, the first call leaves 1 and
		// returns false, and the second reaches 0, removes the entry and returns true. An id that
		// is no longer present returns false, so a repeated release cannot dispose twice.
		if (!force && --users[id] > 0) return false;
		handles.Remove(id);
		users.Remove(id);
		return true;
	}

	/// <summary>Frees every held resource (on scene change).</summary>
	public static void AllReleaseForce() {
		// Iterates over a copy because each forced release removes its entry from handles, and
		// changing a Dictionary while enumerating it throws.
		foreach (ResourceHandle handle in new List<ResourceHandle>(handles.Values)) {
			handle.ReleaseAndDisposeForced();
		}
	}

	/// <summary>The OS's low-memory message: engine assets no handle holds are unloaded.</summary>
	public void DidReceiveMemoryWarning(string message) {
		// The unload runs asynchronously; the returned operation is not awaited.
		Resources.UnloadUnusedAssets();
	}
}
