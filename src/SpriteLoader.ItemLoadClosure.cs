/*
 * Loads item thumbnail sprites through coroutine-style state machines, with closure classes that
 * record each load's result and pass on sprites that are not null. SpriteLoadStateMachine is
 * stepped by MoveNext. Its first step requests the thumbnail for EventId through a
 * SpriteCallbackHolder and yields the handle of that load. Its next step requests a fixed fallback
 * id if no sprite was recorded. Dispose ends a routine by setting State to -1, so the next
 * MoveNext returns false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
    private sealed partial class BatchSpriteLoadRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Yields the handle of the load started by the latest step, which is what the driving
        /// scheduler waits on.
        /// </summary>
        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return CoroutineHandle;
            }
        }

        [DebuggerHidden]
        public BatchSpriteLoadRoutine()
        {
        }

        [DebuggerHidden]
        public void Dispose()
        {
            // MoveNext skips advancing State once this is set, so a routine disposed during a step
            // stays at -1.
            IsDisposed = true;
            State = -1;
        }

        [DebuggerHidden]
        public void Reset()
        {
            // Rewinding is not supported, so a fresh instance is needed to run the load again.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Holds one load's state: the caller's callback, the sprite that came back, and the owning
        /// routine.
        /// </summary>
        private sealed class ItemLoadClosure
        {
            internal Action<ulong, ResourceHandle, Sprite> Callback;

            internal Sprite Sprite;

            internal BatchSpriteLoadRoutine Owner;

            /// <summary>
            /// Passes a sprite that is not null to Callback, so Callback must be set before one
            /// arrives. The sprite is stored even when null, so Sprite being null afterwards marks
            /// a failed load. The other On...SpriteLoaded handlers below follow the same steps.
            /// </summary>
            internal void OnUserIdSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                Sprite = sprite;
            }

            internal void OnPopupSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                Sprite = sprite;
            }

            internal void OnCardSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                Sprite = sprite;
            }

            internal void OnCoopSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                Sprite = sprite;
            }

            internal void OnRewardSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                Sprite = sprite;
            }

            internal void OnCardParamSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                Sprite = sprite;
            }

            internal void OnInfoSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                Sprite = sprite;
            }

            internal void OnTabSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                Sprite = sprite;
            }

            internal void OnFollowSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                Sprite = sprite;
            }

            internal void OnRankSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                Sprite = sprite;
            }
        }
    }

    private sealed partial class SpriteLoadStateMachine : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal ulong AssetKey;

        internal uint EventId;

        internal string AssetName;

        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

        internal object CoroutineHandle;

        internal bool IsDisposed;

        internal int State;

        private SpriteCallbackHolder callbackHolder;

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return CoroutineHandle;
            }
        }

        public bool MoveNext()
        {
            // State is read and then set to -1 before any work, so an exception partway through
            // leaves the routine finished rather than repeating a step.
            uint num = (uint)State;
            State = -1;
            switch (num)
            {
                case 0u:
                    // The holder is created here and kept across steps, so step 1 can inspect the
                    // sprite recorded by the first load.
                    callbackHolder = new SpriteCallbackHolder();
                    callbackHolder.owner = this;
                    callbackHolder.OnLoaded = OnLoaded;
                    AssetKey = 0uL;
                    AssetKey = ResourceHandle.PackHandle(31u, 12u, EventId, 6u, 3u);
                    // The format "000000" zero-pads the id to six digits, for example EventId 42
                    // gives "item/mini/item_thum_mini_000042".
                    AssetName = "item/mini/item_thum_mini_" + EventId.ToString("000000");
                    // Cleared before the load so that step 1 sees null unless the load's callback
                    // records a sprite.
                    callbackHolder.LoadedSprite = null;
                    CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetName, AssetKey, callbackHolder.HandleSpriteLoaded15));
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1u:
                    // Null means the first load produced no sprite. The routine then tries once
                    // more with id 999999, giving the name "item/mini/item_thum_mini_999999".
                    if (callbackHolder.LoadedSprite == null)
                    {
                        EventId = 999999u;
                        AssetKey = ResourceHandle.PackHandle(31u, 12u, EventId, 6u, 3u);
                        AssetName = "item/mini/item_thum_mini_" + EventId.ToString("000000");
                        // The fallback passes OnLoaded directly rather than through the holder, so
                        // its result is not recorded and step 2 ends without checking it.
                        CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetName, AssetKey, callbackHolder.OnLoaded));
                        if (!IsDisposed)
                        {
                            State = 2;
                        }
                        return true;
                    }
                    // A sprite was loaded on the first try, so the routine ends without the
                    // fallback.
                    break;
                case 2u:
                    break;
                // Covers -1 and any other value, including a routine already finished or disposed.
                default:
                    return false;
            }
            State = -1;
            return false;
        }
    }
}
