/*
 * Callback holders let each sprite loader's iterator hand a loaded sprite to its caller and keep
 * it for its own next step. Every sprite relay shares one body: it forwards only a non-null
 * sprite, then stores whatever arrived, null included. The many differently named entry points
 * only pass their arguments into that body. A text relay adds the stored request id, and an asset
 * relay hands on the first object of the loaded handle.
 */
using System;
using UnityEngine;

/// <summary>
/// Closures of the sprite iterators whose relay holder was not written beside them. Each sprite
/// relay forwards a non-null sprite to the caller and always records what arrived, so the
/// iterator's next step can tell a failed load (null) and try its fallback.
/// </summary>
public static partial class SpriteLoader
{
    private sealed partial class CaiIconLoadIterator
    {
        private sealed class CallbackContext
        {
            internal CaiIconLoadIterator Owner;
            internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
            internal Sprite LoadedSprite;
            /// <summary>
            /// Forwarding comes before the store, and the store always happens. A load of sprite S
            /// calls OnLoaded and keeps S, while a later null skips OnLoaded and sets LoadedSprite
            /// back to null.
            /// </summary>
            internal void RelayLockSprite(ulong id, ResourceHandle handle, Sprite sprite) { if (sprite != null) OnLoaded(id, handle, sprite); LoadedSprite = sprite; }
        }
    }

    private sealed partial class SpriteLoadIterator
    {
        private sealed class SpriteCallbackHolder
        {
            internal SpriteLoadIterator Owner;
            internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
            internal Sprite LoadedSprite;
            /// <summary>
            /// This is the same relay as in the other holders; LoadedSprite reflects only the
            /// latest arrival.
            /// </summary>
            internal void HandleOpenMenuSprite(ulong id, ResourceHandle handle, Sprite sprite) { if (sprite != null) OnLoaded(id, handle, sprite); LoadedSprite = sprite; }
        }
    }

    private sealed partial class ResourceLoadStateMachine
    {
        /// <summary>
        /// One holder serves the achieve, area, background, boot and raid loads, all through
        /// HandleSpriteLoaded.
        /// </summary>
        private sealed class LoadCallbackCapture
        {
            internal ResourceLoadStateMachine owner;
            internal Action<ulong, ResourceHandle, Sprite> onLoaded;
            internal Sprite loadedSprite;
            /// <summary>
            /// Each load-specific handler below passes its arguments unchanged to this one, so all
            /// of them forward and record identically.
            /// </summary>
            internal void HandleSpriteLoaded(ulong id, ResourceHandle handle, Sprite sprite) { if (sprite != null) onLoaded(id, handle, sprite); loadedSprite = sprite; }
            internal void HandleAchieveSprite(ulong id, ResourceHandle handle, Sprite sprite) => HandleSpriteLoaded(id, handle, sprite);
            internal void HandleAreaSprite(ulong id, ResourceHandle handle, Sprite sprite) => HandleSpriteLoaded(id, handle, sprite);
            internal void HandleBackgroundSprite(ulong id, ResourceHandle handle, Sprite sprite) => HandleSpriteLoaded(id, handle, sprite);
            internal void HandleBootSprite(ulong id, ResourceHandle handle, Sprite sprite) => HandleSpriteLoaded(id, handle, sprite);
            internal void HandleRaidSprite(ulong id, ResourceHandle handle, Sprite sprite) => HandleSpriteLoaded(id, handle, sprite);
        }
    }

    private sealed partial class SpriteLoadEnumerator7
    {
        private sealed class LoadContext
        {
            internal SpriteLoadEnumerator7 Owner;
            internal Action<ulong, ResourceHandle, Sprite> Callback;
            internal Sprite LoadedSprite;
            /// <summary>
            /// This is the shared body for every entry point below: the callback sees only non-null
            /// sprites, while LoadedSprite may be null.
            /// </summary>
            internal void RelaySprite2(ulong id, ResourceHandle handle, Sprite sprite) { if (sprite != null) Callback(id, handle, sprite); LoadedSprite = sprite; }
            internal void RelaySprite4(ulong id, ResourceHandle handle, Sprite sprite) => RelaySprite2(id, handle, sprite);
            internal void OnSpriteLoaded02(ulong id, ResourceHandle handle, Sprite sprite) => RelaySprite2(id, handle, sprite);
            internal void OnSpriteLoaded09(ulong id, ResourceHandle handle, Sprite sprite) => RelaySprite2(id, handle, sprite);
            internal void OnSpriteLoaded11(ulong id, ResourceHandle handle, Sprite sprite) => RelaySprite2(id, handle, sprite);
            internal void OnSpriteLoaded28(ulong id, ResourceHandle handle, Sprite sprite) => RelaySprite2(id, handle, sprite);
            internal void OnSpriteLoaded30(ulong id, ResourceHandle handle, Sprite sprite) => RelaySprite2(id, handle, sprite);
            internal void OnSpriteLoaded32(ulong id, ResourceHandle handle, Sprite sprite) => RelaySprite2(id, handle, sprite);
        }
    }

