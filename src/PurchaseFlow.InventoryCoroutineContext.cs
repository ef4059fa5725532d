/*
 * Runs RestoreTempPurchase step by step as a hand-written enumerator. The inner routine is built
 * on the first MoveNext, and each call forwards one step and copies its Current value. The nested
 * CoroutineContext holds state shared by the callbacks: the received purchase list plus completion
 * and retry flags. Its receive handlers store the result and set IsComplete. Its failure handlers
 * schedule RetryAfterDelay with the stored count and callbacks, then set both flags.
 */
using Prime31;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class PurchaseFlow
{
    private sealed partial class InventoryQueryEnumerator2 : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// These three fields are read only when the first MoveNext builds the routine, so later
        /// changes don't reach it.
        /// </summary>
        internal int Attempt;
        internal Action OnDone;
        internal Action OnFailed;
        internal bool IsDisposed;
        internal int State;
        private object CurrentValue;
        // The readable copy of this flow is RestoreTempPurchase; this enumerator runs it.
        private IEnumerator routine;
        /// <summary>
        /// Current is copied after every step, so it shows the value from the latest MoveNext.
        /// </summary>
        public bool MoveNext() { routine ??= RestoreTempPurchase(Attempt, OnDone, OnFailed); bool more = routine.MoveNext(); CurrentValue = routine.Current; return more; }
        public object Current => CurrentValue;
        /// <summary>
        /// The enumerator cannot be rewound; use a fresh instance to run the flow again.
        /// </summary>
        public void Reset() { throw new NotSupportedException(); }

        [DebuggerHidden]
        public void Dispose()
        {
            // MoveNext reads neither IsDisposed nor State.
            this.IsDisposed = true;
            this.State = -1;
        }

        private sealed partial class CoroutineContext
        {
            /// <summary>
            /// The "as" cast leaves this null when a handler receives anything other than a
            /// List&lt;GooglePurchase&gt;.
            /// </summary>
            internal List<GooglePurchase> Purchases;

            internal bool IsComplete;

            internal int RetryAttempts;

            internal Action OnSuccess;

            internal Action OnFailure;

            internal bool IsRetrying;

            internal InventoryQueryEnumerator2 Owner;

            /// <summary>
            /// The four failure handlers differ only in their flags: Stop sets complete and
            /// retrying, Retry sets retrying only, Silent sets complete only, and Quiet sets
            /// neither.
            /// </summary>
            internal void HandleFailureAndStop(string error, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(error, this.RetryAttempts, this.OnSuccess, this.OnFailure);
                this.IsComplete = true;
                this.IsRetrying = true;
            }

            internal void ReceivePurchases(object result)
            {
                this.Purchases = (result as List<GooglePurchase>);
                this.IsComplete = false;
            }

            /// <summary>
            /// ReceivePurchasesFinal and ReceivePurchasesPartial mark the context complete, while
            /// the other receive handlers leave it incomplete.
            /// </summary>
            internal void ReceivePurchasesFinal(object result)
            {
                this.Purchases = (result as List<GooglePurchase>);
                this.IsComplete = true;
            }

            internal void ReceivePurchasesPartial(object result)
            {
                this.Purchases = (result as List<GooglePurchase>);
                this.IsComplete = true;
            }

            internal void HandleFailureRetry(string error, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(error, this.RetryAttempts, this.OnSuccess, this.OnFailure);
                this.IsComplete = false;
                this.IsRetrying = true;
            }

            internal void ReceivePurchasesRetry(object result)
            {
                this.Purchases = (result as List<GooglePurchase>);
                this.IsComplete = false;
            }

            internal void HandleFailureSilent(string error, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(error, this.RetryAttempts, this.OnSuccess, this.OnFailure);
                this.IsComplete = true;
                this.IsRetrying = false;
            }

            internal void ReceivePurchasesQuiet(object result)
            {
                this.Purchases = (result as List<GooglePurchase>);
                this.IsComplete = false;
            }

            internal void HandleFailureQuiet(string error, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(error, this.RetryAttempts, this.OnSuccess, this.OnFailure);
                this.IsComplete = false;
                this.IsRetrying = false;
            }
        }
    }
}
