/*
 * Adds to LoginBonusMenu a login bonus entry built from a row of text columns, and two
 * hand-written iterator state machines used as Unity coroutines. PageWaitState runs the owner's
 * FKBCAHGKLGD coroutine three times in turn, for Beginner, Normal and Special, each with a field
 * of pendingResponse. It then fades the screen out unless it is already faded and loads the main
 * menu. EmptyState loads the main menu on its first step and ends. In both, a state of -1 means
 * finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class LoginBonusMenu : BaseMenu
{
    public partial class LoginBonusEntry
    {
        public string Title
        {
            get
            {
                return title;
            }
            private set
            {
                title = value;
            }
        }

        public uint Id
        {
            get
            {
                return bonusId;
            }
            private set
            {
                bonusId = value;
            }
        }

        /// <summary>
        /// Returns the same bonusId as Id, GetBonusId and GetEntryId.
        /// </summary>
        public uint GetId()
        {
            return bonusId;
        }

        public string GetTitle2()
        {
            return title;
        }

        public uint GetBonusId()
        {
            return bonusId;
        }

        public string GetDescription2()
        {
            return description;
        }

        public string GetLabel()
        {
            return title;
        }

        /// <summary>
        /// Columns must hold at least three entries: the id, the title and the description, in that
        /// order. uint.Parse throws if the id text is not a non-negative whole number within uint
        /// range.
        /// </summary>
        public LoginBonusEntry(string[] columns)
        {
            Id = uint.Parse(columns[0]);
            Title = columns[1];
            Description = columns[2];
        }

        public uint GetEntryId()
        {
            return bonusId;
        }
    }

    private sealed class PageWaitState : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal LoginBonusMenu owner;

        internal LoginBonusMenu Owner { get { return owner; } set { owner = value; } }

        internal object current;

        internal bool isDisposed;

        internal int state;

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }

        [DebuggerHidden]
        public void Dispose()
        {
            isDisposed = true;
            state = -1;
        }

        public bool MoveNext()
        {
            // State is read and then set to -1, so a step that throws or falls through leaves the
            // iterator finished. The cast sends negative states to default; -1 becomes 4294967295
            // and returns false.
            uint num = (uint)state;
            state = -1;
            switch (num)
            {
                case 0u:
                    // Yielding the Coroutine from StartCoroutine makes Unity wait until that
                    // difficulty's coroutine completes before calling MoveNext again.
                    current = owner.StartCoroutine(owner.FKBCAHGKLGD(owner.pendingResponse.CNHAOILPGGG, Difficulty.Beginner));
                    // The state advances only when Dispose has not been called, so disposing
                    // mid-step leaves -1 and ends the sequence on the next call.
                    if (!isDisposed)
                    {
                        state = 1;
                    }
                    return true;
                case 1u:
                    current = owner.StartCoroutine(owner.FKBCAHGKLGD(owner.pendingResponse.GMFAOHBAONK, Difficulty.Normal));
                    if (!isDisposed)
                    {
                        state = 2;
                    }
                    return true;
                case 2u:
                    current = owner.StartCoroutine(owner.FKBCAHGKLGD(owner.pendingResponse.LPGDEMCPPNA, Difficulty.Special));
                    if (!isDisposed)
                    {
                        state = 3;
                    }
                    return true;
                case 3u:
                    // When the fade-out has already finished, no extra wait is yielded and the
                    // scene loads on this same call.
                    if (ScreenManager.LDPFKFPJAJP != ScreenManager.ScreenState.FinishFadeOut)
                    {
                        current = ScreenManager.FadeOut(null);
                        if (!isDisposed)
                        {
                            state = 4;
                        }
                        return true;
                    }
                    break;
                // Reached after the yielded fade-out completes; it falls through to the scene
                // load.
                case 4u:
                    break;
                default:
                    return false;
            }
            UnitySceneManager.LoadScene(AppState.MainMenu, null, false);
            state = -1;
            return false;
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        [DebuggerHidden]
        public PageWaitState()
        {
        }
    }

    private sealed class EmptyState : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal object current;

        internal bool isDisposed;

        internal int state;

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }

        [DebuggerHidden]
        public void Dispose()
        {
        }

        public bool MoveNext()
        {
            int num = state;
            state = -1;
            // Only the first MoveNext loads the scene; every later call just returns false.
            if (num == 0)
            {
                UnitySceneManager.LoadScene(AppState.MainMenu, null, false);
            }
            return false;
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        [DebuggerHidden]
        public EmptyState()
        {
        }
    }
}
