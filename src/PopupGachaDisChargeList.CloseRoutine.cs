/*
 * Runs the closing of PopupGachaDisChargeList as a hand-written enumerator that holds a reference
 * to its Owner popup. State is the cursor: each step method reads it, sets it to -1 first, then
 * acts on the value it read, so a step that does not set State again leaves the routine finished.
 * Step 0 toggles the owner's m_ScrollRectSe, calls into ScreenManager and plays a sound effect,
 * then either stays at 0 or moves to 1. Step 1 runs StopCoroutinesAndClose. IsDisposed, set by
 * MarkDisposed and cleared by the rearm methods, blocks the move to the next step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupGachaDisChargeList : PopupBase
{
    /// <summary>
    /// Normal is the default value 0 and Decision is 1.
    /// </summary>
    private enum ChoiceKind
    {
        Normal,
        Decision,
    }

    /// <summary>
    /// A paging cursor: item slot (HPJJODNIMLG), entry within the row (GDJDECKAEDP) and row (NDAOPPMCKBE).
    /// </summary>
    private struct IndexTriple
    {
        public int HPJJODNIMLG;
        public int GDJDECKAEDP;
        public int NDAOPPMCKBE;
    }

    private sealed partial class CloseRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Runs step 0 on the first call and returns false, with State set to 1; the next call runs
        /// the close step and returns true. Any other State, including -1 once finished, returns
        /// true with no side effects.
        /// </summary>
        public bool CloseInTwoSteps()
        {
            var state = State;
            // Because State is cleared before acting, an exception thrown by an effect call below
            // leaves the routine finished rather than stuck at the same step.
            State = -1;
            switch (state)
            {
                case 0:
                    Owner.m_ScrollRectSe.JIEFKPHBEKI(true);
                    ScreenManager.NNCPIHMHKJI(true);
                    SoundManager.PlaySE(5, false);
                    Current = null;
                    // After MarkDisposed, State stays at -1, so the close step never runs.
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return false;
                case 1:
                    StopCoroutinesAndClose();
                    break;
            }
            return true;
        }

        private object CurrentResult()
        {
            return Current;
        }

        /// <summary>
        /// RejectReset and RejectRestart throw the same way, so none of the three can return the
        /// routine to step 0.
        /// </summary>
        public void RefuseReset()
        {
            throw new NotSupportedException();
        }

        private object CurrentItem()
        {
            return Current;
        }

        private object CurrentState()
        {
            return Current;
        }

        /// <summary>
        /// Clears the disposed flag but leaves State at -1, not 0, so step calls do nothing until
        /// State is set to 0 again; Reinit, Restore, Prime and Rearm do the same.
        /// </summary>
        public void Rewind()
        {
            IsDisposed = false;
            State = -1;
        }

        public void Reinit()
        {
            IsDisposed = false;
            State = -1;
        }

        public void Restore()
        {
            IsDisposed = false;
            State = -1;
        }

        private object CurrentSlot()
        {
            return Current;
        }

        public void Prime()
        {
            IsDisposed = false;
            State = -1;
        }

        public void Rearm()
        {
            IsDisposed = false;
            State = -1;
        }

        private object CurrentHolder()
        {
            return Current;
        }

        public void RejectReset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same shape as CloseInTwoSteps but loops back to step 0 and reports true, so each call replays
        /// the effects and sound.
        /// </summary>
        public bool ScrollOffPlaySe7()
        {
            var state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    Owner.m_ScrollRectSe.JIEFKPHBEKI(false);
                    ScreenManager.AAGADFMMIJK(true);
                    SoundManager.PlaySE(7, true);
                    Current = null;
                    if (!IsDisposed)
                    {
                        // Because this re-arms at 0 rather than 1, case 1 is reached only if State
                        // was set to 1 by other code.
                        State = 0;
                    }
                    return true;
                case 1:
                    StopCoroutinesAndClose();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Returns true after running step 0 and re-arming at 0, and false after the close step or
        /// when State is -1, the reverse of ScrollShowSe2.
        /// </summary>
        public bool ScrollHideSe8()
        {
            var state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    Owner.m_ScrollRectSe.HMDNMMPOPKK(false);
                    ScreenManager.AAGADFMMIJK(true);
                    SoundManager.PlaySE(8, false);
                    Current = null;
                    if (!IsDisposed)
                    {
                        State = 0;
                    }
                    return true;
                case 1:
                    StopCoroutinesAndClose();
                    break;
            }
            return false;
        }

        private object CurrentBuffer()
        {
            return Current;
        }

        public bool ScrollShowSe2()
        {
            var state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    Owner.m_ScrollRectSe.AMNHDCCFGGE(true);
                    ScreenManager.AAGADFMMIJK(false);
                    SoundManager.PlaySE(2, true);
                    Current = null;
                    if (!IsDisposed)
                    {
                        State = 0;
                    }
                    return false;
                case 1:
                    StopCoroutinesAndClose();
                    break;
            }
            return true;
        }

        /// <summary>
        /// The only variant besides CloseInTwoSteps that moves on to the close step.
        /// </summary>
        public bool ScrollShowSe3()
        {
            var state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    Owner.m_ScrollRectSe.HMDNMMPOPKK(true);
                    ScreenManager.AGAOHOGBGHB(true);
                    SoundManager.PlaySE(3, true);
                    Current = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return false;
                case 1:
                    StopCoroutinesAndClose();
                    break;
            }
            // Every path returns false, so the result never shows whether the close step ran.
            return false;
        }

        public void RejectRestart()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// If this runs during step 0's calls, the step will not re-arm, and later step calls do
        /// nothing until a rearm method runs and State is set to 0.
        /// </summary>
        public void MarkDisposed()
        {
            IsDisposed = true;
            State = -1;
        }

        // 実行中のコルーチンを止めてから閉じる.
        private void StopCoroutinesAndClose()
        {
            // Each handle is nulled after it is stopped, so a repeated close skips it.
            if (Owner.normalCoroutine != null)
            {
                Owner.StopCoroutine(Owner.normalCoroutine);
                Owner.normalCoroutine = null;
            }
            if (Owner.decisionCoroutine != null)
            {
                Owner.StopCoroutine(Owner.decisionCoroutine);
                Owner.decisionCoroutine = null;
            }
            // Runs even when neither coroutine was running.
            Owner.NotDestroyClose();
        }
    }
}
