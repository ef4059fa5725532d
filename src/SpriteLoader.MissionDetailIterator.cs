/*
 * Two one-step enumerators each load a single sprite: the first MoveNext packs a ResourceHandle
 * key, builds an asset path and starts LoadSpriteCoroutine on CoroutineHost with the caller's
 * OnLoaded callback, then exposes that coroutine as Current. The second MoveNext returns false.
 * Input fields must be set before the first MoveNext: Index for emotions, MissionPath for chapter
 * backgrounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class DataLoadRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
    	internal ulong AssetKey;
    	internal uint Index;
    	internal string AssetPath;
    	internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
    	internal object Coroutine;
    	internal bool IsStopped;
    	internal int State;
    	object IEnumerator.Current => Coroutine;
    	object IEnumerator<object>.Current => Coroutine;
    	/// <summary>
    	/// Rerunning needs a new instance because the state cannot be rewound.
    	/// </summary>
    	public void Reset() => throw new NotSupportedException();
    	public void Dispose()
    	{
    		IsStopped = true;
    		State = -1;
    	}
        public bool MoveNext()
        {
            uint state = (uint)State;
            // State is cleared before the work, so an exception leaves the enumerator finished.
            State = -1;
            switch (state)
            {
                case 0u:
                    AssetKey = 0uL;
                    AssetKey = ResourceHandle.PackHandle(37u, 0u, Index, 6u, 3u);
                    // The index gets at least two digits: 7 becomes "emotion/emt_07" and 123
                    // becomes "emotion/emt_123".
                    AssetPath = "emotion/emt_" + Index.ToString("00");
                    Coroutine = CoroutineHost.StartCoroutine(LoadSpriteCoroutine(AssetPath, AssetKey, OnLoaded));
                    // If Dispose has already run, State stays at -1. This call still returns true,
                    // but the next one returns false.
                    if (!IsStopped)
                    {
                        State = 1;
                    }
                    break;
                case 1u:
                    State = -1;
                    return false;
                default:
                    return false;
            }
            return true;
        }
    }

    [CompilerGenerated]
    private sealed partial class MissionDetailIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal ulong AssetKey;

        internal string MissionPath;

        internal uint MissionId;

        internal string AssetPath;

        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

        internal object Coroutine;

        internal bool IsDisposed;

        internal int State;

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        [DebuggerHidden]
        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return Coroutine;
            }
        }

        public bool MoveNext()
        {
            uint state = (uint)State;
            State = -1;
            switch (state)
            {
                case 0u:
                    AssetKey = 0uL;
                    // The id is the text after the last underscore. "stage_12" gives 12, and a
                    // path with no underscore is parsed whole. A non-numeric tail makes uint.Parse
                    // throw.
                    MissionId = uint.Parse(MissionPath.Substring(MissionPath.LastIndexOf("_") + 1));
                    AssetKey = ResourceHandle.PackHandle(36u, 27u, MissionId, 6u, 3u);
                    // The raw MissionPath, not the parsed id, selects the asset file.
                    AssetPath = "chapter_bg/" + MissionPath;
                    Coroutine = CoroutineHost.StartCoroutine(LoadSpriteCoroutine(AssetPath, AssetKey, OnLoaded));
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    break;
                case 1u:
                    State = -1;
                    return false;
                default:
                    return false;
            }
            return true;
        }
    }
}
