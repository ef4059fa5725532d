/*
 * Runs a sprite load as an iterator in two steps. The first step cuts a path down to its file name
 * without the extension, parses the number after the last underscore into a packed asset id, and
 * starts loading "banner/" plus that name. If no sprite came back, the second step loads
 * "banner/banner_01" under the same id. Current returns the started coroutine so the caller can
 * wait on it.
 */
using System;

public static partial class SpriteLoader {
	private sealed partial class ParsedSpriteEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<System.Object> {
		private sealed partial class SpriteCallbackHolder {
			public System.Action<ulong, ResourceHandle, UnityEngine.Sprite> Callback;

			public UnityEngine.Sprite LastSprite;

			public SpriteLoader.ParsedSpriteEnumerator Owner;

			/// <summary>
			/// Passes on only non-null sprites, but always records the result so the next step can
			/// tell that the load came back empty.
			/// </summary>
			internal void OnSpriteFetched(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite) {
				if (sprite != null) {
					Callback(id, handle, sprite);
				}
				LastSprite = sprite;
			}
		}

		System.Object System.Collections.Generic.IEnumerator<System.Object>.Current {
			[System.Diagnostics.DebuggerHidden]
			get {
				return CoroutineHandle;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset() {
			throw new System.NotSupportedException();
		}

		public bool MoveNext() {
			// State is set to -1 before the step runs, so if a step throws, the sequence ends. A
			// step sets the next state only while the enumerator is not cancelled.
			uint previousState = (uint)State;
			State = -1;
			uint num = previousState;
			switch (num) {
			case 0u:
				callbackHolder = new SpriteCallbackHolder();
				callbackHolder.Owner = this;
				callbackHolder.Callback = OnLoaded;
				AssetId = 0uL;
				// For example, "ui/banner_07.png" becomes "banner_07" and then ParsedId 7; a name
				// with no numeric suffix makes uint.Parse throw.
				if (RawPath.IndexOf("/") != -1) {
					RawPath = RawPath.Substring(RawPath.LastIndexOf("/") + 1, RawPath.Length - RawPath.LastIndexOf("/") - 1);
				}
				if (RawPath.IndexOf(".") != -1) {
					RawPath = RawPath.Substring(0, RawPath.LastIndexOf("."));
				}
				ParsedId = uint.Parse(RawPath.Substring(RawPath.LastIndexOf("_") + 1));
				AssetId = ResourceHandle.PackHandle(35u, 18u, ParsedId, 6u, 3u);
				RequestPath = "banner/" + RawPath;
				callbackHolder.LastSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSprite(RequestPath, AssetId, callbackHolder.OnSpriteFetched));
				if (!IsCancelled) {
					State = 1;
				}
				return true;
			case 1u:
				// A null here means the first load gave no sprite, so the fallback path is tried.
				if (callbackHolder.LastSprite == null) {
					RequestPath = "banner/banner_01";
					ParsedId = uint.Parse(RawPath.Substring(RawPath.LastIndexOf("_") + 1));
					AssetId = ResourceHandle.PackHandle(35u, 18u, ParsedId, 6u, 3u);
					CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSprite(RequestPath, AssetId, callbackHolder.Callback));
					if (!IsCancelled) {
						State = 2;
					}
					return true;
				}
				State = -1;
				return false;
			case 2u:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose() {
			// Once this flag is set, a step that is running leaves State at -1, so the next
			// MoveNext returns false.
			IsCancelled = true;
			State = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public ParsedSpriteEnumerator() {
		}

		System.Object System.Collections.IEnumerator.Current {
			[System.Diagnostics.DebuggerHidden]
			get {
				return CoroutineHandle;
			}
		}
	}
}