    private sealed partial class SkillIconLoader
    {
        /// <summary>
        /// Unlike the other holders, this one keeps no owner; it carries only the caller's callback
        /// and the last sprite.
        /// </summary>
        private sealed class LoadCallbackHolder
        {
            internal Action<ulong, ResourceHandle, Sprite> Callback;
            internal Sprite LastSprite;
            /// <summary>
            /// Twelve more names forward here. For example, RelaySprite13 receiving a null sprite
            /// leaves Callback uncalled and sets LastSprite to null.
            /// </summary>
            internal void RelaySprite01(ulong id, ResourceHandle handle, Sprite sprite) { if (sprite != null) Callback(id, handle, sprite); LastSprite = sprite; }
            internal void RelaySprite04(ulong i, ResourceHandle h, Sprite s) => RelaySprite01(i, h, s);
            internal void RelaySprite05(ulong i, ResourceHandle h, Sprite s) => RelaySprite01(i, h, s);
            internal void RelaySprite06(ulong i, ResourceHandle h, Sprite s) => RelaySprite01(i, h, s);
            internal void RelaySprite07(ulong i, ResourceHandle h, Sprite s) => RelaySprite01(i, h, s);
            internal void RelaySprite08(ulong i, ResourceHandle h, Sprite s) => RelaySprite01(i, h, s);
            internal void RelaySprite10(ulong i, ResourceHandle h, Sprite s) => RelaySprite01(i, h, s);
            internal void RelaySprite11(ulong i, ResourceHandle h, Sprite s) => RelaySprite01(i, h, s);
            internal void RelaySprite13(ulong i, ResourceHandle h, Sprite s) => RelaySprite01(i, h, s);
            internal void RelaySprite15(ulong i, ResourceHandle h, Sprite s) => RelaySprite01(i, h, s);
            internal void RelaySprite16(ulong i, ResourceHandle h, Sprite s) => RelaySprite01(i, h, s);
            internal void RelaySprite17(ulong i, ResourceHandle h, Sprite s) => RelaySprite01(i, h, s);
            internal void RelaySprite18(ulong i, ResourceHandle h, Sprite s) => RelaySprite01(i, h, s);
        }
    }

    private sealed partial class ResourceLoadIterator
    {
        /// <summary>Passes the request id first, so the receiver can tell which text finished.</summary>
        private sealed class FetchContext
        {
            internal ResourceLoadIterator Owner;
            internal Action<ulong, ResourceHandle, string> OnResult;
            /// <summary>
            /// Fixed when the holder is set up, since the text callbacks receive no id of their
            /// own.
            /// </summary>
            internal ulong ResourceId;
            /// <summary>
            /// The handle and the text pass through unchanged; only the stored id is added in
            /// front.
            /// </summary>
            internal void ForwardResult02(ResourceHandle handle, string text) { OnResult(ResourceId, handle, text); }
            internal void ForwardResult07(ResourceHandle h, string t) => ForwardResult02(h, t);
            internal void ForwardResult17(ResourceHandle h, string t) => ForwardResult02(h, t);
            internal void ForwardResult18(ResourceHandle h, string t) => ForwardResult02(h, t);
            internal void ForwardResult25(ResourceHandle h, string t) => ForwardResult02(h, t);
            internal void ForwardResult27(ResourceHandle h, string t) => ForwardResult02(h, t);
        }
    }

    private sealed partial class LoadCoroutineState
    {
        /// <summary>Hands the first object of the loaded handle on under the request id.</summary>
        private sealed class LoadCallbackContext
        {
            internal Action<ulong, UnityEngine.Object> onLoaded;
            internal ulong requestId;
            /// <summary>
            /// A null onLoaded skips the call. If object 0 is not a UnityEngine.Object, the as-cast
            /// hands on null.
            /// </summary>
            internal void InvokeFirstAssetA(ResourceHandle handle) { if (onLoaded != null) onLoaded(requestId, handle.GetObject(0) as UnityEngine.Object); }
            internal void InvokeFirstAssetB(ResourceHandle h) => InvokeFirstAssetA(h);
            internal void InvokeFirstAssetC(ResourceHandle h) => InvokeFirstAssetA(h);
            /// <summary>
            /// The Second names reach the same body, so they also pass object 0.
            /// </summary>
            internal void InvokeSecondAssetA(ResourceHandle h) => InvokeFirstAssetA(h);
            internal void InvokeSecondAssetB(ResourceHandle h) => InvokeFirstAssetA(h);
            internal void InvokeSecondAssetC(ResourceHandle h) => InvokeFirstAssetA(h);
            internal void InvokeSecondAssetD(ResourceHandle h) => InvokeFirstAssetA(h);
        }
    }
}
