/*
 * Loads a sprite for a name frame built from SourceId and, if the closure still holds no sprite
 * when resumed, loads a fixed fallback frame instead. Each step starts LoadSprite on
 * CoroutineHost, then yields once unless SkipYield is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Diagnostics;

public static partial class SpriteLoader {
	private sealed partial class SpriteLoadIterator4 : IEnumerator, IDisposable, IEnumerator<object> {
		public bool MoveNext() {
		    uint num = (uint)State;
		    // Resetting to -1 first means a step that sets no new State ends the iteration on the
		    // next call.
		    State = -1;
		    switch (num) {
		    case 0u:
		        loadClosure = new SpriteLoadClosure();
		        loadClosure.owner = this;
		        loadClosure.OnSpriteLoaded = OnLoaded;
		        AssetKey = 0uL;
		        AssetKey = ResourceHandle.PackHandle(28u, 8u, SourceId, 6u, 3u);
		        // The format pads to nine digits, so SourceId 42 gives "ca_name_s_000000042".
		        AssetPath = "card_frame_name/s_card/ca_name_s_" + SourceId.ToString("000000000");
		        loadClosure.LoadedSprite = null;
		        CurrentRoutine = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, loadClosure.HandleSpriteLoaded18));
		        if (!SkipYield) {
		            State = 1;
		        }
		        return true;
		    case 1u:
		        if (loadClosure.LoadedSprite == null) {
		            AssetPath = "card_frame_name/s_card/ca_name_s_001012001";
		            AssetKey = ResourceHandle.PackHandle(28u, 8u, 1012001, 6u, 3u);
		            // The fallback load passes OnSpriteLoaded directly rather than the closure's
		            // own handler.
		            CurrentRoutine = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, loadClosure.OnSpriteLoaded));
		            if (!SkipYield) {
		                // No case handles state 2, so the following MoveNext returns false.
		                State = 2;
		            }
		            return true;
		        }
		        return false;
		    default:
		        return false;
		    }
		}

		[DebuggerHidden]
		public void Dispose() {
		    SkipYield = true;
		    State = -1;
		}

		[DebuggerHidden]
		public void Reset() {
			throw new NotSupportedException();
		}

		private sealed partial class SpriteLoadClosure {
			internal Action<ulong, ResourceHandle, Sprite> OnSpriteLoaded;

			internal Sprite LoadedSprite;

			internal SpriteLoadIterator4 owner;
		}
	}
}
