/*
 * Loads a banner sprite as a hand-run coroutine. BannerIterator turns the text after the last
 * underscore of BannerPath into a numeric id, packs it into an asset key, and starts
 * SpriteLoader.LoadSprite on CoroutineHost. A nested holder receives the result. It forwards
 * non-null sprites to OnLoaded and records what arrived. On the next step, a null result starts a
 * second load from a fixed fallback path with the same key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class MissionDetailIterator : object, IEnumerator, IDisposable, IEnumerator<object>
	{
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return Coroutine;
			}
		}

		[DebuggerHidden]
		public MissionDetailIterator()
		{
		}
	}

	private sealed class BannerIterator : object, IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ulong AssetKey;

		internal string BannerPath;

		private BannerIterator.BannerCallbackHolder callbackHolder;

		internal uint BannerId;

		internal string RequestUrl;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		internal string FallbackUrl;

		internal object CurrentHandle;

		internal bool IsDisposed;

		/// <summary>
		/// 0 starts the primary load, 1 checks its result, and 2 ends after the fallback. -1 means
		/// finished or disposed.
		/// </summary>
		internal int State;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentHandle;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentHandle;
			}
		}

		public bool MoveNext()
		{
			int state = State;
			// Because -1 is set first, any step that assigns no new state, or any step after
			// Dispose, ends the enumeration.
			State = -1;
			switch (state)
			{
				case 0:
					callbackHolder = new BannerCallbackHolder();
					callbackHolder.OnLoaded = OnLoaded;
					AssetKey = 0ul;
					// A path ending "_1203" gives 1203. With no underscore, LastIndexOf returns
					// -1, so the whole path is parsed, and non-digit text throws FormatException.
					BannerId = uint.Parse(BannerPath.Substring(BannerPath.LastIndexOf("_") + 1));
					AssetKey = ResourceHandle.PackHandle(36u, 28u, BannerId, 6u, 3u);
					RequestUrl = "list_banner/" + BannerPath;
					callbackHolder.LoadedSprite = null;
					CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSprite(RequestUrl, AssetKey, callbackHolder.ForwardSpriteLoaded05));
					if (!IsDisposed)
					{
						State = 1;
					}
					return true;
				case 1:
					// LoadedSprite was cleared before the primary load. If that load never
					// reported a sprite, or reported null, the fallback runs.
					if (callbackHolder.LoadedSprite == null)
					{
						FallbackUrl = "list_banner/list_0080201";
						AssetKey = ResourceHandle.PackHandle(36u, 28u, BannerId, 6u, 3u);
						// This load bypasses the holder, so OnLoaded gets whatever it reports,
						// without the null check.
						CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSprite(FallbackUrl, AssetKey, callbackHolder.OnLoaded));
						if (!IsDisposed)
						{
							State = 2;
						}
						return true;
					}
					State = -1;
					return false;
				case 2:
					State = -1;
					return false;
				default:
					return false;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public BannerIterator()
		{
		}

		private sealed class BannerCallbackHolder : object
		{
			internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

			internal Sprite LoadedSprite;

			internal void ForwardSpriteLoaded05(ulong assetKey, ResourceHandle handle, Sprite sprite)
			{
				// Only non-null sprites reach OnLoaded, but LoadedSprite always records the
				// result, so MoveNext can detect failure.
				if (sprite != null)
				{
					OnLoaded.Invoke(assetKey, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			public BannerCallbackHolder()
			{
			}
		}
	}

	private sealed partial class CallbackCache : object, IEnumerator, IDisposable, IEnumerator<object>
	{
		internal BuildConfig.ItemCategory Category;

		internal uint Index;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		internal object CurrentHandle;

		internal bool IsDisposed;

		internal int State;

		private CallbackCache.ClosureCapture closure;
	}
}
