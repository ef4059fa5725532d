/*
 * Holds the request inputs and running state of several sprite iterators, plus the callback
 * holders through which a load reports back. A typical iterator keeps its id and path inputs, the
 * caller's (id, handle, sprite) callback, a current-value object, a bool flag, an int step and a
 * private holder. The holders follow the relay pattern: they forward non-null sprites and keep the
 * last arrival. Several extra names only forward to a shared handler.
 */
using System;
using UnityEngine;

/// <summary>
/// State of the sprite iterators whose field block was not written beside their steps: the
/// request (id/path and caller's callback), the packed key, the running coroutine, the step and
/// the stop flag, and the relay closure.
/// </summary>
public static partial class SpriteLoader
{
    private sealed partial class SpriteLoadEnumerator5
    {
        internal uint Variant;
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
        internal ulong AssetHash;
        internal string AssetPath;
        internal object Current;
        internal bool StopRequested;
        internal int State;
        private LoadCallbackHolder loadContext;

        private sealed partial class LoadCallbackHolder
        {
            /// <summary>
            /// Forwards unchanged to OnSpriteLoaded01, so a load reported under either name is
            /// handled the same way.
            /// </summary>
            internal void RelayLoadedSpriteSecond(ulong key, ResourceHandle handle, Sprite sprite) => OnSpriteLoaded01(key, handle, sprite);
        }
    }

    private sealed partial class AssetLoadEnumerator3
    {
        internal uint LoadedIndex;
        internal Action<ulong, ResourceHandle, Sprite> onLoaded;
        internal ulong ResourceId;
        internal string ResourcePath;
        internal object current;
        internal bool IsStopRequested;
        internal int state;
        /// <summary>
        /// The AssetCallbackHolder below has two entry points that share one relay body.
        /// </summary>
        private AssetCallbackHolder CallbackBridge;

        private sealed class AssetCallbackHolder
        {
            internal AssetLoadEnumerator3 owner;
            internal Action<ulong, ResourceHandle, Sprite> Callback;
            internal Sprite LoadedSprite;
            /// <summary>
            /// A null sprite is not forwarded but still replaces LoadedSprite, so a failed load
            /// after a good one leaves null there.
            /// </summary>
            internal void CacheAndRelaySprite08(ulong id, ResourceHandle handle, Sprite sprite) { if (sprite != null) Callback(id, handle, sprite); LoadedSprite = sprite; }
            /// <summary>
            /// This is a second name for the same relay, with identical forwarding and recording.
            /// </summary>
            internal void RelaySprite17(ulong id, ResourceHandle handle, Sprite sprite) => CacheAndRelaySprite08(id, handle, sprite);
        }
    }

    private sealed partial class ParsedSpriteEnumerator
    {
        internal string RawPath;
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
        internal uint ParsedId;
        internal ulong AssetId;
        internal string RequestPath;
        internal object CoroutineHandle;
        internal bool IsCancelled;
        internal int State;
        private SpriteCallbackHolder callbackHolder;
    }

    private sealed partial class SpriteLoadIterator2
    {
        internal string AssetPath;
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
        internal uint ParsedId;
        internal ulong AssetHash;
        internal object CurrentValue;
        internal bool IsActive;
        internal int State;
        private BundleLoadHolder CallbackState;

        private sealed class BundleLoadHolder
        {
            internal SpriteLoadIterator2 Owner;
            internal Action<ulong, ResourceHandle, Sprite> Callback;
            internal Sprite LoadedSprite;
            /// <summary>
            /// As in the other relays, the callback sees only non-null sprites, while LoadedSprite
            /// records every arrival, null included.
            /// </summary>
            internal void HandleSpriteLoaded18(ulong id, ResourceHandle handle, Sprite sprite) { if (sprite != null) Callback(id, handle, sprite); LoadedSprite = sprite; }
        }
    }

    private sealed partial class CardStandSpriteLoader
    {
        internal uint CardId;
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
        internal ulong AssetKeyHash;
        internal string AssetPath;
        internal object Current;
        internal bool IsDisposed;
        internal int State;
        private LoadCallbackHolder CallbackCapture;
    }

    private sealed partial class BattleButtonLoadIterator
    {
        /// <summary>
        /// This iterator has no holder field; it keeps only its inputs, its current value, its flag
        /// and its step.
        /// </summary>
        internal uint AssetIndex;
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
        internal ulong AssetId;
        internal string AssetPath;
        internal object Current;
        internal bool IsDisposed;
        internal int State;
    }

    private sealed partial class SpriteLoadEnumerator6
    {
        private sealed partial class LoadContext
        {
            internal SpriteLoadEnumerator6 owner;
            internal Action<ulong, ResourceHandle, Sprite> LoadedCallback;
            internal Sprite LoadedSprite;
        }
    }

    private sealed partial class CardLoadIterator
    {
        private sealed partial class LoadContext
        {
            internal CardLoadIterator Owner;
            internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
            internal Sprite LoadedSprite;
            /// <summary>
            /// Both handlers pass their arguments unchanged to RelaySpriteFirst, so personal and
            /// max-AP loads report the same way.
            /// </summary>
            internal void OnPersonalLoaded(ulong id, ResourceHandle handle, Sprite sprite) => RelaySpriteFirst(id, handle, sprite);
            internal void OnUserMaxApLoaded(ulong id, ResourceHandle handle, Sprite sprite) => RelaySpriteFirst(id, handle, sprite);
        }
    }

    private sealed partial class FileLoadIterator
    {
        private sealed partial class AssetDeliveryHandler
        {
            internal Action<ulong, UnityEngine.Object> Callback;
            internal ulong RequestId;
            internal string AssetPath;
        }
    }

    private sealed partial class SpriteLoadIterator4
    {
        private sealed partial class SpriteLoadClosure
        {
            /// <summary>
            /// These extra names pass id, handle and sprite straight to HandleSpriteLoaded01.
            /// </summary>
            internal void OnSpriteForwardedE(ulong id, ResourceHandle handle, Sprite sprite) => HandleSpriteLoaded01(id, handle, sprite);
            internal void OnSpriteForwardedF(ulong id, ResourceHandle handle, Sprite sprite) => HandleSpriteLoaded01(id, handle, sprite);
        }
    }

    private sealed partial class SpriteLoadEnumerator
    {
        private sealed partial class SpriteCallbackContext
        {
            /// <summary>
            /// These entry points take only the handle and pass it unchanged to
            /// ForwardPrimarySprite1Variant1.
            /// </summary>
            internal void OnSpriteLoaded02(ResourceHandle handle) => ForwardPrimarySprite1Variant1(handle);
            internal void OnSpriteLoaded06(ResourceHandle handle) => ForwardPrimarySprite1Variant1(handle);
        }
    }

    private sealed partial class PreloadEnumerator
    {
        private sealed partial class PreloadClosure
        {
            /// <summary>
            /// Passes the resource id, handle and sprite to OnSpriteReady unchanged.
            /// </summary>
            internal void RelayFourthSprite(ulong resourceId, ResourceHandle handle, Sprite sprite) => OnSpriteReady(resourceId, handle, sprite);
        }
    }
}
