/*
 * Loads sprites for the download menu as a hand-written coroutine, where the State field picks
 * where MoveNext resumes. For the Chara category it keeps up to ten randomly drawn tips, sorts
 * them by EntryId, and starts one sprite load per tip. After every second load it waits until the
 * shared LoadCounter reaches zero, unloads unused assets and waits 0.2 seconds. For the Hint
 * category it yields one load of the hint sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class DownloadMenu : MonoBehaviour
{
    private sealed partial class DownloadProgressRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal DownloadMenu Owner;
        /// <summary>
        /// Resume point: 0 starts the routine, 1 and 2 follow a batch wait, 3 ends after the hint
        /// load, and -1 ends it.
        /// </summary>
        internal int State;
        internal object Current;
        internal bool Disposed;
        private LoadCounter LoadState;
        private List<CharacterTip> Items;
        private int PickIndex;
        private int ItemIndex;
        private SpriteCapture Callback;
        private static Comparison<CharacterTip> SortComparison;

        /// <summary>Tips in ascending id order.</summary>
        private static int CompareBySortKeyAsc(CharacterTip a, CharacterTip b)
        {
            return a.EntryId.CompareTo(b.EntryId);
        }

        /// <summary>The hint image arrived: it is cached under HintSpriteKey and its handle kept for release.</summary>
        private void SetThumbnailByState(ulong requestId, ResourceHandle resource, Sprite sprite)
        {
            Owner.spriteCache[HintSpriteKey] = sprite;
            Owner.downloadHandles[HintSpriteKey] = requestId;
        }

        /// <summary>
        /// One instance is shared by every SpriteCapture of a run, so Pending counts the loads that
        /// have started but not yet called back.
        /// </summary>
        private sealed class LoadCounter
        {
            internal int Pending;

            internal DownloadProgressRoutine Owner;

            public LoadCounter()
            {
            }
        }

        private sealed partial class SpriteCapture
        {
            internal uint SpriteId;

            internal DownloadProgressRoutine Routine;

            internal LoadCounter Counter;

            /// <summary>
            /// WaitWhile polls this. It reads the shared counter, so it stays true until every load
            /// in the batch has finished, not just this capture's.
            /// </summary>
            internal bool HasPendingLoads08()
            {
                return Counter.Pending > 0;
            }

            internal void OnSpriteLoaded09(ulong requestId, ResourceHandle resource, Sprite sprite)
            {
                Routine.Owner.spriteCache[SpriteId] = sprite;
                Routine.Owner.downloadHandles[SpriteId] = requestId;
                Counter.Pending--;
            }
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return Current;
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        void IEnumerator.Reset()
        {
            throw new NotSupportedException();
        }

        public bool MoveNext()
        {
            int state = State;
            // State is cleared before the dispatch, so an exception or an unmatched state leaves
            // the routine finished. Each yield sets the next state again.
            State = -1;
            switch (state)
            {
                case 0:
                    if (Owner.category == DownloadCategory.Chara)
                    {
                        LoadState = new LoadCounter();
                        LoadState.Owner = this;
                        LoadState.Pending = 0;
                        Items = new List<CharacterTip>();
                        PickIndex = 0;
                        // Up to ten tips; picked tips are removed, so none repeats.
                        for (int k = 0; k < 10 && Owner.tipsItems.Count > 0; k++)
                        {
                            // The int overload excludes the upper bound, so with 4 tips left the
                            // index is 0 to 3.
                            PickIndex = UnityEngine.Random.Range(0, Owner.tipsItems.Count);
                            Items.Add(Owner.tipsItems[PickIndex]);
                            Owner.tipsItems.RemoveAt(PickIndex);
                        }
                        // The tips that were not picked are dropped, and the owner keeps only the
                        // picked ones.
                        Owner.tipsItems = Items;
                        List<CharacterTip> tips = Owner.tipsItems;
                        if (SortComparison == null)
                        {
                            SortComparison = CompareBySortKeyAsc;
                        }
                        // The sort undoes the random order: picked ids 7, 2, 5 load as 2, 5, 7.
                        tips.Sort(SortComparison);
                        ItemIndex = 0;
                        break;
                    }
                    if (Owner.category == DownloadCategory.Hint)
                    {
                        Current = Owner.StartCoroutine(SpriteLoader.LoadSprite(HintSpriteKey, SetThumbnailByState));
                        if (!Disposed)
                        {
                            // State 3 falls to the default case, so the next MoveNext returns
                            // false.
                            State = 3;
                        }
                        return true;
                    }
                    return false;
                case 1:
                    Resources.UnloadUnusedAssets();
                    Current = new WaitForSeconds(0.2f);
                    if (!Disposed)
                    {
                        State = 2;
                    }
                    return true;
                case 2:
                    // The load for this index started before the wait, so the loop resumes at the
                    // next tip.
                    ItemIndex++;
                    break;
                default:
                    return false;
            }

            for (; ItemIndex < Owner.tipsItems.Count; ItemIndex++)
            {
                Callback = new SpriteCapture();
                Callback.Routine = this;
                Callback.Counter = LoadState;
                Callback.SpriteId = Owner.tipsItems[ItemIndex].CharaId;
                // The counter is raised before the load starts, so a callback made during
                // StartCoroutine still finds this load counted.
                LoadState.Pending++;
                Owner.StartCoroutine(SpriteLoader.LoadSprite(Callback.SpriteId, Callback.OnSpriteLoaded09));
                // With five tips, loads 0 and 1 go out together, then 2 and 3, then 4 alone.
                if (LoadState.Pending >= 2)
                {
                    Current = new WaitWhile(Callback.HasPendingLoads08);
                    // A Dispose during the yield leaves State at -1, so the next MoveNext returns
                    // false.
                    if (!Disposed)
                    {
                        State = 1;
                    }
                    return true;
                }
            }
            return false;
        }

        [DebuggerHidden]
        public void Dispose()
        {
            Disposed = true;
            State = -1;
        }
    }
}
