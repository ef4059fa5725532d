/*
 * Loads an event announce sprite, falling back to a fixed announce-text sprite when the first load
 * yields nothing. SpriteLoadCoroutine's MoveNext starts a load through SpriteLoader.EKPNKPIMMAB
 * and yields its handle. A SpriteLoadState records the delivered sprite so that the next step can
 * tell whether the first load failed. The relay methods pass non-null sprites on to the caller's
 * callback.
 */
using UnityEngine;

public static partial class SpriteLoader {
    private sealed partial class CardLoadIterator {
        private sealed partial class LoadContext {
            /// <summary>
            /// Passes only non-null sprites to OnLoaded, but always stores the result, null
            /// included, so a later check can see that the load failed.
            /// </summary>
            internal void RelaySpriteFirst(ulong id, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(id, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySpriteSecond(ulong id, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(id, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySpriteThird(ulong id, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(id, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySpriteFourth(ulong id, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(id, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySpriteFifth(ulong id, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(id, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }
    }
    private sealed partial class SpriteLoadCoroutine : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        /// <summary>
        /// The value is set inside MoveNext before each load starts, so any value set beforehand is
        /// overwritten.
        /// </summary>
        internal ulong ResourceKey;
        /// <summary>
        /// The caller supplies only the file-name part; step 0 prefixes the folder once.
        /// </summary>
        internal string AssetPath;
        internal System.Action<ulong, ResourceHandle, Sprite> OnLoaded;
        internal object CoroutineHandle;
        /// <summary>
        /// Set by Dispose so that MoveNext leaves State at -1 and the next call returns false.
        /// </summary>
        internal bool IsDisposed;
        /// <summary>
        /// The step to run next: 0 starts, 1 checks the first result, and -1 or 2 ends.
        /// </summary>
        internal int State;
        private SpriteLoadCoroutine.SpriteLoadState loadState;
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset() {
            throw new System.NotSupportedException();
        }
        object System.Collections.Generic.IEnumerator<object>.Current {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get {
                return CoroutineHandle;
            }
        }
        public bool MoveNext() {
            int state = State;
            // The state is cleared before the work runs, so an exception or a disposed iterator
            // stops instead of repeating a step.
            State = -1;
            switch (state) {
            case 0:
                loadState = new SpriteLoadCoroutine.SpriteLoadState();
                loadState.Owner = this;
                loadState.OnLoaded = OnLoaded;
                ResourceKey = ResourceHandle.PackHandle(6u, 16u, 1u, 6u, 3u);
                AssetPath = "event/announce/" + AssetPath;
                loadState.LoadedSprite = null;
                // The first load reports through DeliverSprite7 rather than OnLoaded directly, so
                // its result is also captured in loadState.LoadedSprite.
                CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(AssetPath, ResourceKey, new System.Action<ulong, ResourceHandle, Sprite>(loadState.DeliverSprite7)));
                if (!IsDisposed) {
                    State = 1;
                }
                return true;
            case 1:
                // A null here means the first load reported no sprite; a non-null sprite ends the
                // iteration because OnLoaded already received it.
                if (loadState.LoadedSprite == null) {
                    AssetPath = "event/announce/EventAnnounce_text";
                    ResourceKey = ResourceHandle.PackHandle(6u, 16u, 2u, 6u, 3u);
                    // The fallback is handed the caller's callback directly, since nothing checks
                    // its result afterwards.
                    CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(AssetPath, ResourceKey, loadState.OnLoaded));
                    if (!IsDisposed) {
                        State = 2;
                    }
                    return true;
                }
                return false;
            default:
                return false;
            }
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose() {
            IsDisposed = true;
            State = -1;
        }
        object System.Collections.IEnumerator.Current {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get {
                return CoroutineHandle;
            }
        }
        private sealed partial class SpriteLoadState {
            internal System.Action<ulong, ResourceHandle, Sprite> OnLoaded;
            internal Sprite LoadedSprite;
            internal SpriteLoadCoroutine Owner;
            /// <summary>
            /// Forwards non-null sprites and always records the result, so MoveNext step 1 can
            /// choose the fallback.
            /// </summary>
            internal void DeliverSprite7(ulong id, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(id, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }
    }
}
