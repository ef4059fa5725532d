/*
 * Runs two steps of the purchase flow. A batch sender passes each pending purchase, with its
 * index, to LoadPendingReceipt under one batch handle, then saves empty temporary billing data and
 * signals completion. A hand-written coroutine iterator starts purchase verification on the
 * BillingManager and restarts it whenever the callback asks for a retry. Each started coroutine is
 * exposed as Current, so an enclosing coroutine waits on it. The verification callback writes into
 * a shared outcome object that the next MoveNext reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class PurchaseFlow
{
    private sealed partial class PurchaseBatchSender
    {
        internal void ProcessPurchasesStandard()
        {
            // A zero handle means none is set yet, so one is loaded before the loop; a nonzero
            // handle is reused.
            if (BatchHandle == 0ul)
            {
                BatchHandle = PurchaseFlow.LoadTempSettlementId();
            }
            BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
            for (int i = 0; i < Purchases.Count; i++)
            {
                PurchaseFlow.LoadPendingReceipt(BatchHandle, Purchases[i], i);
            }
            // This runs only after every purchase has been passed on, so OnComplete fires last.
            PurchaseFlow.SaveTempBillingData(string.Empty, 0ul, 0ul);
            if (OnComplete != null)
            {
                OnComplete();
            }
        }
    }

    private sealed class PurchaseCoroutineIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal Action OnSuccess;
        internal Action OnFailure;
        internal object CurrentValue;
        internal bool CompletedSynchronously;
        internal int State;
        private CoroutineOutcome handler;

        public bool MoveNext()
        {
            int state = State;
            // Setting -1 first means a repeated call with no new state falls to the default branch
            // and ends.
            State = -1;
            switch (state)
            {
                case 0:
                    handler = new CoroutineOutcome();
                    handler.Succeeded = false;
                    handler.ShouldRetry = false;
                    return StartVerification();
                // State 1 follows a yielded verification coroutine. On success OnSuccess runs; on
                // failure without a retry OnFailure runs; a retry starts verification again and
                // yields once more.
                case 1:
                    if (handler.Succeeded)
                    {
                        if (OnSuccess != null)
                        {
                            OnSuccess();
                        }
                    }
                    else if (!handler.ShouldRetry)
                    {
                        if (OnFailure != null)
                        {
                            OnFailure();
                        }
                    }
                    else
                    {
                        return StartVerification();
                    }
                    State = -1;
                    return false;
                default:
                    return false;
            }
        }

        private bool StartVerification()
        {
            // Cleared before each attempt so the result comes only from this attempt's callback.
            handler.Succeeded = false;
            CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CreateVerifyPurchasesRoutine(null, new Action<bool, bool>(handler.FinishStatus)));
            // When CompletedSynchronously is set, as Dispose does, State stays -1 and the next
            // MoveNext returns false.
            if (!CompletedSynchronously)
            {
                State = 1;
            }
            return true;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Marks the iterator finished so no further steps run.
        /// </summary>
        public void Dispose()
        {
            CompletedSynchronously = true;
            State = -1;
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        private sealed class CoroutineOutcome
        {
            internal bool Succeeded;
            internal bool ShouldRetry;

            /// <summary>
            /// Passed to the verify routine as its Action&lt;bool, bool&gt; callback.
            /// </summary>
            internal void FinishStatus(bool succeeded, bool shouldRetry)
            {
                Succeeded = succeeded;
                ShouldRetry = shouldRetry;
            }
        }
    }
}
