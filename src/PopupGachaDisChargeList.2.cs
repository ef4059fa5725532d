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
    private sealed partial class PopupEnumerator
    {
        private sealed partial class ItemIconSetter
        {
            internal void SetSlotIcon(ulong itemId, ResourceHandle handle, Sprite sprite)
            {
                // Moves the page cursor to the slot about to be filled, so the icon just loaded is
                // the one shown.
                this.Enumerator.Owner.normalPageCursor.Position = this.BoxData.slotIndex;
                this.Enumerator.Owner.normalItems[this.BoxData.slotIndex].SetIcon(sprite, this.BoxData.entries[this.SlotRef.entryIndex].items[this.ItemIndex].GetAmount());
                this.Enumerator.Owner.thumbnailIds.Add(itemId);
                // Advances the shared slot counter after each icon, so the next loaded item fills
                // the following slot; the counter is never bounds-checked against normalItems
                // here.
                this.BoxData.slotIndex = this.BoxData.slotIndex + 1;
            }
        }
    }

    private sealed partial class CloseRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal PopupGachaDisChargeList Owner;
        internal object Current;
        internal bool IsDisposed;
        internal int State;
        [DebuggerHidden]
        public CloseRoutine()
        {
        }

        public bool MoveNext()
        {
            uint state = (uint)this.State;
            // Set to -1 before dispatch, so any state other than 0 or 1, or a re-entry after
            // finishing, falls through and ends the routine.
            this.State = -1;
            switch (state)
            {
                case 0u:
                    this.Owner.m_ScrollRectSe.IsScrollable = false;
                    ScreenManager.IsTouchEnabled = false;
                    SoundManager.PlaySE(6u, false);
                    // Yields null to wait one frame before tearing down, after scrolling and touch
                    // are already off.
                    this.Current = null;
                    // Once disposed, the state stays -1, so the next MoveNext ends without
                    // stopping the routines or closing.
                    if (!this.IsDisposed)
                    {
                        this.State = 1;
                    }
                    return true;
                case 1u:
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
                    // Runs only after both routines are stopped, so neither can touch the popup
                    // while it closes.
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
