/*
 * Hand-written coroutine state machines inside SpriteLoader each load one sprite by name and try a
 * second path if the first gives nothing. In step 0 a machine parses a numeric id from the tail of
 * AssetName, packs it with constants into a key through ResourceHandle, and starts LoadSprite on
 * CoroutineHost with a holder method that records the sprite and forwards non-null sprites to
 * OnLoaded. In step 1, if the holder still has no sprite, a second load starts with another path
 * and key and hands OnLoaded the result directly. State holds the next step, and a stop flag keeps
 * it at -1 so the following step ends the machine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public static partial class SpriteLoader
{
private sealed partial class AssetLoadEnumerator5: IDisposable, IEnumerator, IEnumerator<object>
{
	/// <summary>
	/// Marks the machine stopped and sets State to -1, so the next MoveNext56 call matches no case
	/// and returns false.
	/// </summary>
	public void Dispose2 ()
	{
		IsStopped = true;
		State = -1;
	}
	/// <summary>
	/// Clears the stop flag but leaves State at -1, so loading starts again only after State is set
	/// back to 0.
	/// </summary>
	public void Restart ()
	{
		IsStopped = false;
		State = -1;
	}
	/// <summary>
	/// Each of these getters returns CoroutineHandle, the coroutine started by the latest step.
	/// </summary>
	object GetCurrentObject ()
	{
		return CoroutineHandle;
	}
	object GetLoadedObject ()
	{
		return CoroutineHandle;
	}
	object GetPendingObject ()
	{
		return CoroutineHandle;
	}
	object GetYieldedObject ()
	{
		return CoroutineHandle;
	}
	/// <summary>
	/// Rewinding is not supported; a rerun needs Restart followed by State = 0.
	/// </summary>
	public void Reset55 ()
	{
		throw new NotSupportedException ();
	}
	public void UnsupportedOperation ()
	{
		throw new NotSupportedException ();
	}
	object GetStateObject ()
	{
		return CoroutineHandle;
	}
	public void Rewind ()
	{
		IsStopped = false;
		State = -1;
	}
	object GetCoroutineObject ()
	{
		return CoroutineHandle;
	}
	object GetResultObject ()
	{
		return CoroutineHandle;
	}
	/// <summary>
	/// The cast to uint sends any negative State to a value with no case: -1 becomes 4294967295 and
	/// falls through to return false. State is set to -1 before the switch, so an exception inside
	/// a step leaves the machine finished.
	/// </summary>
	public bool MoveNext56 ()
	{
		uint step = (uint)State;
		State = -1;
		switch (step) {
		case 0:
			CallbackScope = new BackMenuSpriteHolder ();
			CallbackScope.Callback = OnLoaded;
			AssetKey = 0ul;
			// uint.Parse reads everything after LastIndexOf(marker) + 1 and throws on non-digits
			// or on values above 4294967295. If the marker is absent, LastIndexOf gives -1, so the
			// whole name is parsed.
			AssetId = uint.Parse (AssetName.Substring (AssetName.LastIndexOf ("back_menu") + 1));
			AssetKey = ResourceHandle.PackHandle (4294967289u, 4294967254u, AssetId, 8u, 6u);
			AssetPath = "master/" + AssetName;
			// Clearing the sprite first means step 1 sees only the result of this load.
			CallbackScope.LoadedSprite = null;
			// OnSpriteReceived stores whatever sprite arrives, so step 1 can tell whether the
			// first load produced one.
			CoroutineHandle = CoroutineHost.StartCoroutine (LoadSprite (AssetPath, AssetKey, CallbackScope.OnSpriteReceived));
			// When stopped, State stays -1, so the step after this yield ends the machine.
			if (!IsStopped) {
				State = 1;
			}
			// Returning true yields the Coroutine, and the Unity runner waits for it to finish
			// before stepping again.
			return true;
		case 1:
			// A null sprite here means the first load gave nothing, so the second path is tried.
			if (CallbackScope.LoadedSprite == null) {
				AssetPath = "masterVersion";
				AssetKey = ResourceHandle.PackHandleAlt (4294967168u, 4294967204u, AssetId, 4u, 3u);
				// Here the fallback hands OnLoaded directly, skipping the holder, so LoadedSprite
				// is not updated and the non-null filter does not apply.
				CoroutineHandle = CoroutineHost.StartCoroutine (LoadSprite (AssetPath, AssetKey, CallbackScope.Callback));
				if (!IsStopped) {
					// State 3 matches no case, so the call after this load completes returns
					// false.
					State = 3;
				}
				return true;
			}
			break;
		}
		State = -1;
		return false;
	}
	/// <summary>
	/// Shares the callback and the last sprite between a loader and its LoadSprite callbacks; every
	/// relay method has the same body.
	/// </summary>
	private sealed class BackMenuSpriteHolder
	{
		internal Action<ulong,ResourceHandle,Sprite> Callback;
		internal Sprite LoadedSprite;
		/// <summary>
		/// Passes on only non-null sprites but always stores the argument, so a null left here
		/// tells step 1 that the load failed.
		/// </summary>
		internal void OnSpriteLoaded (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnSpriteReceived (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnSpriteFetched (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnSpriteReady (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnSpriteDelivered (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnSpriteResolved (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnSpriteArrived (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnSpriteAvailable (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnSpriteProvided (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnSpriteSupplied (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnSpriteCompleted (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
	}
}
/// <summary>
/// Works like AssetLoadEnumerator5, taking its id from the text after the last underscore and
/// loading from under event/unionbattle.
/// </summary>
private sealed class UnionBattleLoader: IEnumerator, IEnumerator<object>
{
	internal ulong AssetKey;
		
	internal string AssetName;
		
	internal uint AssetId;
		
	internal string AssetPath;
		
	internal Action<ulong,ResourceHandle,Sprite> OnLoaded;
		
	/// <summary>
	/// Holds the coroutine started by the latest step; both Current properties return it.
	/// </summary>
	internal object CurrentValue;
		
	/// <summary>
	/// Once set, later steps do not store a next State, so the following call ends the machine.
	/// </summary>
	internal bool Disposed;
		
	internal int State;

	/// <summary>
	/// Created anew in each step 0, so results from an earlier run are not reused.
	/// </summary>
	private UnionBattleSpriteHolder holder;
		object GetLoadingObject ()
	{
		return CurrentValue;
	}
	public bool MoveNext ()
	{
		uint step = (uint)State;
		State = -1;
		switch (step) {
		case 0:
			holder = new UnionBattleSpriteHolder ();
			holder.Callback = OnLoaded;
			AssetKey = 0ul;
			// For example, "icon_42" has its last "_" at index 4, so "42" is parsed and AssetId
			// becomes 42.
			AssetId = uint.Parse (AssetName.Substring (AssetName.LastIndexOf ("_") + 1));
			AssetKey = ResourceHandle.PackHandle (44u, 16u, AssetId, 6u, 3u);
			AssetPath = "event/unionbattle/" + AssetName;
			holder.LoadedSprite = null;
			CurrentValue = CoroutineHost.StartCoroutine (LoadSprite (AssetPath, AssetKey, holder.OnIconResolved));
			if (!Disposed) {
				State = 1;
			}
			return true;
		case 1:
			if (holder.LoadedSprite == null) {
				// The fallback uses a fixed background path but packs the same key as the first
				// attempt.
				AssetPath = "event/unionbattle/background_01";
				AssetKey = ResourceHandle.PackHandle (44u, 16u, AssetId, 6u, 3u);
				CurrentValue = CoroutineHost.StartCoroutine (LoadSprite (AssetPath, AssetKey, holder.Callback));
				if (!Disposed) {
					// State 2 has no case, so the next call returns false.
					State = 2;
				}
				return true;
			}
			break;
		}
		State = -1;
		return false;
	}
	public void UnsupportedSet ()
	{
		throw new NotSupportedException ();
	}
	/// <summary>
	/// Same effect as MarkDisposed: sets the flag and moves State to -1.
	/// </summary>
	public void Dispose ()
	{
		Disposed = true;
		State = -1;
	}
	/// <summary>
	/// Clears Disposed but leaves State at -1; State must be set to 0 before loading runs again.
	/// </summary>
	public void Restart ()
	{
		Disposed = false;
		State = -1;
	}
	object IEnumerator<object>.Current { get { return CurrentValue; } }

	public void MarkDisposed ()
	{
		Disposed = true;
		State = -1;
	}
	object GetCurrentObject ()
	{
		return CurrentValue;
	}
	public void UnsupportedReset ()
	{
		throw new NotSupportedException ();
	}
	object GetPendingObject ()
	{
		return CurrentValue;
	}
	/// <summary>
	/// Routed through GetYieldedObject, which returns CurrentValue just as the generic Current
	/// does.
	/// </summary>
	object IEnumerator.Current { get { return GetYieldedObject (); } }

	public void UnsupportedCurrent ()
	{
		throw new NotSupportedException ();
	}
	public void Reset ()
	{
		throw new NotSupportedException ();
	}
	object GetYieldedObject ()
	{
		return CurrentValue;
	}
	/// <summary>
	/// Same two-step pattern as MoveNext, but with the return values reversed: false after starting
	/// a load and true once the machine ends.
	/// </summary>
	public bool AdvanceLoad ()
	{
		uint step = (uint)State;
		State = -1;
		switch (step) {
		case 0:
			holder = new UnionBattleSpriteHolder ();
			holder.Callback = OnLoaded;
			AssetKey = 1ul;
			// With the marker absent, the whole name must be digits for uint.Parse to succeed.
			AssetId = uint.Parse (AssetName.Substring (AssetName.LastIndexOf ("gacha_detail_popup_title") + 1));
			AssetKey = ResourceHandle.PackHandleWide (83u, 59u, AssetId, 7u, 0u);
			AssetPath = "{0}/{1}" + AssetName;
			holder.LoadedSprite = null;
			CurrentValue = CoroutineHost.StartCoroutine (LoadSprite (AssetPath, AssetKey, holder.OnIconCompleted));
			if (!Disposed) {
				State = 1;
			}
			return false;
		case 1:
			if (holder.LoadedSprite == null) {
				AssetPath = "card/";
				AssetKey = ResourceHandle.PackHandleAlt (63u, 4294967241u, AssetId, 6u, 5u);
				CurrentValue = CoroutineHost.StartCoroutine (LoadSprite (AssetPath, AssetKey, holder.Callback));
				if (!Disposed) {
					// State 8 has no case, so the next call ends the machine and returns true.
					State = 8;
				}
				return false;
			}
			break;
		}
		State = -1;
		return true;
	}
	/// <summary>
	/// Same role as BackMenuSpriteHolder: each Icon method forwards non-null sprites to Callback
	/// and records the last sprite.
	/// </summary>
	private sealed class UnionBattleSpriteHolder
	{
		internal Action<ulong,ResourceHandle,Sprite> Callback;
		internal Sprite LoadedSprite;
		internal void OnIconLoaded (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnIconReceived (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnIconFetched (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnIconReady (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnIconDelivered (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnIconResolved (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnIconArrived (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnIconAvailable (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnIconProvided (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnIconSupplied (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnIconCompleted (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
		internal void OnIconStored (ulong id,ResourceHandle handle,Sprite sprite)
		{
			if (sprite != null) {
				Callback (id, handle, sprite);
			}
			LoadedSprite = sprite;
		}
	}
}
private sealed partial class SkillIconLoader: IEnumerator, IDisposable, IEnumerator<object>
{
	/// <summary>
	/// Both Current views return the same field, which holds the latest coroutine started.
	/// </summary>
	object IEnumerator.Current => Current;
	public void Reset() => throw new NotSupportedException();
	/// <summary>
	/// Sets CompletedSynchronously and State to -1, so any step called afterwards returns false
	/// without loading.
	/// </summary>
	public void Dispose()
	{
		CompletedSynchronously = true;
		State = -1;
	}
	internal ulong AssetHash;
		
	internal string AssetName;
		
	internal uint AssetId;
		
	internal string AssetPath;
		
	internal Action<ulong,ResourceHandle,Sprite> OnLoaded;
		
	internal object Current;
		
	internal bool CompletedSynchronously;
		
	internal int State;

	/// <summary>
	/// Replaced in each step 0; its LastSprite decides whether the fallback runs.
	/// </summary>
	private LoadCallbackHolder CallbackHolder;
		/// <summary>
		/// Returns true while loads are pending, with the same structure as
		/// UnionBattleLoader.MoveNext.
		/// </summary>
		public bool AdvanceSkillLoad ()
	{
		uint step = (uint)State;
		State = -1;
		switch (step) {
		case 0:
			CallbackHolder = new LoadCallbackHolder ();
			CallbackHolder.Callback = OnLoaded;
			AssetHash = 0ul;
			AssetId = uint.Parse (AssetName.Substring (AssetName.LastIndexOf ("friendType") + 1));
			AssetHash = ResourceHandle.PackHandleAlt (12u, 94u, AssetId, 0u, 4u);
			AssetPath = "skill" + AssetName;
			CallbackHolder.LastSprite = null;
			Current = CoroutineHost.StartCoroutine (LoadSprite (AssetPath, AssetHash, CallbackHolder.RelaySprite04));
			if (!CompletedSynchronously) {
				State = 1;
			}
			return true;
		case 1:
			if (CallbackHolder.LastSprite == null) {
				AssetPath = "num";
				// The fallback key uses a different packing, so it differs from the first key even
				// with the same AssetId.
				AssetHash = ResourceHandle.PackHandleAlt (4294967213u, 4294967294u, AssetId, 4u, 7u);
				Current = CoroutineHost.StartCoroutine (LoadSprite (AssetPath, AssetHash, CallbackHolder.Callback));
				if (!CompletedSynchronously) {
					// State 6 matches no case, so the next call returns false.
					State = 6;
				}
				return true;
			}
			break;
		}
		State = -1;
		return false;
	}
	object GetCurrentObject ()
	{
		return Current;
	}
	object GetPendingObject ()
	{
		return Current;
	}
	/// <summary>
	/// Like AdvanceLoad, this returns false after starting each load and true at the end.
	/// </summary>
	public bool AdvanceCommonFilter ()
	{
		uint step = (uint)State;
		State = -1;
		switch (step) {
		case 0:
			CallbackHolder = new LoadCallbackHolder ();
			CallbackHolder.Callback = OnLoaded;
			AssetHash = 1ul;
			AssetId = uint.Parse (AssetName.Substring (AssetName.LastIndexOf ("SETimeline") + 1));
			AssetHash = ResourceHandle.PackHandleWide (38u, 16u, AssetId, 5u, 1u);
			AssetPath = "common_filter" + AssetName;
			CallbackHolder.LastSprite = null;
			Current = CoroutineHost.StartCoroutine (LoadSprite (AssetPath, AssetHash, CallbackHolder.RelaySprite18));
			if (!CompletedSynchronously) {
				State = 1;
			}
			return false;
		case 1:
			if (CallbackHolder.LastSprite == null) {
				AssetPath = "scriptName";
				AssetHash = ResourceHandle.PackHandleWide (44u, 4294967200u, AssetId, 8u, 6u);
				Current = CoroutineHost.StartCoroutine (LoadSprite (AssetPath, AssetHash, CallbackHolder.Callback));
				if (!CompletedSynchronously) {
					State = 2;
				}
				return false;
			}
			break;
		}
		State = -1;
		return true;
	}
	object IEnumerator<object>.Current { get { return GetCurrentObject (); } }

	/// <summary>
	/// For example, "list]7" has its last "]" at index 4, so "7" is parsed as AssetId.
	/// </summary>
	public bool AdvanceEventScripts ()
	{
		uint step = (uint)State;
		State = -1;
		switch (step) {
		case 0:
			CallbackHolder = new LoadCallbackHolder ();
			CallbackHolder.Callback = OnLoaded;
			AssetHash = 1ul;
			AssetId = uint.Parse (AssetName.Substring (AssetName.LastIndexOf ("]") + 1));
			AssetHash = ResourceHandle.PackHandleWide (4294967234u, 39u, AssetId, 4u, 3u);
			AssetPath = "event_script_list" + AssetName;
			CallbackHolder.LastSprite = null;
			Current = CoroutineHost.StartCoroutine (LoadSprite (AssetPath, AssetHash, CallbackHolder.RelaySprite05));
			if (!CompletedSynchronously) {
				State = 1;
			}
			return true;
		case 1:
			if (CallbackHolder.LastSprite == null) {
				AssetPath = "vsChara_face";
				AssetHash = ResourceHandle.PackHandle (4294967223u, 4294967221u, AssetId, 4u, 8u);
				// Here OnLoaded receives the fallback result directly, outside the holder's
				// non-null filter.
				Current = CoroutineHost.StartCoroutine (LoadSprite (AssetPath, AssetHash, CallbackHolder.Callback));
				if (!CompletedSynchronously) {
					State = 2;
				}
				return true;
			}
			break;
		}
		State = -1;
		return false;
	}
	public void UnsupportedSet ()
	{
		throw new NotSupportedException ();
	}
	/// <summary>
	/// Only resets the flag and State; set State to 0 before stepping again.
	/// </summary>
	public void Restart ()
	{
		CompletedSynchronously = false;
		State = -1;
	}
}
}
