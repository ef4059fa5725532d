/*
 * Holds hand-written iterator classes that SpriteLoader runs as coroutines to load sprite assets,
 * plus a holder whose ForwardResult methods pass on a loaded asset. ObjectCallbackHolder's methods
 * pass each non-null asset and its key to Callback, then store the asset in LoadedObject whether
 * it is null or not. SpriteLoadIterator3 is a two-step enumerator. Its first MoveNext builds a
 * packed key and a resource path from variantIndex, starts LoadSpriteAsset on CoroutineHost and
 * yields the returned handle, and its second MoveNext ends the iteration. variantIndex and
 * onLoaded must be set before the first MoveNext, because state 0 reads them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
    private sealed partial class AssetLoadEnumerator2 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        private sealed partial class ObjectCallbackHolder
        {
            /// <summary>
            /// Passes on one load result. Callback runs only for a live asset, but LoadedObject is
            /// written on every call, so a null result replaces whatever an earlier call stored.
            /// The check uses UnityEngine.Object's overloaded inequality, so an asset that has been
            /// destroyed counts as null and skips the callback.
            /// </summary>
            internal void ForwardResult01(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    // Callback is invoked with no null check of its own, so it must be assigned
                    // before any non-null asset arrives. The key is passed through unchanged.
                    this.Callback(key, asset);
                }
                // This is written after the callback, so code running inside Callback still sees
                // the previous LoadedObject value.
                this.LoadedObject = asset;
            }

            /// <summary>
            /// This has the same body as ForwardResult01, as does every ForwardResult method here,
            /// so a change to the relay logic has to be repeated in all of them.
            /// </summary>
            internal void ForwardResult02(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult03(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult04(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult05(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult06(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult07(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult08(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult09(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult10(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult11(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult12(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult13(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult14(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult15(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult16(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult17(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult18(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult19(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult20(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult21(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult22(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult23(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult24(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult25(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult26(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult27(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult28(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult29(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult30(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult31(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult32(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult33(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            internal void ForwardResult34(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }

            /// <summary>
            /// Like the other relays, calling this twice with the same key runs Callback twice and
            /// leaves the second asset in LoadedObject.
            /// </summary>
            internal void ForwardResult35(ulong key, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.Callback(key, asset);
                }
                this.LoadedObject = asset;
            }
        }
    }

    /// <summary>
    /// A new instance starts in state 0, because the empty constructor leaves state at its default
    /// value.
    /// </summary>
    private sealed class SpriteLoadIterator3 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// This is recomputed on the first MoveNext from variantIndex, so any value set beforehand
        /// is overwritten.
        /// </summary>
        internal ulong assetKey;

        /// <summary>
        /// This is an input read in state 0, and it selects both the packed key and the numeric
        /// suffix of the path.
        /// </summary>
        internal uint variantIndex;

        /// <summary>
        /// This is built in state 0; for example, variantIndex 7 gives
        /// chara_stand/chara_stand_0007.
        /// </summary>
        internal string assetPath;

        /// <summary>
        /// This is handed unchanged to LoadSpriteAsset, and this class never invokes it itself.
        /// </summary>
        internal System.Action<ulong, ResourceHandle, UnityEngine.Sprite> onLoaded;

        /// <summary>
        /// This holds the return value of StartCoroutine, which both Current getters return.
        /// </summary>
        internal object coroutineHandle;

        /// <summary>
        /// This is set by Dispose. If it is already true during state 0, the state is left at -1,
        /// so the next MoveNext ends the iteration.
        /// </summary>
        internal bool disposed;

        /// <summary>
        /// 0 means not started, 1 means the load has been started and its handle yielded, and -1
        /// means finished or disposed.
        /// </summary>
        internal int state;

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.coroutineHandle;
            }
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public SpriteLoadIterator3()
        {
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            // A finished or disposed iterator cannot be rewound, so create a new instance to load
            // again.
            throw new System.NotSupportedException();
        }

        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.coroutineHandle;
            }
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            this.disposed = true;
            // With state at -1, any later MoveNext falls through the switch, because (uint)-1 is
            // 4294967295 and matches no case, so it returns false.
            this.state = -1;
        }

        public bool MoveNext()
        {
            // The state is read and then set to -1 before branching, so an exception thrown during
            // the state 0 work leaves the iterator finished rather than able to repeat that work.
            uint num = (uint)this.state;
            this.state = -1;
            switch (num)
            {
                case 0u:
                    this.assetKey = 0uL;
                    // This is the key for this variant, built by ResourceHandle.PackHandle from
                    // fixed arguments and variantIndex.
                    this.assetKey = ResourceHandle.PackHandle(8u, 0u, this.variantIndex, 6u, 3u);
                    // The "0000" format pads to at least four digits: 42 becomes 0042, while 12345
                    // stays 12345.
                    this.assetPath = "chara_stand/chara_stand_" + this.variantIndex.ToString("0000");
                    // The load runs as a separate coroutine on CoroutineHost. This iterator only
                    // starts it and exposes its handle through Current, leaving the loading and
                    // the onLoaded call to LoadSpriteAsset.
                    this.coroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteAsset(this.assetPath, this.assetKey, this.onLoaded));
                    if (!this.disposed)
                    {
                        this.state = 1;
                    }
                    // This returns true even when disposed, so the handle is still yielded once
                    // through Current before the iteration ends.
                    return true;

                // On the resume after the yielded handle there is no work left, so the iteration
                // finishes.
                case 1u:
                    this.state = -1;
                    break;
            }
            // This is reached from state 1 and from every state other than 0, including -1.
            return false;
        }
    }

    private sealed partial class SpriteLoadEnumerator3 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
    	/// <summary>
    	/// Both Current views return CoroutineHandle, as in SpriteLoadIterator3.
    	/// </summary>
    	object System.Collections.IEnumerator.Current => CoroutineHandle;
    	/// <summary>
    	/// MoveNext holds no logic of its own and forwards to MoveNext44.
    	/// </summary>
    	public bool MoveNext() => MoveNext44();
        /// <summary>
        /// AssetId, ItemIndex, AssetName, OnLoaded and CoroutineHandle have the same types as
        /// assetKey, variantIndex, assetPath, onLoaded and coroutineHandle in SpriteLoadIterator3.
        /// </summary>
        internal ulong AssetId;

        internal uint ItemIndex;

        internal string AssetName;

        internal System.Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded;

        internal object CoroutineHandle;

        internal bool ContinueInline;

        internal int State;

        /// <summary>
        /// This is an instance of the nested LoadClosure type and is private to this enumerator.
        /// </summary>
        private SpriteLoader.SpriteLoadEnumerator3.LoadClosure Closure;

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.CoroutineHandle;
            }
        }
    }
}
