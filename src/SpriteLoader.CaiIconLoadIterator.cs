/*
 * Loads a card battle thumbnail sprite for EntryId as a coroutine, falling back to entry 1 when it
 * is unavailable. In downloaded mode the fallback is chosen before loading by checking the file
 * exists; otherwise it is chosen after the first load returns no sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class CaiIconLoadIterator : IEnumerator<object>, IDisposable, IEnumerator
	{
		public bool MoveNext()
		{
			uint num = (uint)State;
			// Reset first, so any path that sets no new state ends the iteration.
			State = -1;
			switch (num)
			{
			case 0u:
				callbackContext = new CallbackContext
				{
					Owner = this,
					OnLoaded = OnLoaded
				};
				AssetKey = 0uL;
				AssetKey = ResourceHandle.PackHandle(10u, 0u, EntryId, 6u, 3u);
				// EntryId is zero-padded to nine digits, e.g. 42 gives ca_btl_thum_000000042.
				AssetPath = "card_btl_thum/ca_btl_thum_" + EntryId.ToString("000000000");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string relativePath = AssetPath;
					string subFolder = string.Empty;
					SplitAssetPath(AssetPath, ref relativePath, ref subFolder);
					if (!ResourceManager.IsFileExists(relativePath, AssetKey, subFolder))
					{
						EntryId = 1u;
						AssetKey = ResourceHandle.PackHandle(10u, 0u, EntryId, 6u, 3u);
						AssetPath = "card_btl_thum/ca_btl_thum_" + EntryId.ToString("000000000");
					}
				}
				// Cleared so state 1 can tell whether the first load produced a sprite.
				callbackContext.LoadedSprite = null;
				CurrentValue = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackContext.RelayLockSprite));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && callbackContext.LoadedSprite == null)
				{
					EntryId = 1u;
					AssetKey = ResourceHandle.PackHandle(10u, 0u, EntryId, 6u, 3u);
					AssetPath = "card_btl_thum/ca_btl_thum_" + EntryId.ToString("000000000");
					// This retry reports through OnLoaded directly; state 2 has no case, so the
					// next call returns false.
					CurrentValue = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackContext.OnLoaded));
					if (!IsDisposed)
					{
						State = 2;
					}
					return true;
				}
				break;
			}
			State = -1;
			return false;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHiddenAttribute]
			get
			{
				return CurrentValue;
			}
		}

		[DebuggerHiddenAttribute]
		public CaiIconLoadIterator()
		{
		}
	}
}
