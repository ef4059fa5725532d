public partial class Api : SingletonMonoBehaviour<Api>
{
    private sealed partial class ApiRoutine : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        private sealed partial class CallbackState
        {
            internal ApiRoutine Session;
            /// <summary>
            /// Invoked by a handler only when ArrayUtility.JKBEBHHCBAD does not return false for
            /// the message tested on the pressed button. A null value is skipped, so a handler
            /// still works when only the error path is wired up.
            /// </summary>
            internal System.Func<System.Collections.IEnumerator> SuccessContinuation;
            /// <summary>
            /// Each handler compares this against two constants, and only after button 0, to decide
            /// whether a scene load follows. Several constants have the top bit set and exceed
            /// long.MaxValue, so the field has to be ulong to hold them.
            /// </summary>
            internal ulong SceneCode;
            /// <summary>
            /// Tested with ArrayUtility.JKBEBHHCBAD when button 0 is pressed. The result chooses
            /// between reporting ErrorMessage and running SuccessContinuation.
            /// </summary>
            internal string PrimaryMessage;
            /// <summary>
            /// Plays the role of PrimaryMessage for button 1. Only HandleDialogResultA, C and H
            /// have a button-1 branch that reads it.
            /// </summary>
            internal string FallbackMessage;
            /// <summary>
            /// Passed, with a null second argument, to ApplicationLayerManager.CatchTransMessageSB
            /// whenever the tested message fails the check.
            /// </summary>
            internal string ErrorMessage;
            internal bool IsSuccess;

            /// <summary>Button handler of the server's popupData dialog (0 = right button, 1 = left button).</summary>
            internal void HandleTitleResult(int buttonIndex) { HandleDialogResultA(buttonIndex); }

            /// <summary>
            /// Dispatches three ways on the button index. Button 0 checks PrimaryMessage, runs
            /// either the error path or the continuation, may reload Boot, then calls
            /// ScreenManager.NNCPIHMHKJI(true). Button 1 checks FallbackMessage, never loads a
            /// scene and ends with EACMHFJMLGK(true). Any other index, for example -1, only calls
            /// AAGADFMMIJK(true).
            /// </summary>
            internal void HandleDialogResultA(int buttonIndex)
            {
                switch (buttonIndex)
                {
                case 0:
                    // The error path and the continuation are exclusive: when JKBEBHHCBAD returns
                    // false, the continuation does not run even if it is set.
                    if (false == ArrayUtility.JKBEBHHCBAD<char>(PrimaryMessage))
                    {
                        IsSuccess = false;
                        ApplicationLayerManager.CatchTransMessageSB(ErrorMessage, null);
                    }
                    else if (null != SuccessContinuation)
                    {
                        SuccessContinuation();
                    }
                    // Runs after either path above, so a failed check can still change the scene.
                    // The int literal 0x00A2 is widened to ulong for the comparison; for example,
                    // SceneCode 162 matches it and loads AppState.Boot with true as the third
                    // argument.
                    if (0x8000000000000049ul == SceneCode || 0x00A2 == SceneCode)
                    {
                        UnitySceneManager.LoadScene(AppState.Boot, null, true);
                    }
                    // Called on every button-0 press, after any scene load has been requested.
                    ScreenManager.NNCPIHMHKJI(true);
                    break;
                case 1:
                    // Mirrors case 0 but tests FallbackMessage, and its error path stores true in
                    // IsSuccess instead of false.
                    if (false == ArrayUtility.JKBEBHHCBAD<char>(FallbackMessage))
                    {
                        IsSuccess = true;
                        ApplicationLayerManager.CatchTransMessageSB(ErrorMessage, null);
                    }
                    else if (null != SuccessContinuation)
                    {
                        SuccessContinuation();
                    }
                    ScreenManager.EACMHFJMLGK(true);
                    break;
                // Indices other than 0 and 1 touch no message, continuation or IsSuccess.
                default:
                    ScreenManager.AAGADFMMIJK(true);
                    break;
                }
            }
            /// <summary>
            /// Two-way variant: only index 0 runs the message check, and every other value,
            /// including 1 and negatives, goes to AGAOHOGBGHB(false). There is no FallbackMessage
            /// branch here.
            /// </summary>
            internal void HandleDialogResultB(int buttonIndex)
            {
                if (0 == buttonIndex)
                {
                    if (false == ArrayUtility.JKBEBHHCBAD<char>(PrimaryMessage))
                    {
                        IsSuccess = false;
                        ApplicationLayerManager.CatchTransMessageSB(ErrorMessage, null);
                    }
                    else if (null != SuccessContinuation)
                    {
                        SuccessContinuation();
                    }
                    // Loads Boot with false as the third argument when SceneCode is 0x8B (139) or
                    // the top-bit constant; any other code skips the load.
                    if (0x008B == SceneCode || 0x8000000000000046ul == SceneCode)
                    {
                        UnitySceneManager.LoadScene(AppState.Boot, null, false);
                    }
                    // Assigned only on the button-0 path, after the optional load; the else branch
                    // leaves this property as it was.
                    ScreenManager.FNOHEOJKIOF = false;
                }
                else
                {
                    ScreenManager.AGAOHOGBGHB(false);
                }
            }
            /// <summary>
            /// Shaped like HandleDialogResultA, with these differences: both button branches end
            /// with EACMHFJMLGK(true), both error paths store false in IsSuccess, button 0 can load
            /// Title instead of Boot, and other indices set FNOHEOJKIOF to true.
            /// </summary>
            internal void HandleDialogResultC(int buttonIndex)
            {
                switch (buttonIndex)
                {
                case 0:
                    if (false == ArrayUtility.JKBEBHHCBAD<char>(PrimaryMessage))
                    {
                        IsSuccess = false;
                        ApplicationLayerManager.CatchTransMessageSB(ErrorMessage, null);
                    }
                    else if (null != SuccessContinuation)
                    {
                        SuccessContinuation();
                    }
                    // The two constants share the top bit and differ only in their low byte. A
                    // SceneCode without the top bit, such as plain 0x31, matches neither.
                    if (0x8000000000000031ul == SceneCode || 0x8000000000000036ul == SceneCode)
                    {
                        UnitySceneManager.LoadScene(AppState.Title, null, false);
                    }
                    ScreenManager.EACMHFJMLGK(true);
                    break;
                case 1:
                    if (false == ArrayUtility.JKBEBHHCBAD<char>(FallbackMessage))
                    {
                        IsSuccess = false;
                        ApplicationLayerManager.CatchTransMessageSB(ErrorMessage, null);
                    }
                    else if (null != SuccessContinuation)
                    {
                        SuccessContinuation();
                    }
                    ScreenManager.EACMHFJMLGK(true);
                    break;
                // Unexpected indices get no message check; only the screen property changes.
                default:
                    ScreenManager.FNOHEOJKIOF = true;
                    break;
                }
            }
            /// <summary>
            /// On button 0 the error path stores true in IsSuccess, a match on either constant
            /// loads Boot with true, and the branch ends with AGAOHOGBGHB(true). Any other index
            /// sets FNOHEOJKIOF to true.
            /// </summary>
            internal void HandleDialogResultD(int buttonIndex)
            {
                if (0 == buttonIndex)
                {
                    if (false == ArrayUtility.JKBEBHHCBAD<char>(PrimaryMessage))
                    {
                        IsSuccess = true;
                        ApplicationLayerManager.CatchTransMessageSB(ErrorMessage, null);
                    }
                    else if (null != SuccessContinuation)
                    {
                        SuccessContinuation();
                    }
                    if (0x8000000000000019ul == SceneCode || 0x8000000000000034ul == SceneCode)
                    {
                        UnitySceneManager.LoadScene(AppState.Boot, null, true);
                    }
                    ScreenManager.AGAOHOGBGHB(true);
                }
                else
                {
                    ScreenManager.FNOHEOJKIOF = true;
                }
            }
            /// <summary>
            /// Button 0 runs the usual check with IsSuccess set to false on failure and ends with
            /// NNCPIHMHKJI(false). Any other index calls AGAOHOGBGHB(false).
            /// </summary>
            internal void HandleDialogResultE(int buttonIndex)
            {
                if (0 == buttonIndex)
                {
                    if (false == ArrayUtility.JKBEBHHCBAD<char>(PrimaryMessage))
                    {
                        IsSuccess = false;
                        ApplicationLayerManager.CatchTransMessageSB(ErrorMessage, null);
                    }
                    else if (null != SuccessContinuation)
                    {
                        SuccessContinuation();
                    }
                    // SceneCode 0 matches here, and 0 is the field's default, so a CallbackState
                    // whose SceneCode was never assigned loads Boot on button 0. 0xA0 (160) also
                    // matches.
                    if (0x0 == SceneCode || 0xA0 == SceneCode)
                    {
                        UnitySceneManager.LoadScene(AppState.Boot, null, false);
                    }
                    ScreenManager.NNCPIHMHKJI(false);
                }
                else
                {
                    ScreenManager.AGAOHOGBGHB(false);
                }
            }
            /// <summary>
            /// Leaves every field at its default: null session, strings and continuation, SceneCode
            /// 0 and IsSuccess false. Handlers read the fields as they stand when the button is
            /// pressed.
            /// </summary>
            public CallbackState()
            {
            }
            /// <summary>
            /// On button 0 the error path stores true, and SceneCode 0x8000000000000003 or
            /// 0x8000000000000031 loads Boot with false, before EACMHFJMLGK(false) runs. Other
            /// indices call AGAOHOGBGHB(false).
            /// </summary>
            internal void HandleDialogResultF(int buttonIndex)
            {
                if (0 == buttonIndex)
                {
                    if (false == ArrayUtility.JKBEBHHCBAD<char>(PrimaryMessage))
                    {
                        IsSuccess = true;
                        ApplicationLayerManager.CatchTransMessageSB(ErrorMessage, null);
                    }
                    else if (null != SuccessContinuation)
                    {
                        SuccessContinuation();
                    }
                    if (0x8000000000000003ul == SceneCode || 0x8000000000000031ul == SceneCode)
                    {
                        UnitySceneManager.LoadScene(AppState.Boot, null, false);
                    }
                    ScreenManager.EACMHFJMLGK(false);
                }
                else
                {
                    ScreenManager.AGAOHOGBGHB(false);
                }
            }
            /// <summary>
            /// On button 0 the error path stores true, and the branch ends by setting FNOHEOJKIOF
            /// to true. Every other index calls NNCPIHMHKJI(true).
            /// </summary>
            internal void HandleDialogResultG(int buttonIndex)
            {
                if (0 == buttonIndex)
                {
                    if (false == ArrayUtility.JKBEBHHCBAD<char>(PrimaryMessage))
                    {
                        IsSuccess = true;
                        ApplicationLayerManager.CatchTransMessageSB(ErrorMessage, null);
                    }
                    else if (null != SuccessContinuation)
                    {
                        SuccessContinuation();
                    }
                    // 0x5C (92) matches as a plain value, while the second constant needs the top
                    // bit set. Either match loads Boot with false.
                    if (0x5C == SceneCode || 0x8000000000000046ul == SceneCode)
                    {
                        UnitySceneManager.LoadScene(AppState.Boot, null, false);
                    }
                    ScreenManager.FNOHEOJKIOF = true;
                }
                else
                {
                    ScreenManager.NNCPIHMHKJI(true);
                }
            }
            /// <summary>
            /// Three-way like HandleDialogResultA, but button 0 may load Title rather than Boot,
            /// and both button branches end with NNCPIHMHKJI(true). Unexpected indices call
            /// AGAOHOGBGHB(false).
            /// </summary>
            internal void HandleDialogResultH(int buttonIndex)
            {
                switch (buttonIndex)
                {
                case 0:
                    if (false == ArrayUtility.JKBEBHHCBAD<char>(PrimaryMessage))
                    {
                        IsSuccess = false;
                        ApplicationLayerManager.CatchTransMessageSB(ErrorMessage, null);
                    }
                    else if (null != SuccessContinuation)
                    {
                        SuccessContinuation();
                    }
                    if (0x8000000000000028ul == SceneCode || 0x8000000000000046ul == SceneCode)
                    {
                        UnitySceneManager.LoadScene(AppState.Title, null, false);
                    }
                    ScreenManager.NNCPIHMHKJI(true);
                    break;
                case 1:
                    // Button 1 stores true on failure, the opposite of button 0 in this handler.
                    if (false == ArrayUtility.JKBEBHHCBAD<char>(FallbackMessage))
                    {
                        IsSuccess = true;
                        ApplicationLayerManager.CatchTransMessageSB(ErrorMessage, null);
                    }
                    else if (null != SuccessContinuation)
                    {
                        SuccessContinuation();
                    }
                    ScreenManager.NNCPIHMHKJI(true);
                    break;
                default:
                    ScreenManager.AGAOHOGBGHB(false);
                    break;
                }
            }
            /// <summary>
            /// The only handler here whose scene load targets Title with true as the third
            /// argument. Both branches call NNCPIHMHKJI, with true for button 0 and false
            /// otherwise.
            /// </summary>
            internal void HandleDialogResultI(int buttonIndex)
            {
                if (0 == buttonIndex)
                {
                    if (false == ArrayUtility.JKBEBHHCBAD<char>(PrimaryMessage))
                    {
                        IsSuccess = false;
                        ApplicationLayerManager.CatchTransMessageSB(ErrorMessage, null);
                    }
                    else if (null != SuccessContinuation)
                    {
                        SuccessContinuation();
                    }
                    if (0x8000000000000096ul == SceneCode || 0x8000000000000073ul == SceneCode)
                    {
                        UnitySceneManager.LoadScene(AppState.Title, null, true);
                    }
                    ScreenManager.NNCPIHMHKJI(true);
                }
                else
                {
                    ScreenManager.NNCPIHMHKJI(false);
                }
            }
        }
    }
    /// <summary>
    /// Hand-written enumerator that starts dialog coroutines on its owning Api. A state of 0 means
    /// not yet started, 1 means waiting on a started coroutine, and -1 means finished. An int field
    /// starts at 0, so a fresh instance runs without setup. Callers read currentValue through
    /// Current, which holds the Coroutine that owner.StartCoroutine returned.
    /// </summary>
    private sealed class StringCoroutineState : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// Passed unchanged as the second argument of every dialog call.
        /// </summary>
        internal string userId;
        /// <summary>
        /// The Api whose StartCoroutine, ShowDialogCoroutine and ShowDialogSequence each step
        /// calls. If it is still null when a step runs in state 0, that step throws
        /// NullReferenceException.
        /// </summary>
        internal Api owner;
        /// <summary>
        /// Null until a step starts a coroutine, then the returned Coroutine. Finishing does not
        /// clear it.
        /// </summary>
        internal object currentValue;
        /// <summary>
        /// Checked right after StartCoroutine. When it is true, the step leaves state at -1, so the
        /// next call ends the enumeration.
        /// </summary>
        internal bool isDisposed;
        /// <summary>
        /// Every step method reads this once and overwrites it with -1 before branching. A thrown
        /// exception or an unexpected value therefore leaves the enumerator finished.
        /// </summary>
        internal int state;
        /// <summary>
        /// Clears isDisposed but sets state to -1, so the next step call falls to the default case
        /// and returns false instead of starting a dialog. The ResumeNotDisposed variants have the
        /// same body.
        /// </summary>
        public void RestartUnfinished()
        {
            isDisposed = false;
            state = -1;
        }
        /// <summary>
        /// Both Current properties return the same field, so IEnumerator and
        /// IEnumerator&lt;object&gt; callers see the same Coroutine.
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return currentValue;
            }
        }
        /// <summary>
        /// Follows the MoveNext step pattern, but passes GetDownloadPathText() as the first
        /// argument and the "battleData" key. After a start it sets state back to 0 rather than 1,
        /// so each later call starts another dialog and returns true until Dispose or a disposing
        /// method runs.
        /// </summary>
        public bool RequestBattleData()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogCoroutine(GetDownloadPathText(), userId, null, "battleData", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 0;
                }
                return true;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        /// <summary>
        /// Same effect as Dispose: marks the enumerator disposed and finished, so every step call
        /// after it returns false.
        /// </summary>
        public void CompleteAndStop()
        {
            isDisposed = true;
            state = -1;
        }
        /// <summary>
        /// Always throws NotSupportedException without touching state. The other ThrowSetCurrent
        /// methods are identical.
        /// </summary>
        public void ThrowSetCurrentA()
        {
            throw new System.NotSupportedException();
        }
        public void ThrowSetCurrentB()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Calls ShowDialogSequence rather than ShowDialogCoroutine, with AlertTitle first and the
        /// "off" key. Like RequestBattleData, it re-arms state 0 after each start.
        /// </summary>
        public bool RequestOffStatus()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogSequence(AlertTitle, userId, null, "off", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 0;
                }
                return true;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        public void ThrowSetCurrentC()
        {
            throw new System.NotSupportedException();
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Identical to RequestBattleData except for the "atk" key.
        /// </summary>
        public bool RequestAttackData()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogCoroutine(GetDownloadPathText(), userId, null, "atk", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 0;
                }
                return true;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        public void ThrowSetCurrentD()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Uses ShowDialogSequence with GetDownloadPathText() and the
        /// "menu_prebox_list_warningtitle" key, and re-arms state 0 after each start.
        /// </summary>
        public bool RequestWarningTitle()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogSequence(GetDownloadPathText(), userId, null, "menu_prebox_list_warningtitle", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 0;
                }
                return true;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        public void ThrowSetCurrentE()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Same body as RestartUnfinished.
        /// </summary>
        public void ResumeNotDisposed()
        {
            isDisposed = false;
            state = -1;
        }
        /// <summary>
        /// Calls ShowDialogCoroutine with AlertTitle and the "menu_type" key, and re-arms state 0
        /// after each start.
        /// </summary>
        public bool RequestMenuType()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogCoroutine(AlertTitle, userId, null, "menu_type", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 0;
                }
                return true;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        /// <summary>
        /// IEnumerator.MoveNext implementation. On a new instance, call 1 sees state 0, starts
        /// ShowDialogCoroutine(AlertTitle, userId, null, "OK", String.Empty), sets state 1 and
        /// returns true. Call 2 sees 1, sets -1 and returns false, and every later call hits the
        /// default case and returns false.
        /// </summary>
        public bool MoveNext()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogCoroutine(AlertTitle, userId, null, "OK", System.String.Empty));
                // If isDisposed is already true here, state stays -1 and the second call returns
                // false from the default case instead of case 1, with the same outcome.
                if (false == isDisposed)
                {
                    state = 1;
                }
                return true;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        public void ThrowSetCurrentF()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Calls ShowDialogSequence with the "userID" key and re-arms state 0. RequestUserIdAlt
        /// sends the same key through ShowDialogCoroutine and moves to state 1 instead.
        /// </summary>
        public bool RequestUserId()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogSequence(AlertTitle, userId, null, "userID", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 0;
                }
                return true;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        /// <summary>
        /// Calls ShowDialogCoroutine with AlertTitle and the "actionTypeValue" key, and moves to
        /// state 1 when not disposed.
        /// </summary>
        public bool RequestActionType()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogCoroutine(AlertTitle, userId, null, "actionTypeValue", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 1;
                }
                return false;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        /// <summary>
        /// Calls ShowDialogSequence with GetDownloadPathText() and "common_yes". Like MoveNext it
        /// moves to state 1, so a second call finishes and returns false.
        /// </summary>
        public bool RequestCommonYes()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogSequence(GetDownloadPathText(), userId, null, "common_yes", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 1;
                }
                return true;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        /// <summary>
        /// Same body as RestartUnfinished, as are ResumeNotDisposedC through G.
        /// </summary>
        public void ResumeNotDisposedB()
        {
            isDisposed = false;
            state = -1;
        }
        public void ResumeNotDisposedC()
        {
            isDisposed = false;
            state = -1;
        }
        public void ResumeNotDisposedD()
        {
            isDisposed = false;
            state = -1;
        }
        public void ThrowSetCurrentG()
        {
            throw new System.NotSupportedException();
        }
        public void ThrowSetCurrentH()
        {
            throw new System.NotSupportedException();
        }
        public void ResumeNotDisposedE()
        {
            isDisposed = false;
            state = -1;
        }
        public void ThrowSetCurrentI()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Calls ShowDialogSequence with AlertTitle and the literal "0000" key, passed as written,
        /// and re-arms state 0.
        /// </summary>
        public bool RequestZeroPin()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogSequence(AlertTitle, userId, null, "0000", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 0;
                }
                return true;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        public void ResumeNotDisposedF()
        {
            isDisposed = false;
            state = -1;
        }
        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return currentValue;
            }
        }
        public void ThrowSetCurrentJ()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Calls ShowDialogSequence with AlertTitle and "mst_enemy_id", and re-arms state 0.
        /// </summary>
        public bool RequestEnemyId()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogSequence(AlertTitle, userId, null, "mst_enemy_id", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 0;
                }
                return true;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        /// <summary>
        /// Calls ShowDialogSequence with GetDownloadPathText() and "_cri", and moves to state 1
        /// when not disposed.
        /// </summary>
        public bool RequestCriStatus()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogSequence(GetDownloadPathText(), userId, null, "_cri", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 1;
                }
                return false;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        /// <summary>
        /// Calls ShowDialogCoroutine with GetDownloadPathText() and "voice_all_union", and sets
        /// state back to 0 when not disposed.
        /// </summary>
        public bool RequestVoiceUnion()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogCoroutine(GetDownloadPathText(), userId, null, "voice_all_union", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 0;
                }
                return false;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        /// <summary>
        /// Same body as Dispose, as are MarkDisposedC, E and F.
        /// </summary>
        public void MarkDisposedB()
        {
            isDisposed = true;
            state = -1;
        }
        public void ThrowSetCurrentK()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Leaves all fields at their defaults: state 0, so the first step starts a dialog, with
        /// owner and userId null until they are assigned.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public StringCoroutineState()
        {
        }
        /// <summary>
        /// Calls ShowDialogSequence with GetDownloadPathText() and "skinshipPoint4", and re-arms
        /// state 0.
        /// </summary>
        public bool RequestSkinshipPoint()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogSequence(GetDownloadPathText(), userId, null, "skinshipPoint4", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 0;
                }
                return true;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        public void ResumeNotDisposedG()
        {
            isDisposed = false;
            state = -1;
        }
        public void MarkDisposedC()
        {
            isDisposed = true;
            state = -1;
        }
        /// <summary>
        /// Calls ShowDialogCoroutine with AlertTitle and "userID", then moves to state 1, so it
        /// finishes on the second call the way MoveNext does.
        /// </summary>
        public bool RequestUserIdAlt()
        {
            int previousState = state;
            state = -1;
            switch (previousState)
            {
            case 0:
                currentValue = owner.StartCoroutine(owner.ShowDialogCoroutine(AlertTitle, userId, null, "userID", System.String.Empty));
                if (false == isDisposed)
                {
                    state = 1;
                }
                return true;
            case 1:
                state = -1;
                break;
            }
            return false;
        }
        public void ThrowSetCurrentL()
        {
            throw new System.NotSupportedException();
        }
        public void ThrowSetCurrentM()
        {
            throw new System.NotSupportedException();
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            isDisposed = true;
            state = -1;
        }
        public void ThrowSetCurrentN()
        {
            throw new System.NotSupportedException();
        }
        public void MarkDisposedE()
        {
            isDisposed = true;
            state = -1;
        }
        public void MarkDisposedF()
        {
            isDisposed = true;
            state = -1;
        }
    }
    private sealed partial class ReceiveRoutine : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// Source of the string handed to AppEnvironment.OpenUrl. It has to be set before
        /// ShowStaminaRecoveredNotice runs in state 0, or that call throws NullReferenceException.
        /// </summary>
        internal DataReader Reader;
        /// <summary>
        /// Returned unchanged by each of the four ReadCurrent accessors.
        /// </summary>
        internal object CurrentValue;
        internal bool isDisposed;
        /// <summary>
        /// Starts at 0 by default. ShowStaminaRecoveredNotice overwrites it with -1 on every call,
        /// so only the first call does any work.
        /// </summary>
        internal int State;
        public void ThrowSetCurrentA()
        {
            throw new System.NotSupportedException();
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentOne()
        {
            return CurrentValue;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentTwo()
        {
            return CurrentValue;
        }
        public void ResetDisposedFlag()
        {
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentThree()
        {
            return CurrentValue;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentFour()
        {
            return CurrentValue;
        }
        /// <summary>
        /// Always throws NotSupportedException, like ThrowSetCurrentA.
        /// </summary>
        public void ThrowResetNotSupported()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Single-step routine. In state 0 it reads the "common_stamina_recovered" value from
        /// Reader as a string and passes it to AppEnvironment.OpenUrl. It returns false in every
        /// case, and State is already -1 by then, so a repeat call does nothing.
        /// </summary>
        public bool ShowStaminaRecoveredNotice()
        {
            int previousState = State;
            State = -1;
            if (previousState == 0)
            {
                string staminaN = Reader.GetValue<string>("common_stamina_recovered");
                AppEnvironment.OpenUrl(staminaN);
            }
            return false;
        }
    }
}
