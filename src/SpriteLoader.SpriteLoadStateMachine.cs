public static partial class SpriteLoader {
    private sealed partial class SpriteLoadStateMachine : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        /// <summary>
        /// Holds the caller's callback and the last sprite reported to it. Each HandleSpriteLoadedN
        /// method has the same body: it forwards a non-null sprite to OnLoaded, then records the
        /// sprite in LoadedSprite. A null result therefore skips the callback but still overwrites
        /// any earlier LoadedSprite with null.
        /// </summary>
        private sealed class SpriteCallbackHolder {
            internal System.Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded;
            internal UnityEngine.Sprite LoadedSprite;
            internal SpriteLoader.SpriteLoadStateMachine owner;
            /// <summary>
            /// The callback runs before LoadedSprite is assigned, so code inside OnLoaded still
            /// sees the previous sprite in LoadedSprite, not the one being delivered.
            /// </summary>
            internal void HandleSpriteLoaded1(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                // OnLoaded is called without a null check, so it must be set before any non-null
                // sprite arrives.
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded2(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded3(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded4(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded5(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded6(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded7(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded8(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded9(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded10(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded11(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded12(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded13(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded14(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded15(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded16(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded17(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded18(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void HandleSpriteLoaded19(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }
        /// <summary>
        /// Restarting is not possible; loading again needs a new instance.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset() {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// The value handed to the caller at each yield is the handle of the coroutine started by
        /// the current step.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get {
                return CoroutineHandle;
            }
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose() {
            // With State at -1, a later MoveNext matches no case and returns false, so a disposed
            // machine ends at its next step.
            IsDisposed = true;
            State = -1;
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public SpriteLoadStateMachine() {
        }
    }
    private sealed partial class BatchSpriteLoader : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
    	/// <summary>
    	/// Both Current views return the same handle. It stays at its default value until step 0 of
    	/// MoveNext assigns it.
    	/// </summary>
    	object System.Collections.IEnumerator.Current => CoroutineHandle;
    	object System.Collections.Generic.IEnumerator<object>.Current => CoroutineHandle;
    	public void Reset() => throw new System.NotSupportedException();
    	/// <summary>
    	/// Dispose uses the same shutdown as the state machine above: the flag stops MoveNext from
    	/// advancing to step 1, and State -1 ends the sequence.
    	/// </summary>
    	public void Dispose()
    	{
    		IsDisposed = true;
    		State = -1;
    	}
        internal ulong LoadKey;
        /// <summary>
        /// Index is supplied by the caller before the first MoveNext; it feeds both the packed key
        /// and the asset name.
        /// </summary>
        internal int Index;
        internal string AssetName;
        internal System.Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded;
        internal object CoroutineHandle;
        internal bool IsDisposed;
        /// <summary>
        /// State is 0 before the first step and 1 while waiting on the started coroutine. It is -1
        /// once finished or disposed.
        /// </summary>
        internal int State;
        public bool MoveNext() {
            // Casting to uint turns -1 into a large value that matches no case, so a finished or
            // disposed enumerator falls through to return false.
            uint step = (uint)State;
            // State is cleared before the step runs, so if the step throws, the enumerator is left
            // finished rather than at a step it could repeat.
            State = -1;
            switch (step) {
            case 0:
                LoadKey = 0ul;
                // Index is the third of the five packed values; the other four are fixed, so the
                // key varies only with Index.
                LoadKey = ResourceHandle.PackHandle(43u, 11u, (uint)Index, 6u, 3u);
                // The "000" format pads to at least three digits. For example, Index 7 gives
                // "present/present_thum_007", while Index 1234 gives "present/present_thum_1234"
                // with no truncation.
                AssetName = "present/present_thum_" + Index.ToString("000");
                // The started coroutine receives the same key and callback that this loader was
                // given, and its handle becomes Current.
                CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteAsset(AssetName, LoadKey, OnLoaded));
                // If Dispose ran during the step, State stays at -1, and the next MoveNext ends
                // without reaching step 1.
                if (!IsDisposed) {
                    State = 1;
                }
                // Returning true makes the caller receive CoroutineHandle as the yielded value
                // before calling MoveNext again.
                return true;
            // The second call does no further work and ends the sequence; the sprite itself is
            // delivered through OnLoaded by the started coroutine.
            case 1:
                State = -1;
                break;
            }
            return false;
        }
    }
}
