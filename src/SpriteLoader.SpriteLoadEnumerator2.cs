/*
 * Loads a card thumbnail sprite as a coroutine state machine, falling back to thumbnail 1 when the
 * requested one is unavailable. State 0 builds the id and path, then starts LoadSprite through a
 * relay. State 1 checks what the relay recorded and may start a second load. Any other state ends
 * iteration.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public static partial class SpriteLoader {
	private sealed partial class SpriteLoadEnumerator2 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
		internal uint Index;
		internal ulong ResourceId;
		internal string ResourcePath;
		internal Action<ulong, ResourceHandle, Sprite> LoadedCallback;
		internal object CurrentValue;
		internal bool StopRequested;
		internal int State;
		private SpriteCallbackHolder Relay;
		object IEnumerator.Current => CurrentValue;
		object IEnumerator<object>.Current => CurrentValue;
		public void Dispose()
		{
			StopRequested = true;
			State = -1;
		}
		public bool MoveNext() {
			// Reading State and then setting it to -1 means the iterator only advances when a step
			// sets a new state.
			int step=State;
			State=-1;
			switch(step) {
			case 0:
			Relay = new SpriteCallbackHolder();
			Relay.owner = this;
			Relay.Callback = LoadedCallback;
			ResourceId=0uL;
			ResourceId=ResourceHandle.PackHandle(22u, 0u, Index, 6u, 3u);
			// Index is zero-padded to nine digits, so Index 42 gives card_thum/ca_thum_000000042.
			ResourcePath="card_thum/ca_thum_" + Index.ToString("000000000");
			if(ResourceManager.loadType==ResourceManager.LoadType.Downloaded) {
			string bundlePath=ResourcePath;
			string assetName=string.Empty;
			SplitPath(ResourcePath, ref bundlePath, ref assetName);
			// In downloaded mode, the fallback is chosen before loading, by checking whether the
			// bundle exists.
			if(!ResourceManager.IsFileExists(bundlePath, ResourceId, assetName)) {
			Index=1u;
			ResourceId=ResourceHandle.PackHandle(22u, 0u, Index, 6u, 3u);
			ResourcePath="card_thum/ca_thum_" + Index.ToString("000000000");
			}
			}
			Relay.LoadedSprite=null;
			CurrentValue=CoroutineHost.StartCoroutine(LoadSprite(ResourcePath, ResourceId, new Action<ulong, ResourceHandle, Sprite>(Relay.OnCardLoaded)));
			// After Dispose, State stays -1, so the next MoveNext returns false.
			if(!StopRequested) { State=1; }
			return true;
			case 1:
			// In other modes, the fallback happens after a load that yielded no sprite.
			if(ResourceManager.loadType!=ResourceManager.LoadType.Downloaded&&Relay.LoadedSprite==null) {
			Index=1u;
			ResourceId=ResourceHandle.PackHandle(22u, 0u, Index, 6u, 3u);
			ResourcePath="card_thum/ca_thum_" + Index.ToString("000000000");
			// This load passes the caller's callback directly, so the relay's null filter does not
			// apply.
			CurrentValue=CoroutineHost.StartCoroutine(LoadSprite(ResourcePath, ResourceId, Relay.Callback));
			if(!StopRequested) { State=2; }
			return true;
			}
			return false;
			default:
			return false;
			}
		}
		[System.Diagnostics.DebuggerHiddenAttribute()] public void Reset() {
			throw new System.NotSupportedException();
		}

		private sealed partial class SpriteCallbackHolder {
			internal Action<ulong, ResourceHandle, Sprite> Callback;
			internal Sprite LoadedSprite;
			internal SpriteLoadEnumerator2 owner;

			internal void OnCardLoaded(ulong id, ResourceHandle handle, Sprite sprite) {
				if(sprite!=null) {
				Callback(id, handle, sprite);
				}
				LoadedSprite=sprite;
			}
		}
	}
}
