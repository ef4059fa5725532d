using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class SpriteLoader {
    /// <summary>
    /// Coroutine-style enumerator: the first MoveNext starts EKPNKPIMMAB on CoroutineHost and
    /// yields that coroutine, and the next call finishes with false.
    /// </summary>
    private sealed class AssetLoadRoutine : IEnumerator, IDisposable, IEnumerator<object> {
        internal ulong AssetKey;
        internal uint PageIndex;
        internal string AssetPath;
        internal Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded;
        internal object CurrentCoroutine;
        internal bool IsDisposed;
        internal int State;

        public bool MoveNext() {
            // State is cleared to -1 before the switch, so any step that does not set it again
            // ends the enumeration.
            uint state = (uint) State;
            State = -1;
            switch (state) {
            case 0u:
                AssetKey = 0uL;
                AssetKey = ResourceHandle.PackHandle(13u, 0u, PageIndex, 6u, 3u);
                // The "0000" format pads to at least four digits; for example, PageIndex 7 gives
                // "chara_stand/chara_al_0007".
                AssetPath = "chara_stand/chara_al_" + PageIndex.ToString("0000");
                CurrentCoroutine = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetKey, OnLoaded));
                // If Dispose already ran, State stays -1, so the following MoveNext returns false.
                if (!IsDisposed) {
                    State = 1;
                }
                
                // Returns true once so the host waits on CurrentCoroutine before resuming this
                // routine.
                return true;
            case 1u:
                State = -1;
                break;
            }
            
            return false;
        }
        
        /// <summary>
        /// Both Current getters return the coroutine started in state 0, or null before the first
        /// step.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current {
            [DebuggerHidden]
            
            get {
                return CurrentCoroutine;
            }
        }
        
        object IEnumerator.Current {
            [DebuggerHidden]
            
            get {
                return CurrentCoroutine;
            }
        }
        
        [DebuggerHidden]
        
        public void Reset() {
            throw new NotSupportedException();
        }
        
        [DebuggerHidden]
        
        public void Dispose() {
            // After Dispose, MoveNext falls to the default path and returns false.
            IsDisposed = true;
            State = -1;
        }
    }
    
    private sealed partial class CaiIconLoadIterator : IEnumerator, IDisposable, IEnumerator<object> {
    	object IEnumerator.Current => CurrentValue;
        internal ulong AssetKey;
        internal uint EntryId;
        internal string AssetPath;
        internal Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded;
        internal object CurrentValue;
        internal bool IsDisposed;
        internal int State;
        private CallbackContext callbackContext;
        
        [DebuggerHidden]
        
        public void Dispose() {
            // Same shutdown as AssetLoadRoutine: setting State to -1 stops any further step.
            IsDisposed = true;
            State = -1;
        }
        
        [DebuggerHidden]
        
        public void Reset() {
            throw new NotSupportedException();
        }
    }
}
