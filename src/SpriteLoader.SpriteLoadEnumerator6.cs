/*
 * Hand-written coroutine state machine that loads a card list thumbnail sprite for ItemId, and
 * falls back to ItemId 1 when the requested sprite is unavailable. State 0 creates a LoadContext
 * to receive the result, builds the handle and path, starts SpriteLoader.LoadSprite on
 * CoroutineHost, and yields that coroutine through Current. In downloaded mode the fallback is
 * chosen before loading, by checking whether the file exists. In other modes state 1 checks
 * whether a sprite arrived and, if not, starts a second load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader {

    private sealed partial class SpriteLoadEnumerator6 : IEnumerator, IDisposable, IEnumerator<object> {

        public bool MoveNext() {
            // State is read and then set to -1, so a call after completion or Dispose lands in
            // default and returns false.
            uint a = (uint)this.State;
            this.State = -1;
            switch (a) {
            case 0:
                this.CallbackCapture = new SpriteLoader.SpriteLoadEnumerator6.LoadContext();
                this.CallbackCapture.owner = this;
                this.CallbackCapture.LoadedCallback = this.OnLoaded;
                this.AssetHash = 0UL;
                this.AssetHash = ResourceHandle.PackHandle(23U, 3U, this.ItemId, 6U, 3U);
                // The id is zero-padded to nine digits: ItemId 42 gives
                // "card_list_thum/ca_list_thum_000000042".
                this.AssetPath = "card_list_thum/ca_list_thum_" + this.ItemId.ToString("000000000");
                if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded) {
                    string relativePath = this.AssetPath;
                    string rootPath = string.Empty;
                    SpriteLoader.SplitAssetPath(this.AssetPath, ref relativePath, ref rootPath);
                    if (!ResourceManager.IsFileExists(relativePath, this.AssetHash, rootPath)) {
                        this.ItemId = 1U;
                        this.AssetHash = ResourceHandle.PackHandle(23U, 3U, this.ItemId, 6U, 3U);
                        this.AssetPath = "card_list_thum/ca_list_thum_" + this.ItemId.ToString("000000000");
                    }
                }
                // The sprite is cleared before the load starts so that state 1 can tell whether
                // the callback delivered one.
                this.CallbackCapture.LoadedSprite = null;
                this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.CallbackCapture.ReceiveCardFrameSprite)));
                if (this.IsDisposed)
                    return true;
                this.State = 1;
                return true;
            case 1:
                // Only non-downloaded mode retries here, because downloaded mode already switched
                // to item 1 before loading.
                if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && this.CallbackCapture.LoadedSprite == null) {
                    this.ItemId = 1U;
                    this.AssetHash = ResourceHandle.PackHandle(23U, 3U, this.ItemId, 6U, 3U);
                    this.AssetPath = "card_list_thum/ca_list_thum_" + this.ItemId.ToString("000000000");
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.AssetHash, this.CallbackCapture.LoadedCallback));
                    if (this.IsDisposed)
                        return true;
                    this.State = 2;
                    return true;
                }
                break;
            case 2:
                break;
            default:
                return false;
            }
            // This is reached once a sprite was found in state 1 or the fallback load has
            // finished.
            this.State = -1;
            return false;
        }

        object IEnumerator<object>.Current {
            get { return this.CoroutineHandle; }
        }

        object IEnumerator.Current {
            get { return this.CoroutineHandle; }
        }

        public void Dispose() {
            this.IsDisposed = true;
            this.State = -1;
        }

        public void Reset() {
            // The enumerator cannot be restarted; create a new one instead.
            throw new NotSupportedException();
        }

        [System.Diagnostics.DebuggerHidden]
        public SpriteLoadEnumerator6() {
        }
    }
}
