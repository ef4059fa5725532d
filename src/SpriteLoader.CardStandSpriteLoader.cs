/*
 * Loads a small card-stand sprite for a card id as a step-by-step coroutine, and tries once more
 * with card id 1 if the first load records no sprite. MoveNext is a state machine driven by State.
 * Step 0 builds a LoadCallbackHolder, builds the key and path, and starts LoadSprite on
 * CoroutineHost. Step 1 checks the sprite the holder recorded and may start the fallback load.
 * Step 2 ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Authentication;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
    private sealed partial class CardStandSpriteLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }

        public bool MoveNext()
        {
            // State is set to -1 before the step runs, so any value outside 0 to 2 falls to the
            // default case and returns false.
            uint num = (uint)this.State;
            this.State = -1;
            switch ((int)num)
            {
            case 0:
                this.CallbackCapture = new LoadCallbackHolder();
                this.CallbackCapture.Owner = this;
                this.CallbackCapture.OnLoaded = this.OnLoaded;
                this.AssetKeyHash = 0uL;
                this.AssetKeyHash = ResourceHandle.PackHandle(26u, 6u, this.CardId, 6u, 3u);
                // The id is padded to seven digits, so card 42 gives
                // "card_stand/ca_stand_mini_0000042".
                this.AssetPath = "card_stand/ca_stand_mini_" + this.CardId.ToString("0000000");
                // This is cleared before loading, so step 1 sees null unless the holder's callback
                // stored a sprite.
                this.CallbackCapture.LoadedSprite = null;
                // The started coroutine is yielded so the caller waits on it, and the holder
                // receives its result.
                this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.AssetKeyHash, new Action<ulong, ResourceHandle, Sprite>(this.CallbackCapture.OnSpriteLoaded29)));
                // If the loader was disposed, State stays -1 and the next MoveNext returns false.
                if (!this.IsDisposed)
                {
                    this.State = 1;
                }
                return true;
            case 1:
                if (this.CallbackCapture.LoadedSprite == null)
                {
                    // Card id 1 is the fallback; key and path are rebuilt from it with the same
                    // fixed arguments.
                    this.CardId = 1u;
                    this.AssetKeyHash = ResourceHandle.PackHandle(26u, 6u, this.CardId, 6u, 3u);
                    this.AssetPath = "card_stand/ca_stand_mini_" + this.CardId.ToString("0000000");
                    // This load passes the caller's callback directly, so the holder neither
                    // filters nor records its result.
                    this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.AssetKeyHash, this.CallbackCapture.OnLoaded));
                    if (!this.IsDisposed)
                    {
                        this.State = 2;
                    }
                    return true;
                }
                break;
            case 2:
                break;
            default:
                return false;
            }
            // This is reached when step 1 found a sprite, or when the fallback load has finished.
            this.State = -1;
            return false;
        }

        [DebuggerHidden]
        void IEnumerator.Reset()
        {
            throw new NotSupportedException();
        }

        void IDisposable.Dispose()
        {
            // Setting State to -1 makes any later MoveNext return false.
            this.IsDisposed = false;
            this.State = -1;
        }

        private sealed class LoadCallbackHolder
        {
            internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
            internal Sprite LoadedSprite;
            internal SpriteLoader.CardStandSpriteLoader Owner;

            /// <summary>
            /// Only non-null sprites are forwarded, but the result is stored even when it is null,
            /// which makes step 1 take the fallback.
            /// </summary>
            internal void OnSpriteLoaded29(ulong assetKey, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
        }
    }

    private sealed partial class SpriteLoadEnumerator6 : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal ulong AssetHash;
        internal uint ItemId;
        internal string AssetPath;
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
        internal object CoroutineHandle;
        internal bool IsDisposed;
        internal int State;
        private LoadContext CallbackCapture;
    }
}
