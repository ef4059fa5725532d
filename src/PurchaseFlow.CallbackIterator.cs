public static partial class PurchaseFlow
{
    private sealed partial class CallbackIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// FirstKey, SecondKey and ThirdKey are passed unchanged to PurchaseFlow.ShowBillingPopup
        /// by every MoveNextStep variant, in the order first key, second key, completion delegate,
        /// third key.
        /// </summary>
        internal string FirstKey, SecondKey, ThirdKey;
        /// <summary>
        /// Callback is copied into each new CompletionFlag when a step starts, so the completion
        /// delegate handed to the popup can forward to it; if it is null, the flag's handler throws
        /// NullReferenceException after writing IsComplete.
        /// </summary>
        internal System.Action Callback;
        /// <summary>
        /// StateIndex is 0 before the first step opens the popup and 1 while a step is waiting for
        /// completion. It is -1 while a step runs, after iteration ends, and after Dispose or any
        /// reset method. The uint cast in each step sends -1 and every other value into the default
        /// branch.
        /// </summary>
        internal int StateIndex;
        /// <summary>
        /// IsDisposed is set by Dispose and the MarkDisposed methods and cleared by the reset
        /// methods. When it is true, a step that would keep waiting leaves StateIndex at -1, so the
        /// next call falls into the default branch.
        /// </summary>
        private bool IsDisposed;
        /// <summary>
        /// CurrentValue is only ever assigned null, so every yielded item seen through either
        /// Current property is null; a yield only means "not finished yet, call again".
        /// </summary>
        private object CurrentValue;
        /// <summary>
        /// ActiveWorker is replaced with a fresh CompletionFlag each time a step enters case 0. The
        /// popup's delegate is bound to that instance, and later steps poll its IsComplete, so a
        /// step entering case 0 again stops polling the previous flag.
        /// </summary>
        private CompletionFlag ActiveWorker;

        /// <summary>
        /// The interface MoveNext reaches only MoveNextStep1; the other MoveNextStep variants run
        /// only if called by name.
        /// </summary>
        public bool MoveNext() => MoveNextStep1();
        object System.Collections.Generic.IEnumerator<object>.Current => CurrentValue;
        /// <summary>
        /// Reset cannot rewind the iterator. The ResetState methods only set StateIndex to -1,
        /// which makes the next MoveNext return false rather than restart.
        /// </summary>
        public void Reset() { throw new System.NotSupportedException(); }

        /// <summary>
        /// Drives one popup to completion. The first call (state 0) builds a CompletionFlag with
        /// IsComplete false, opens the popup with SetDoneAndInvoke18 as its delegate, then checks
        /// the flag. Every later call (state 1) only checks the flag. Trace: if the popup calls
        /// back between the second and third MoveNext, calls one and two return true with Current
        /// null, and call three sees IsComplete true and returns false. If the popup calls back
        /// synchronously inside ShowBillingPopup, the first call already returns false.
        /// </summary>
        public bool MoveNextStep1()
        {
            // The state is copied before StateIndex is set to -1. A MoveNext re-entered from
            // inside ShowBillingPopup or Callback therefore sees -1 and returns false, and an
            // exception thrown by the popup leaves the iterator finished.
            uint state = (uint)StateIndex;
            StateIndex = -1;
            switch(state)
            {
            case 0u:
                // A new flag per start keeps a delegate from an earlier popup from marking this
                // one complete.
                ActiveWorker = new PurchaseFlow.CallbackIterator.CompletionFlag();
                // OnComplete must be set before the popup is shown, because the popup may invoke
                // its delegate at any time after the call, even before ShowBillingPopup returns.
                ActiveWorker.OnComplete = Callback;
                ActiveWorker.IsComplete = false;
                // The delegate is bound to this particular ActiveWorker instance, not to the
                // iterator, so it keeps writing to this flag even after ActiveWorker is replaced.
                PurchaseFlow.ShowBillingPopup(FirstKey, SecondKey, new System.Action(ActiveWorker.SetDoneAndInvoke18), ThirdKey);
                break;
            case 1u:
                // Resuming after a yield does no work of its own; control goes straight to the
                // completion check.
                break;
            default:
                return false;
            }
            // The check also runs right after the popup is opened, so a popup that completes
            // synchronously ends the iteration on the first call without yielding.
            if(ActiveWorker.IsComplete)
            {
                StateIndex = -1;
                return false;
            }
            // Yielding null makes a frame-based driver call MoveNext again on a later frame, which
            // is how the wait is spread over time.
            CurrentValue = null;
            // After Dispose, StateIndex stays -1 even though this call returns true, so the
            // following call ends the iteration instead of polling again.
            if(!IsDisposed)
            {
                StateIndex = 1;
            }
            return true;
        }

        /// <summary>
        /// This non-generic Current returns the same field as the generic Current and the
        /// GetCurrentValue methods, so all of them agree.
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return CurrentValue;
            }
        }

        /// <summary>
        /// Clears the disposed mark but leaves StateIndex at -1, so the iterator stays finished
        /// rather than becoming ready to start again.
        /// </summary>
        public void Reset92()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue1()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Has the same effect as Reset92 and the other ResetState methods: IsDisposed false,
        /// StateIndex -1.
        /// </summary>
        public void ResetState2()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue2()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Same flow as MoveNextStep1, but the flag starts with IsComplete true and the handler
        /// ClearDoneAndInvoke14 writes false. Trace: if the popup has not called back by the check,
        /// the flag is still true and the first call returns false. If it called back
        /// synchronously, the flag is false, so the call yields and StateIndex becomes 1.
        /// </summary>
        public bool MoveNextStep2()
        {
            uint state = (uint)StateIndex;
            StateIndex = -1;
            switch(state)
            {
            case 0u:
                ActiveWorker = new PurchaseFlow.CallbackIterator.CompletionFlag();
                ActiveWorker.OnComplete = Callback;
                // This starting value decides the first check below whenever the popup has not yet
                // invoked its delegate.
                ActiveWorker.IsComplete = true;
                PurchaseFlow.ShowBillingPopup(FirstKey, SecondKey, new System.Action(ActiveWorker.ClearDoneAndInvoke14), ThirdKey);
                break;
            case 1u:
                break;
            default:
                return false;
            }
            if(ActiveWorker.IsComplete)
            {
                StateIndex = -1;
                return false;
            }
            CurrentValue = null;
            if(!IsDisposed)
            {
                StateIndex = 1;
            }
            return true;
        }

        public void ResetState3()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue3()
        {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue4()
        {
            return CurrentValue;
        }

        public void ResetState4()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        /// <summary>
        /// Unlike MoveNextStep1, a pending result stores 0 and returns false. Any further call
        /// therefore goes back to case 0 and builds a new flag and a new popup instead of polling
        /// the old one.
        /// </summary>
        public bool MoveNextStep3()
        {
            uint state = (uint)StateIndex;
            StateIndex = -1;
            switch(state)
            {
            case 0u:
                ActiveWorker = new PurchaseFlow.CallbackIterator.CompletionFlag();
                ActiveWorker.OnComplete = Callback;
                ActiveWorker.IsComplete = false;
                PurchaseFlow.ShowBillingPopup(FirstKey, SecondKey, new System.Action(ActiveWorker.ClearDoneAndInvoke12), ThirdKey);
                break;
            case 1u:
                break;
            default:
                return false;
            }
            if(ActiveWorker.IsComplete)
            {
                StateIndex = -1;
                return false;
            }
            CurrentValue = null;
            if(!IsDisposed)
            {
                // With 0 stored, the next call reopens the popup rather than taking the polling
                // branch.
                StateIndex = 0;
            }
            return false;
        }

        public void ResetState5()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        /// <summary>
        /// Has the same effect as Dispose: the iterator is marked disposed and finished.
        /// </summary>
        public void MarkDisposed1()
        {
            IsDisposed = true;
            StateIndex = -1;
        }

        [System.Diagnostics.DebuggerHidden]
        public void Dispose()
        {
            IsDisposed = true;
            StateIndex = -1;
        }

        /// <summary>
        /// Return values here are the reverse of MoveNextStep1. The default branch and a completed
        /// flag return true; a pending flag returns false with StateIndex 0, so the next call opens
        /// a new popup.
        /// </summary>
        public bool MoveNextStep4()
        {
            uint state = (uint)StateIndex;
            StateIndex = -1;
            switch(state)
            {
            case 0u:
                ActiveWorker = new PurchaseFlow.CallbackIterator.CompletionFlag();
                ActiveWorker.OnComplete = Callback;
                ActiveWorker.IsComplete = false;
                PurchaseFlow.ShowBillingPopup(FirstKey, SecondKey, new System.Action(ActiveWorker.SetDoneAndInvoke15), ThirdKey);
                break;
            case 1u:
                break;
            default:
                // Returns true here even though StateIndex is already -1.
                return true;
            }
            if(ActiveWorker.IsComplete)
            {
                StateIndex = -1;
                return true;
            }
            CurrentValue = null;
            if(!IsDisposed)
            {
                StateIndex = 0;
            }
            return false;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue5()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Every path returns true. While pending, StateIndex becomes 0, so each further call
        /// builds a new flag and opens another popup.
        /// </summary>
        public bool MoveNextStep5()
        {
            uint state = (uint)StateIndex;
            StateIndex = -1;
            switch(state)
            {
            case 0u:
                ActiveWorker = new PurchaseFlow.CallbackIterator.CompletionFlag();
                ActiveWorker.OnComplete = Callback;
                ActiveWorker.IsComplete = false;
                // ClearDoneAndInvoke18 writes false on callback, so the flag created just above
                // stays false along this path.
                PurchaseFlow.ShowBillingPopup(FirstKey, SecondKey, new System.Action(ActiveWorker.ClearDoneAndInvoke18), ThirdKey);
                break;
            case 1u:
                break;
            default:
                return true;
            }
            if(ActiveWorker.IsComplete)
            {
                StateIndex = -1;
                return true;
            }
            CurrentValue = null;
            if(!IsDisposed)
            {
                StateIndex = 0;
            }
            return true;
        }

        /// <summary>
        /// Has the same effect as MarkDisposed1 and Dispose.
        /// </summary>
        public void MarkDisposed2()
        {
            IsDisposed = true;
            StateIndex = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue6()
        {
            return CurrentValue;
        }

        public void ResetState6()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue7()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Same shape as MoveNextStep5: the flag starts false and its handler,
        /// ClearDoneAndInvoke06, writes false. A pending result stores 0 and returns true, so each
        /// call reopens the popup.
        /// </summary>
        public bool MoveNextStep6()
        {
            uint state = (uint)StateIndex;
            StateIndex = -1;
            switch(state)
            {
            case 0u:
                ActiveWorker = new PurchaseFlow.CallbackIterator.CompletionFlag();
                ActiveWorker.OnComplete = Callback;
                ActiveWorker.IsComplete = false;
                PurchaseFlow.ShowBillingPopup(FirstKey, SecondKey, new System.Action(ActiveWorker.ClearDoneAndInvoke06), ThirdKey);
                break;
            case 1u:
                break;
            default:
                return true;
            }
            if(ActiveWorker.IsComplete)
            {
                StateIndex = -1;
                return true;
            }
            CurrentValue = null;
            if(!IsDisposed)
            {
                StateIndex = 0;
            }
            return true;
        }

        public void ResetState7()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        /// <summary>
        /// The ResetUnsupported methods throw like the interface Reset and leave every field
        /// unchanged.
        /// </summary>
        public void ResetUnsupported1()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue8()
        {
            return CurrentValue;
        }

        public void ResetUnsupported2()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Marks the iterator disposed and finished, like Dispose.
        /// </summary>
        public void MarkDisposed3()
        {
            IsDisposed = true;
            StateIndex = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue9()
        {
            return CurrentValue;
        }

        public void ResetUnsupported3()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue10()
        {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue11()
        {
            return CurrentValue;
        }

        public void ResetUnsupported4()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// A pending result stores 1, so a further call would poll the existing flag, but this call
        /// returns false. A completed flag or an unknown state returns true.
        /// </summary>
        public bool MoveNextStep7()
        {
            uint state = (uint)StateIndex;
            StateIndex = -1;
            switch(state)
            {
            case 0u:
                ActiveWorker = new PurchaseFlow.CallbackIterator.CompletionFlag();
                ActiveWorker.OnComplete = Callback;
                ActiveWorker.IsComplete = false;
                // ClearDoneAndInvoke19 writes false, the same value the flag already holds, then
                // forwards to Callback.
                PurchaseFlow.ShowBillingPopup(FirstKey, SecondKey, new System.Action(ActiveWorker.ClearDoneAndInvoke19), ThirdKey);
                break;
            case 1u:
                break;
            default:
                return true;
            }
            if(ActiveWorker.IsComplete)
            {
                StateIndex = -1;
                return true;
            }
            CurrentValue = null;
            if(!IsDisposed)
            {
                StateIndex = 1;
            }
            return false;
        }

        /// <summary>
        /// The flag starts true and its handler clears it. If the popup has not called back by the
        /// check, the first call returns false. Otherwise the call stores 0 and still returns
        /// false.
        /// </summary>
        public bool MoveNextStep8()
        {
            uint state = (uint)StateIndex;
            StateIndex = -1;
            switch(state)
            {
            case 0u:
                ActiveWorker = new PurchaseFlow.CallbackIterator.CompletionFlag();
                ActiveWorker.OnComplete = Callback;
                ActiveWorker.IsComplete = true;
                PurchaseFlow.ShowBillingPopup(FirstKey, SecondKey, new System.Action(ActiveWorker.ClearDoneAndInvoke02), ThirdKey);
                break;
            case 1u:
                break;
            default:
                return false;
            }
            if(ActiveWorker.IsComplete)
            {
                StateIndex = -1;
                return false;
            }
            CurrentValue = null;
            if(!IsDisposed)
            {
                StateIndex = 0;
            }
            return false;
        }

        public void ResetUnsupported5()
        {
            throw new System.NotSupportedException();
        }

        public void ResetState8()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        public void ResetState9()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue16()
        {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue17()
        {
            return CurrentValue;
        }

        /// <summary>
        /// The flag starts true and SetDoneAndInvoke18 also writes true, so the check right after
        /// opening the popup always finds it complete. The first call opens the popup and returns
        /// false, and Callback runs whenever the popup calls back.
        /// </summary>
        public bool MoveNextStep9()
        {
            uint state = (uint)StateIndex;
            StateIndex = -1;
            switch(state)
            {
            case 0u:
                ActiveWorker = new PurchaseFlow.CallbackIterator.CompletionFlag();
                ActiveWorker.OnComplete = Callback;
                ActiveWorker.IsComplete = true;
                PurchaseFlow.ShowBillingPopup(FirstKey, SecondKey, new System.Action(ActiveWorker.SetDoneAndInvoke18), ThirdKey);
                break;
            case 1u:
                break;
            default:
                return false;
            }
            if(ActiveWorker.IsComplete)
            {
                StateIndex = -1;
                return false;
            }
            CurrentValue = null;
            if(!IsDisposed)
            {
                StateIndex = 0;
            }
            return true;
        }

        /// <summary>
        /// The flag starts false and ClearDoneAndInvoke21 writes false. A pending result stores 0
        /// and returns false; the default branch and a completed flag return true.
        /// </summary>
        public bool MoveNextStep10()
        {
            uint state = (uint)StateIndex;
            StateIndex = -1;
            switch(state)
            {
            case 0u:
                ActiveWorker = new PurchaseFlow.CallbackIterator.CompletionFlag();
                ActiveWorker.OnComplete = Callback;
                ActiveWorker.IsComplete = false;
                PurchaseFlow.ShowBillingPopup(FirstKey, SecondKey, new System.Action(ActiveWorker.ClearDoneAndInvoke21), ThirdKey);
                break;
            case 1u:
                break;
            default:
                return true;
            }
            if(ActiveWorker.IsComplete)
            {
                StateIndex = -1;
                return true;
            }
            CurrentValue = null;
            if(!IsDisposed)
            {
                StateIndex = 0;
            }
            return false;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue12()
        {
            return CurrentValue;
        }

        public void ResetUnsupported6()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue13()
        {
            return CurrentValue;
        }

        public void ResetState10()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue14()
        {
            return CurrentValue;
        }

        public void ResetUnsupported7()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue15()
        {
            return CurrentValue;
        }

        public void ResetState11()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        /// <summary>
        /// The flag starts true and SetDoneAndInvoke10 writes true, so the first call opens the
        /// popup, sets StateIndex to -1 and returns true. A second call then lands in the default
        /// branch and also returns true.
        /// </summary>
        public bool MoveNextStep11()
        {
            uint state = (uint)StateIndex;
            StateIndex = -1;
            switch(state)
            {
            case 0u:
                ActiveWorker = new PurchaseFlow.CallbackIterator.CompletionFlag();
                ActiveWorker.OnComplete = Callback;
                ActiveWorker.IsComplete = true;
                PurchaseFlow.ShowBillingPopup(FirstKey, SecondKey, new System.Action(ActiveWorker.SetDoneAndInvoke10), ThirdKey);
                break;
            case 1u:
                break;
            default:
                return true;
            }
            if(ActiveWorker.IsComplete)
            {
                StateIndex = -1;
                return true;
            }
            CurrentValue = null;
            if(!IsDisposed)
            {
                StateIndex = 0;
            }
            return false;
        }

        public void ResetState12()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        public void ResetUnsupported8()
        {
            throw new System.NotSupportedException();
        }

        public void ResetUnsupported9()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Has the same effect as the other ResetState methods; reaching it more than once changes
        /// nothing further.
        /// </summary>
        public void ResetState13()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue18()
        {
            return CurrentValue;
        }

        public void ResetState14()
        {
            IsDisposed = false;
            StateIndex = -1;
        }

        public void ResetUnsupported10()
        {
            throw new System.NotSupportedException();
        }

        public void ResetUnsupported11()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The flag starts false and SetDoneAndInvoke11 sets it true on callback. Every path
        /// returns true; while pending, StateIndex becomes 0, so the next call opens another popup
        /// with a new flag.
        /// </summary>
        public bool MoveNextStep12()
        {
            uint state = (uint)StateIndex;
            StateIndex = -1;
            switch(state)
            {
            case 0u:
                ActiveWorker = new PurchaseFlow.CallbackIterator.CompletionFlag();
                ActiveWorker.OnComplete = Callback;
                ActiveWorker.IsComplete = false;
                PurchaseFlow.ShowBillingPopup(FirstKey, SecondKey, new System.Action(ActiveWorker.SetDoneAndInvoke11), ThirdKey);
                break;
            case 1u:
                break;
            default:
                return true;
            }
            if(ActiveWorker.IsComplete)
            {
                StateIndex = -1;
                return true;
            }
            CurrentValue = null;
            if(!IsDisposed)
            {
                StateIndex = 0;
            }
            return true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue19()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Holds the one piece of state shared between the popup's callback and the polling step.
        /// The step owns and reads IsComplete; the delegate given to the popup writes it. Every
        /// handler first writes IsComplete and then invokes OnComplete, so code run by OnComplete
        /// that drives the iterator sees the new value.
        /// </summary>
        private sealed class CompletionFlag
        {
            /// <summary>
            /// Read by the MoveNextStep methods after the popup is opened and on each resumed call.
            /// </summary>
            internal bool IsComplete;
            /// <summary>
            /// Copied from the iterator's Callback when the flag is created; it is invoked with no
            /// null check.
            /// </summary>
            internal System.Action OnComplete;

            /// <summary>
            /// The SetDoneAndInvoke handlers all write true before forwarding; they differ only in
            /// name.
            /// </summary>
            internal void SetDoneAndInvoke01()
            {
                IsComplete = true;
                OnComplete();
            }

            /// <summary>
            /// The ClearDoneAndInvoke handlers all write false before forwarding, so a step polling
            /// a flag wired to one of them does not see completion from the callback itself.
            /// </summary>
            internal void ClearDoneAndInvoke01()
            {
                IsComplete = false;
                OnComplete();
            }

            /// <summary>
            /// Used by no MoveNextStep method here; it behaves exactly like SetDoneAndInvoke01.
            /// </summary>
            internal void SetDoneAndInvoke02()
            {
                IsComplete = true;
                OnComplete();
            }

            internal void SetDoneAndInvoke03()
            {
                IsComplete = true;
                OnComplete();
            }

            internal void SetDoneAndInvoke04()
            {
                IsComplete = true;
                OnComplete();
            }

            internal void SetDoneAndInvoke05()
            {
                IsComplete = true;
                OnComplete();
            }

            /// <summary>
            /// Bound by MoveNextStep8, whose flag starts true, so this callback turns a completed
            /// flag back to pending.
            /// </summary>
            internal void ClearDoneAndInvoke02()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void ClearDoneAndInvoke03()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void ClearDoneAndInvoke04()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void SetDoneAndInvoke06()
            {
                IsComplete = true;
                OnComplete();
            }

            internal void ClearDoneAndInvoke05()
            {
                IsComplete = false;
                OnComplete();
            }

            /// <summary>
            /// Bound by MoveNextStep6; the flag it writes was created false, so its value does not
            /// change.
            /// </summary>
            internal void ClearDoneAndInvoke06()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void ClearDoneAndInvoke07()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void ClearDoneAndInvoke08()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void SetDoneAndInvoke07()
            {
                IsComplete = true;
                OnComplete();
            }

            internal void SetDoneAndInvoke08()
            {
                IsComplete = true;
                OnComplete();
            }

            internal void SetDoneAndInvoke09()
            {
                IsComplete = true;
                OnComplete();
            }

            internal void ClearDoneAndInvoke09()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void ClearDoneAndInvoke10()
            {
                IsComplete = false;
                OnComplete();
            }

            /// <summary>
            /// Writes false and forwards; it has the same effect as every other ClearDoneAndInvoke
            /// handler.
            /// </summary>
            internal void ClearDoneAndInvoke11()
            {
                IsComplete = false;
                OnComplete();
            }

            /// <summary>
            /// Bound by MoveNextStep3.
            /// </summary>
            internal void ClearDoneAndInvoke12()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void ClearDoneAndInvoke13()
            {
                IsComplete = false;
                OnComplete();
            }

            /// <summary>
            /// Bound by MoveNextStep2, whose flag starts true.
            /// </summary>
            internal void ClearDoneAndInvoke14()
            {
                IsComplete = false;
                OnComplete();
            }

            /// <summary>
            /// Bound by MoveNextStep11, whose flag already starts true.
            /// </summary>
            internal void SetDoneAndInvoke10()
            {
                IsComplete = true;
                OnComplete();
            }

            internal void ClearDoneAndInvoke15()
            {
                IsComplete = false;
                OnComplete();
            }

            /// <summary>
            /// Bound by MoveNextStep12; this is the only way that step's flag becomes true.
            /// </summary>
            internal void SetDoneAndInvoke11()
            {
                IsComplete = true;
                OnComplete();
            }

            internal void ClearDoneAndInvoke16()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void SetDoneAndInvoke12()
            {
                IsComplete = true;
                OnComplete();
            }

            internal void ClearDoneAndInvoke17()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void SetDoneAndInvoke13()
            {
                IsComplete = true;
                OnComplete();
            }

            internal void SetDoneAndInvoke14()
            {
                IsComplete = true;
                OnComplete();
            }

            /// <summary>
            /// Bound by MoveNextStep4; once it runs, that step's next check returns true.
            /// </summary>
            internal void SetDoneAndInvoke15()
            {
                IsComplete = true;
                OnComplete();
            }

            internal void SetDoneAndInvoke16()
            {
                IsComplete = true;
                OnComplete();
            }

            /// <summary>
            /// Bound by MoveNextStep5.
            /// </summary>
            internal void ClearDoneAndInvoke18()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void SetDoneAndInvoke17()
            {
                IsComplete = true;
                OnComplete();
            }

            /// <summary>
            /// Bound by MoveNextStep7.
            /// </summary>
            internal void ClearDoneAndInvoke19()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void ClearDoneAndInvoke20()
            {
                IsComplete = false;
                OnComplete();
            }

            /// <summary>
            /// Bound by MoveNextStep1 and MoveNextStep9; both steps read the value it writes.
            /// </summary>
            internal void SetDoneAndInvoke18()
            {
                IsComplete = true;
                OnComplete();
            }

            /// <summary>
            /// Bound by MoveNextStep10.
            /// </summary>
            internal void ClearDoneAndInvoke21()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void ClearDoneAndInvoke22()
            {
                IsComplete = false;
                OnComplete();
            }

            internal void ClearDoneAndInvoke23()
            {
                IsComplete = false;
                OnComplete();
            }
        }
    }

    private sealed partial class PurchaseWriteState
    {
        /// <summary>
        /// Written first by every WritePurchaseFields method through Write11, ahead of the
        /// purchase's own fields.
        /// </summary>
        internal ulong PurchaseKey;
        /// <summary>
        /// Held as object and converted with "as" in each write method. If it is not a
        /// Prime31.GooglePurchase, the cast yields null and the first field access throws
        /// NullReferenceException after PurchaseKey has already been written.
        /// </summary>
        internal object Purchase;

        /// <summary>
        /// Writes one record of eleven values in a fixed order: key, packageName, orderId,
        /// productId, developerPayload, type, purchaseTime, purchaseState, purchaseToken,
        /// signature, originalJson. Whatever reads the record back must consume values in this
        /// order and through matching reads.
        /// </summary>
        internal void WritePurchaseFields1(FileOperations.IFileWriter writer)
        {
            writer.Write11(PurchaseKey);
            Prime31.GooglePurchase googlePurchase = Purchase as Prime31.GooglePurchase;
            writer.Write13(googlePurchase.packageName);
            // orderId, developerPayload and type are replaced with an empty string when null.
            // packageName, productId, purchaseToken, signature and originalJson reach Write13 as
            // they are, null included.
            writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
            writer.Write13(googlePurchase.productId);
            writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
            writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
            // purchaseTime goes through Write15, separate from the string fields.
            writer.Write15(googlePurchase.purchaseTime);
            // purchaseState is cast to int so Write16 receives a plain integer rather than the
            // enum.
            writer.Write16((int)googlePurchase.purchaseState);
            writer.Write13(googlePurchase.purchaseToken);
            writer.Write13(googlePurchase.signature);
            writer.Write13(googlePurchase.originalJson);
        }

        /// <summary>
        /// Writes the same eleven values in the same order as WritePurchaseFields1, so its output
        /// is read the same way.
        /// </summary>
        internal void WritePurchaseFields2(FileOperations.IFileWriter writer)
        {
            writer.Write11(PurchaseKey);
            Prime31.GooglePurchase googlePurchase = Purchase as Prime31.GooglePurchase;
            writer.Write13(googlePurchase.packageName);
            writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
            writer.Write13(googlePurchase.productId);
            writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
            writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
            writer.Write15(googlePurchase.purchaseTime);
            writer.Write16((int)googlePurchase.purchaseState);
            writer.Write13(googlePurchase.purchaseToken);
            writer.Write13(googlePurchase.signature);
            writer.Write13(googlePurchase.originalJson);
        }

        /// <summary>
        /// Same sequence again; a change to the field order or null handling in one write method
        /// leaves the others writing the old layout.
        /// </summary>
        internal void WritePurchaseFields3(FileOperations.IFileWriter writer)
        {
            writer.Write11(PurchaseKey);
            Prime31.GooglePurchase googlePurchase = Purchase as Prime31.GooglePurchase;
            writer.Write13(googlePurchase.packageName);
            writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
            writer.Write13(googlePurchase.productId);
            writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
            writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
            writer.Write15(googlePurchase.purchaseTime);
            writer.Write16((int)googlePurchase.purchaseState);
            writer.Write13(googlePurchase.purchaseToken);
            writer.Write13(googlePurchase.signature);
            writer.Write13(googlePurchase.originalJson);
        }

        /// <summary>
        /// Leaves both fields at their defaults, PurchaseKey 0 and Purchase null. The caller must
        /// set Purchase before any write method runs, or the cast result is null.
        /// </summary>
        public PurchaseWriteState()
        {
        }

        /// <summary>
        /// Same record layout as the other write methods, including the empty-string fallback for
        /// the three nullable fields.
        /// </summary>
        internal void WritePurchaseFields4(FileOperations.IFileWriter writer)
        {
            writer.Write11(PurchaseKey);
            Prime31.GooglePurchase googlePurchase = Purchase as Prime31.GooglePurchase;
            writer.Write13(googlePurchase.packageName);
            writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
            writer.Write13(googlePurchase.productId);
            writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
            writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
            writer.Write15(googlePurchase.purchaseTime);
            writer.Write16((int)googlePurchase.purchaseState);
            writer.Write13(googlePurchase.purchaseToken);
            writer.Write13(googlePurchase.signature);
            writer.Write13(googlePurchase.originalJson);
        }

        /// <summary>
        /// Same layout once more; PurchaseKey is written before the cast, so a failed cast still
        /// leaves the key in the output.
        /// </summary>
        internal void WritePurchaseFields5(FileOperations.IFileWriter writer)
        {
            writer.Write11(PurchaseKey);
            Prime31.GooglePurchase googlePurchase = Purchase as Prime31.GooglePurchase;
            writer.Write13(googlePurchase.packageName);
            writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
            writer.Write13(googlePurchase.productId);
            writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
            writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
            writer.Write15(googlePurchase.purchaseTime);
            writer.Write16((int)googlePurchase.purchaseState);
            writer.Write13(googlePurchase.purchaseToken);
            writer.Write13(googlePurchase.signature);
            writer.Write13(googlePurchase.originalJson);
        }
    }
}
