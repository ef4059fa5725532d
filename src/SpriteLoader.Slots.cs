/*
 * Four hand-written one-step iterators shaped like DataLoadRoutine. On the first MoveNext each
 * starts one loader coroutine on CoroutineHost, exposes that coroutine as Current and returns
 * true; every later call returns false. ConfigKeyLoader hands the caller's KeyName to
 * LoadObjectWithHash, and the other three build a sprite path from an id and call
 * LoadSpriteCoroutine. Each packs a ResourceHandle from its own fixed numbers plus the id, and
 * passes the caller's OnLoaded through unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The iterators of LoadObjectSlot21, LoadSpriteSlot32, 39 and 40, in the shape of DataLoadRoutine.</summary>
public static partial class SpriteLoader
{
    /// <summary>An object by the caller's full path, its handle packed from the index.</summary>
    private sealed class ConfigKeyLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Goes third into the packed handle; the other four handle values are fixed for this
        /// loader.
        /// </summary>
        internal uint Index;
        internal string KeyName;
        internal Action<ulong, UnityEngine.Object> OnLoaded;
        /// <summary>
        /// Holds what StartCoroutine returned; both Current getters read it, so it is null until
        /// the first MoveNext.
        /// </summary>
        internal object Coroutine;
        internal bool IsStopped;
        /// <summary>
        /// Only 0 starts work, and a new instance begins there because an int field defaults to 0;
        /// after the first MoveNext it is 1, then -1 for good.
        /// </summary>
        internal int State;
        object IEnumerator.Current => Coroutine;
        object IEnumerator<object>.Current => Coroutine;
        public void Reset() => throw new NotSupportedException();
        public void Dispose() { IsStopped = true; State = -1; }
        public bool MoveNext()
        {
            // State is read and set to -1 before anything else, so a second call, or any call
            // after Dispose, falls through to false.
            int state = State;
            State = -1;
            if (state != 0) return false;
            Coroutine = CoroutineHost.StartCoroutine(LoadObjectWithHash(KeyName, ResourceHandle.PackHandle(21u, 0u, Index, 3u, 2u), OnLoaded));
            // If Dispose ran while the coroutine was starting, State stays -1 and the next
            // MoveNext ends the iteration.
            if (!IsStopped) State = 1;
            return true;
        }
    }

    /// <summary>Battle background by its id (bg/battle_bg_NN).</summary>
    private sealed class KeyedAssetLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal uint EventId;
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
        internal object Coroutine;
        internal bool IsStopped;
        internal int State;
        object IEnumerator.Current => Coroutine;
        object IEnumerator<object>.Current => Coroutine;
        public void Reset() => throw new NotSupportedException();
        public void Dispose() { IsStopped = true; State = -1; }
        public bool MoveNext()
        {
            int state = State;
            State = -1;
            if (state != 0) return false;
            // ToString("00") pads to two digits: EventId 5 gives bg/battle_bg_05, while 123 stays
            // bg/battle_bg_123.
            Coroutine = CoroutineHost.StartCoroutine(LoadSpriteCoroutine("bg/battle_bg_" + EventId.ToString("00"), ResourceHandle.PackHandle(32u, 13u, EventId, 6u, 3u), OnLoaded));
            if (!IsStopped) State = 1;
            return true;
        }
    }

    /// <summary>Key image of a union by its id (union/union_key_NNN).</summary>
    private sealed class AssetLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal uint UserId;
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
        internal object Coroutine;
        internal bool IsStopped;
        internal int State;
        object IEnumerator.Current => Coroutine;
        object IEnumerator<object>.Current => Coroutine;
        public void Reset() => throw new NotSupportedException();
        public void Dispose() { IsStopped = true; State = -1; }
        public bool MoveNext()
        {
            int state = State;
            State = -1;
            if (state != 0) return false;
            // Pads to three digits: UserId 7 gives union/union_key_007, and the same id goes into
            // the handle packed with 39.
            Coroutine = CoroutineHost.StartCoroutine(LoadSpriteCoroutine("union/union_key_" + UserId.ToString("000"), ResourceHandle.PackHandle(39u, 20u, UserId, 6u, 3u), OnLoaded));
            if (!IsStopped) State = 1;
            return true;
        }
    }

    /// <summary>Name text image of a union by its id (union/union_text_NNN).</summary>
    private sealed class TextLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal uint UserId;
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
        internal object Coroutine;
        internal bool IsStopped;
        internal int State;
        object IEnumerator.Current => Coroutine;
        object IEnumerator<object>.Current => Coroutine;
        public void Reset() => throw new NotSupportedException();
        public void Dispose() { IsStopped = true; State = -1; }
        public bool MoveNext()
        {
            int state = State;
            State = -1;
            if (state != 0) return false;
            // Same shape as the key loader but with the union_text_ prefix and 40 in the handle,
            // so one id loads both images under different handles.
            Coroutine = CoroutineHost.StartCoroutine(LoadSpriteCoroutine("union/union_text_" + UserId.ToString("000"), ResourceHandle.PackHandle(40u, 20u, UserId, 6u, 3u), OnLoaded));
            if (!IsStopped) State = 1;
            return true;
        }
    }
}
