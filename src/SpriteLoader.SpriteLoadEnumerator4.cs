/*
 * Two small coroutine state machines each build a packed resource handle and a five-digit asset
 * path from a number, start LoadSprite on CoroutineHost with the stored callback, and yield that
 * coroutine once before ending. They differ only in the handle's first field and in the folder:
 * "raid/" or "raid_thum/".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader {
	private sealed partial class PopupTextLoader : IEnumerator, IDisposable, IEnumerator<object> {
		public void Reset() {
			throw new NotSupportedException();
		}

		public void Dispose() {
			IsDisposed = true;
			// Forcing state -1 makes any later MoveNext return false.
			State = -1;
		}

		object IEnumerator.Current {
			get {
				return Current;
			}
		}

		object IEnumerator<object>.Current {
			get {
				return Current;
			}
		}

		public bool MoveNext() {
			int state = State;
			// Clearing State first means an unknown state, or an exception in the steps below,
			// leaves the enumerator finished.
			State = -1;
			switch (state) {
			case 0:
				AssetId = ResourceHandle.PackHandle(15u, 1u, AssetIndex, 6u, 3u);
				// For example, AssetIndex 42 gives "raid/raid_00042".
				AssetPath = "raid/raid_" + AssetIndex.ToString("00000");
				Current = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetId, OnLoaded));
				// If Dispose ran while the load was starting, State stays -1, so the next MoveNext
				// ends.
				if (!IsDisposed) {
					State = 1;
				}
				return true;
			case 1:
				State = -1;
				break;
			}
			return false;
		}
	}

	private sealed partial class SpriteLoadEnumerator4 : IEnumerator, IDisposable, IEnumerator<object> {
		public void Reset() => throw new NotSupportedException();
		internal ulong ResourceId;
		internal uint Seed;
		internal string Path;
		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
		internal object Current;
		internal bool Repeat;
		internal int State;

		public void Dispose() {
			Repeat = true;
			State = -1;
		}

		object IEnumerator.Current {
			get {
				return Current;
			}
		}

		object IEnumerator<object>.Current {
			get {
				return Current;
			}
		}

		public bool MoveNext() {
			int state = State;
			State = -1;
			switch (state) {
			case 0:
				ResourceId = ResourceHandle.PackHandle(11u, 1u, Seed, 6u, 3u);
				// For example, Seed 7 gives "raid_thum/raid_00007".
				Path = "raid_thum/raid_" + Seed.ToString("00000");
				Current = CoroutineHost.StartCoroutine(LoadSprite(Path, ResourceId, OnLoaded));
				if (!Repeat) {
					State = 1;
				}
				return true;
			case 1:
				State = -1;
				break;
			}
			return false;
		}
	}
}
