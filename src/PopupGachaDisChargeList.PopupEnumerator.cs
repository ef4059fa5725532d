/*
 * Coroutine enumerators for the gacha rate-list popup: a thumbnail loader in two variants, a wait
 * for a pending close, and a two-step close sequence. The loader walks the rate rows and their
 * emission entries as a resumable cursor. Each MoveNext starts one sprite load, and that load's
 * callback writes the sprite into the next pool item and advances a slot counter that all
 * callbacks share. The close sequence first locks scrolling and touch and plays a sound. On the
 * next step it stops any loader coroutines the popup still holds and closes the popup without
 * destroying it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;


/// <summary>
/// Popup gacha dis charge list.
/// </summary>
public partial class PopupGachaDisChargeList : PopupBase
{
    /// <summary>
    /// Loads the card thumbnail of every rate row from row CGMCMPPAGME, entry CHMMFDBOKPI on, one
    /// load per step, into the pool's items from slot CAMDIPJDLIH on.
    /// </summary>
    private partial class PopupEnumerator : IEnumerator
    {
        /// <summary>
        /// Next item slot to fill; only load callbacks read and advance it, so slots fill in the
        /// order the callbacks arrive.
        /// </summary>
        internal int CAMDIPJDLIH;
        /// <summary>
        /// Index of the next entry within the current row; reset to 0 whenever the row advances.
        /// </summary>
        internal int CHMMFDBOKPI;
        internal List<RareEmissionRecord> LBJCHIGHEBE;
        internal int CGMCMPPAGME;
        internal PopupGachaDisChargeList AHMEGPJLBHK;
        internal bool Decision;

        public object Current { get; private set; }

        public bool MoveNext()
        {
            // The increment clause moves to the next row only once a row's entries are used up, so
            // a row with 3 entries yields 3 steps before the loop advances; an empty row is
            // skipped without yielding.
            for (; CGMCMPPAGME < LBJCHIGHEBE.Count; CGMCMPPAGME++, CHMMFDBOKPI = 0)
            {
                if (CHMMFDBOKPI < LBJCHIGHEBE[CGMCMPPAGME].EmissionsList.Count)
                {
                    // The entry index is copied into the setter before the increment, so each
                    // callback keeps its own entry after the cursor has moved on.
                    ItemIconSetter setter = new ItemIconSetter { Enumerator = this, ItemIndex = CHMMFDBOKPI++ };
                    // Current holds the value LoadCardSprite returns; the thumbnail itself is set
                    // later, inside the callback.
                    Current = SpriteLoader.LoadCardSprite(LBJCHIGHEBE[CGMCMPPAGME].EmissionsList[setter.ItemIndex].RewardTypeValue, setter.SetSlotIcon);
                    return true;
                }
            }
            // Reached once every row is walked; the cursor stays at the end, so later calls also
            // return false.
            return false;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        private sealed partial class ItemIconSetter
        {
            internal PopupEnumerator Enumerator;
            internal int ItemIndex;

            internal void SetSlotIcon(ulong itemId, ResourceHandle handle, Sprite sprite)
            {
                PopupEnumerator box = this.Enumerator;
                // The page cursor of the pool being filled is moved to the slot about to receive
                // this icon.
                if (box.Decision) box.AHMEGPJLBHK.decisionPageCursor.HPJJODNIMLG = box.CAMDIPJDLIH; else box.AHMEGPJLBHK.normalPageCursor.HPJJODNIMLG = box.CAMDIPJDLIH;
                (box.Decision ? box.AHMEGPJLBHK.decisionItems : box.AHMEGPJLBHK.normalItems)[box.CAMDIPJDLIH].SetThumnail(sprite, box.LBJCHIGHEBE[box.CGMCMPPAGME].EmissionsList[this.ItemIndex].RewardTypeValue);
                box.AHMEGPJLBHK.thumbnailIds.Add(itemId);
                // Advances the shared slot counter after each icon, so the next loaded item fills
                // the following slot; the counter is never bounds-checked against the items here.
                box.CAMDIPJDLIH = box.CAMDIPJDLIH + 1;
            }
        }
    }

    /// <summary>The same loader for the guaranteed (decision) pool.</summary>
    private sealed class ItemsRoutine : PopupEnumerator
    {
        public ItemsRoutine()
        {
            // Makes SetSlotIcon use the decision cursor and item list instead of the normal ones.
            Decision = true;
        }
    }

    /// <summary>Waits until a close still running on this kept popup has finished.</summary>
    private sealed class WaitRoutine : IEnumerator
    {
        internal PopupGachaDisChargeList AHMEGPJLBHK;

        public object Current => null;

        /// <summary>
        /// Keeps yielding null each frame while IsClosing is true, and ends on the first step where
        /// it is false.
        /// </summary>
        public bool MoveNext() => AHMEGPJLBHK.IsClosing;

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }

    private sealed partial class CloseRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal PopupGachaDisChargeList Owner;
        internal object Current;
        internal bool IsDisposed;
        /// <summary>
        /// 0 before the first step, 1 after the opening yield, and -1 while running, finished or
        /// disposed.
        /// </summary>
        internal int State;
        [DebuggerHidden]
        public CloseRoutine()
        {
        }

        public bool MoveNext()
        {
            uint state = (uint)this.State;
            // State is cleared before dispatch, so a finished or disposed routine, or any unknown
            // state, falls through and returns false.
            this.State = -1;
            switch (state)
            {
                case 0u:
                    this.Owner.m_ScrollRectSe.IsScrollable = false;
                    ScreenManager.IsTouchEnabled = false;
                    SoundManager.PlaySE(6u, false);
                    this.Current = null;
                    // If the routine was disposed during the first step, State stays -1 and the
                    // teardown in state 1 never runs.
                    if (!this.IsDisposed)
                    {
                        this.State = 1;
                    }
                    return true;
                case 1u:
                    // Each running loader is stopped and its field cleared, so later null checks
                    // find no coroutine.
                    if (this.Owner.normalCoroutine != null)
                    {
                        this.Owner.StopCoroutine(this.Owner.normalCoroutine);
                        this.Owner.normalCoroutine = null;
                    }
                    if (this.Owner.decisionCoroutine != null)
                    {
                        this.Owner.StopCoroutine(this.Owner.decisionCoroutine);
                        this.Owner.decisionCoroutine = null;
                    }
                    this.Owner.NotDestroyClose();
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
            // Marks the routine disposed and clears State, so any further MoveNext returns false.
            this.IsDisposed = true;
            this.State = -1;
        }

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
    }
}
