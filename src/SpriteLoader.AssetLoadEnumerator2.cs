/*
 * Loads a Unity object by numeric id through a hand-written coroutine enumerator, and retries once
 * with a fixed fallback id when the first load reports nothing. AssetLoadEnumerator2.MoveNext
 * builds a packed key and a zero-padded path, starts LoadObjectCoroutine on CoroutineHost, and
 * exposes that coroutine's handle as Current. A holder created on the first step receives that
 * load's result, and MoveNext reads the holder's LoadedObject on the second step. The holders
 * forward non-null results to a callback and always record what arrived, and the sprite holder
 * applies the same pattern to sprites.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader
{

    private sealed partial class SpriteLoadEnumerator2
    {

        private sealed partial class SpriteCallbackHolder
        {

            /* methods */

            public void ReceiveSprite1(ulong requestId, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                // Only a non-null sprite reaches Callback, but LoadedSprite is assigned either
                // way, so a failed load leaves null there for whoever checks it.
                if (sprite != null)
                {
                    Callback(requestId, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// ReceiveSprite2 through ReceiveSprite9 have bodies identical to ReceiveSprite1.
            /// </summary>
            public void ReceiveSprite2(ulong requestId, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(requestId, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            public void ReceiveSprite3(ulong requestId, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(requestId, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            public void ReceiveSprite4(ulong requestId, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(requestId, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            public void ReceiveSprite5(ulong requestId, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(requestId, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            public void ReceiveSprite6(ulong requestId, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(requestId, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            public void ReceiveSprite7(ulong requestId, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(requestId, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            public void ReceiveSprite8(ulong requestId, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(requestId, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            public void ReceiveSprite9(ulong requestId, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(requestId, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }
    }

    private sealed partial class AssetLoadEnumerator2 : IEnumerator, IDisposable, IEnumerator<object>
    {

        /// <summary>
        /// Packed key for the current load, recomputed from AssetId on each step that starts a
        /// load.
        /// </summary>
        public ulong AssetKey;

        /// <summary>
        /// Id to load: set before the first MoveNext, and overwritten with 101 on the fallback
        /// step.
        /// </summary>
        public uint AssetId;

        public string AssetPath;

        /// <summary>
        /// Gets the key and object for each non-null result; it must be set before the first
        /// MoveNext, because step 0 copies it into the holder.
        /// </summary>
        public Action<ulong, UnityEngine.Object> Callback;

        /// <summary>
        /// Handle from CoroutineHost.StartCoroutine for the most recent load, returned as Current.
        /// </summary>
        public object CoroutineHandle;

        public bool Disposed;

        /// <summary>
        /// 0 starts the first load, 1 checks its result and may start the fallback, and 2 or -1
        /// means finished.
        /// </summary>
        public int State;

        private ObjectCallbackHolder holder;

        public AssetLoadEnumerator2()
        {
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return CoroutineHandle;
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return CoroutineHandle;
            }
        }

        public bool MoveNext()
        {
            int state = State;
            // Setting -1 first means that an exception below, or a Dispose during the step, leaves
            // the enumerator finished instead of repeating the step.
            State = -1;
            switch (state)
            {
                case 0:
                    holder = new ObjectCallbackHolder();
                    holder.Owner = this;
                    holder.Callback = Callback;
                    AssetKey = ResourceHandle.PackHandle(8u, 0u, AssetId, 3u, 2u);
                    // For example, AssetId 42 gives "stand/st_00042"; ids above 99999 print all
                    // their digits.
                    AssetPath = "stand/st_" + AssetId.ToString("00000");
                    holder.LoadedObject = null;
                    // holder.ForwardResult34 is passed as the result callback, so this load
                    // reports to the holder rather than straight to Callback.
                    CoroutineHandle = CoroutineHost.StartCoroutine(LoadObjectCoroutine(AssetPath, AssetKey, new Action<ulong, UnityEngine.Object>(holder.ForwardResult34)));
                    // If Dispose ran while the load was being started, State stays -1 and the next
                    // MoveNext returns false.
                    if (!Disposed)
                    {
                        State = 1;
                    }
                    // Returning true hands the new load's handle out through Current before the
                    // next step runs.
                    return true;
                case 1:
                    // Null here means the first load left nothing in the holder; Unity's equality
                    // also counts a destroyed object as null.
                    if (holder.LoadedObject == null)
                    {
                        // The fallback id 101 maps to the path "stand/st_00101".
                        AssetId = 101u;
                        AssetKey = ResourceHandle.PackHandle(8u, 0u, AssetId, 3u, 2u);
                        AssetPath = "stand/st_" + AssetId.ToString("00000");
                        // The fallback passes holder.Callback directly, so its result goes to the
                        // caller without updating LoadedObject, and no further retry follows.
                        CoroutineHandle = CoroutineHost.StartCoroutine(LoadObjectCoroutine(AssetPath, AssetKey, holder.Callback));
                        if (!Disposed)
                        {
                            State = 2;
                        }
                        return true;
                    }
                    // The first load produced an object, so the enumerator ends here.
                    return false;
                default:
                    return false;
            }
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Marks the enumerator finished; a step already running sees Disposed and does not advance
        /// State.
        /// </summary>
        public void Dispose()
        {
            Disposed = true;
            State = -1;
        }

        private sealed partial class ObjectCallbackHolder
        {

            /// <summary>
            /// The caller's callback, copied from the owner on step 0.
            /// </summary>
            public Action<ulong, UnityEngine.Object> Callback;

            /// <summary>
            /// Last result received, null included; MoveNext reads it to decide on the fallback.
            /// </summary>
            public UnityEngine.Object LoadedObject;

            public AssetLoadEnumerator2 Owner;

            /* methods */

            public void OnObjectLoaded1(ulong key, UnityEngine.Object loadedObject)
            {
                // Forwards only non-null objects but always stores the result, so a failed load
                // leaves LoadedObject null for the fallback check.
                if (loadedObject != null)
                {
                    Callback(key, loadedObject);
                }
                LoadedObject = loadedObject;
            }

            /// <summary>
            /// OnObjectLoaded2 through OnObjectLoaded5 repeat OnObjectLoaded1 exactly.
            /// </summary>
            public void OnObjectLoaded2(ulong key, UnityEngine.Object loadedObject)
            {
                if (loadedObject != null)
                {
                    Callback(key, loadedObject);
                }
                LoadedObject = loadedObject;
            }

            public void OnObjectLoaded3(ulong key, UnityEngine.Object loadedObject)
            {
                if (loadedObject != null)
                {
                    Callback(key, loadedObject);
                }
                LoadedObject = loadedObject;
            }

            public void OnObjectLoaded4(ulong key, UnityEngine.Object loadedObject)
            {
                if (loadedObject != null)
                {
                    Callback(key, loadedObject);
                }
                LoadedObject = loadedObject;
            }

            public void OnObjectLoaded5(ulong key, UnityEngine.Object loadedObject)
            {
                if (loadedObject != null)
                {
                    Callback(key, loadedObject);
                }
                LoadedObject = loadedObject;
            }
        }
    }
}
