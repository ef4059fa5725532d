/*
 * Loads a sprite as a hand-stepped iterator: each MoveNext runs one step, starts a load coroutine
 * and yields it, so the Unity coroutine running this waits for that load before the next step. The
 * first step wires a callback holder, builds the path and id from LoadedIndex, and starts the
 * load. In downloaded mode it switches to index 101 up front when the bundle file is missing;
 * otherwise the second step retries with 101 if no sprite arrived. Dispose stops further steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class AssetLoadEnumerator3 : IEnumerator, IDisposable, IEnumerator<object>
	{
		[System.Diagnostics.DebuggerHidden]
		public AssetLoadEnumerator3()
		{
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return current;
			}
		}

		public bool MoveNext()
		{
			int step = state;
			// The state is cleared first, so any path that doesn't set 1 or 2 leaves the iterator
			// finished.
			state = -1;
			switch (step)
			{
			case 0:
				CallbackBridge = new AssetCallbackHolder();
				CallbackBridge.owner = this;
				CallbackBridge.Callback = onLoaded;
				ResourceId = ResourceHandle.PackHandle(12u, 22u, LoadedIndex, 6u, 3u);
				// The index is zero-padded to four digits, e.g. 7 gives "chara_mini_0007".
				ResourcePath = "chara_mini/chara_mini_" + LoadedIndex.ToString("0000");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string bundlePath = ResourcePath;
					string bundleName = string.Empty;
					SpriteLoader.GetAssetBundlePath(ResourcePath, ref bundlePath, ref bundleName);
					if (!ResourceManager.IsFileExists(bundlePath, ResourceId, bundleName))
					{
						LoadedIndex = 101u;
						ResourceId = ResourceHandle.PackHandle(12u, 22u, LoadedIndex, 6u, 3u);
						ResourcePath = "chara_mini/chara_mini_" + LoadedIndex.ToString("0000");
					}
				}
				// Cleared before loading so step 1 can tell whether the callback delivered a
				// sprite.
				CallbackBridge.LoadedSprite = null;
				current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(ResourcePath, ResourceId, new Action<ulong, ResourceHandle, Sprite>(CallbackBridge.CacheAndRelaySprite08)));
				// After a stop request the state stays -1, so the next MoveNext returns false.
				if (!IsStopRequested)
				{
					state = 1;
				}
				return true;
			case 1:
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && CallbackBridge.LoadedSprite == null)
				{
					LoadedIndex = 101u;
					ResourceId = ResourceHandle.PackHandle(12u, 22u, LoadedIndex, 6u, 3u);
					ResourcePath = "chara_mini/chara_mini_" + LoadedIndex.ToString("0000");
					current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(ResourcePath, ResourceId, new Action<ulong, ResourceHandle, Sprite>(CallbackBridge.RelaySprite17)));
					if (!IsStopRequested)
					{
						state = 2;
					}
					return true;
				}
				break;
			case 2:
				break;
			default:
				return false;
			}
			state = -1;
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			IsStopRequested = true;
			state = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			// Rerunning needs a new instance.
			throw new NotSupportedException();
		}
	}
}
