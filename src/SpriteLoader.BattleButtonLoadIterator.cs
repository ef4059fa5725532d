/*
 * BattleButtonLoadIterator and SpriteBatchLoader are one-shot iterators that each start a single
 * sprite load. On the first MoveNext they pack a resource id from AssetIndex, build an asset path
 * from it, start a load coroutine on SpriteLoader.CoroutineHost that reports to OnLoaded, and
 * yield that coroutine. AssetIndex and OnLoaded must be set before the first MoveNext. State runs
 * a two-step machine: 0 starts the load, 1 ends iteration, and -1 means finished or disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class BattleButtonLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        [DebuggerHidden]
        public void Reset()
        {
            // Iteration cannot restart, so loading again needs a new instance.
            throw new NotSupportedException();
        }

        [DebuggerHidden]
        public void Dispose()
        {
            this.IsDisposed = true;
            // With State at -1, any later MoveNext matches no case and returns false.
            this.State = -1;
        }

        public bool MoveNext()
        {
            // Casting -1 to uint gives a value no case matches, so a finished iterator returns
            // false. State is cleared first so that an exception thrown mid-step leaves the
            // iterator finished.
            uint state = (uint)this.State;
            this.State = -1;
            switch (state)
            {
            case 0u:
                this.AssetId = 0uL;
                this.AssetId = ResourceHandle.PackHandle(11u, 1u, this.AssetIndex, 6u, 3u);
                // For example, AssetIndex 7 gives the path "en_thum/en_btl_thum_7".
                this.AssetPath = "en_thum/en_btl_thum_" + this.AssetIndex.ToString();
                // Yielding the started Coroutine makes a Unity coroutine that runs this iterator
                // wait for the load before calling MoveNext again.
                this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetId, this.OnLoaded));
                // A Dispose made during this step keeps State at -1, but this step still yields
                // once.
                if (!this.IsDisposed)
                {
                    this.State = 1;
                }
                return true;
            case 1u:
                // Second step: the load coroutine has completed, so iteration ends.
                this.State = -1;
                break;
            }
            return false;
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }

        [DebuggerHidden]
        public BattleButtonLoadIterator()
        {
        }
    }

    private sealed class SpriteBatchLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal ulong AssetId;

        internal uint AssetIndex;

        internal string AssetPath;

        /// <summary>
        /// Receives the packed id, the handle and the loaded sprite.
        /// </summary>
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

        internal object Current;

        internal bool IsDisposed;

        internal int State;

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }

        public bool MoveNext()
        {
            uint state = (uint)this.State;
            this.State = -1;
            switch (state)
            {
            case 0u:
                this.AssetId = 0uL;
                this.AssetId = ResourceHandle.PackHandle(15u, 1u, this.AssetIndex, 6u, 3u);
                // For example, AssetIndex 12 gives the path "en_stand/enemy_12".
                this.AssetPath = "en_stand/enemy_" + this.AssetIndex.ToString();
                this.Current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetId, this.OnLoaded));
                if (!this.IsDisposed)
                {
                    this.State = 1;
                }
                return true;
            case 1u:
                this.State = -1;
                break;
            }
            return false;
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        [DebuggerHidden]
        public void Dispose()
        {
            this.IsDisposed = true;
            this.State = -1;
        }

        [DebuggerHidden]
        public SpriteBatchLoader()
        {
        }
    }

    private sealed partial class PopupTextLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Same layout as SpriteBatchLoader: AssetIndex and OnLoaded are inputs, and the other
        /// fields hold per-run state.
        /// </summary>
        internal ulong AssetId;

        internal uint AssetIndex;

        internal string AssetPath;

        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

        internal object Current;

        internal bool IsDisposed;

        internal int State;
    }
}
