/*
 * Steps through a coroutine run when the story is touched during playback. Step 0 sets the owner's
 * touch-peek flag and ends the current command. If the text has ended or not started, it also
 * stops voices, hides the emotion, remembers the command counter and waits a frame, then calls
 * Next(false) unless the counter moved meanwhile. The final step clears the flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class StoryScenario : MonoBehaviour
{
    private sealed partial class TouchPeekSequence : IEnumerator, IDisposable, IEnumerator<object>
    {
        object IEnumerator<object>.Current
        {
            get { return Yielded; }
        }

        object IEnumerator.Current
        {
            get { return Yielded; }
        }

        public bool MoveNext()
        {
            // Reading State and then setting it to -1 means any path that does not set a new state
            // leaves the enumerator finished.
            int state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    Owner.m_isTouchPeekTime = true;
                    if (Owner.m_TextState == TextState.End || Owner.m_TextState == TextState.None)
                    {
                        Owner.EndCommand();
                        SoundManager.StopAllVoice();
                        Owner.m_ComChara.EmotionHide();
                        // Saves the command counter so step 1 can tell whether something else
                        // advanced the scenario during the yielded frame.
                        CommandIndex = Owner.m_nowCommand_cnt;
                        Yielded = null;
                        if (!IsDisposed)
                        {
                            State = 1;
                        }
                        return true;
                    }
                    Owner.EndCommand();
                    break;
                case 1:
                    // Example: if the counter was 7 when saved and is still 7, Next(false) runs;
                    // if it moved to 8, no extra advance happens.
                    if (CommandIndex == Owner.m_nowCommand_cnt)
                    {
                        Owner.Next(false);
                    }
                    break;
                case 2:
                    Owner.m_isTouchPeekTime = false;
                    State = -1;
                    return false;
                default:
                    return false;
            }
            Yielded = null;
            if (!IsDisposed)
            {
                State = 2;
            }
            return true;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            // Setting State to -1 makes every later MoveNext return false, so step 2 never runs
            // and this sequence does not clear the peek flag.
            IsDisposed = true;
            State = -1;
        }
    }

}
