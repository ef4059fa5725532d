/*
 * Keeps the state of a store inventory query, counts retries of store requests, and runs a step
 * that shows the billing popup and starts a purchase-finishing coroutine. CoroutineContext
 * handlers do one of two things. Some store a received purchase list and set IsComplete. Others
 * pass a sku, RetryAttempts and the OnSuccess/OnFailure callbacks to PurchaseFlow.RetryAfterDelay,
 * then set IsComplete and IsRetrying. RetryCounter forwards its two actions and RemainingRetries
 * to RunWithRetry, and some of its entry points lower the count first. Each PurchaseSyncEnumerator
 * MoveNext variant, on State 0, builds a fresh PurchaseSyncContext over Purchases, shows the popup
 * with a context step as its action, fills the shared static delegates once, and keeps the
 * Coroutine from the BillingManager singleton as its current value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

/**
 * Handles the interaction with the billing systems from this project
 */
public static partial class PurchaseFlow
{
    private sealed partial class InventoryQueryEnumerator2
    {
        /**
         * Shared state of an inventory query: the received purchases, completion and retry flags
         */
        private sealed partial class CoroutineContext
        {
            /// <summary>
            /// The "as" cast yields null when result is not a List&lt;GooglePurchase&gt;, so
            /// Purchases can be null while IsComplete is still set to true. Every handler whose
            /// name ends in PurchasesOk follows this pattern and marks the query complete.
            /// </summary>
            internal void CapturePurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            /// <summary>
            /// Same effect as CapturePurchasesOk: the list, or null, replaces any earlier Purchases
            /// value and the query is marked complete.
            /// </summary>
            internal void AcceptPurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            /// <summary>
            /// The flag argument is not read, and the retry is scheduled before either field
            /// changes. Every handler named ...SkuSucceeded ends with IsComplete and IsRetrying
            /// both true.
            /// </summary>
            internal void ApplySkuSucceeded(string sku, bool flag)
            {
                // This is PurchaseFlow's static four-argument RetryAfterDelay, not
                // RetryCounter.RetryAfterDelay(int). It receives the current RetryAttempts value
                // unchanged.
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = true;
                IsRetrying = true;
            }

            /// <summary>
            /// The ...Rejected, ...Failed, ...Deferred and ...Stopped handlers still schedule a
            /// retry, but they leave both IsComplete and IsRetrying false.
            /// </summary>
            internal void ApplySkuRejected(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = false;
            }

            /// <summary>
            /// Handlers without the Ok suffix still overwrite Purchases with the cast result, so a
            /// rejected result also replaces an earlier list. They set IsComplete to false.
            /// </summary>
            internal void RejectPurchases(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = false;
            }

            internal void IgnorePurchases(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = false;
            }

            /// <summary>
            /// Pending handlers schedule the retry and set IsComplete true with IsRetrying false.
            /// </summary>
            internal void ApplySkuPending(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = true;
                IsRetrying = false;
            }

            internal void DiscardPurchases(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = false;
            }

            internal void DropPurchases(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = false;
            }

            /// <summary>
            /// Retrying handlers set IsComplete false and IsRetrying true, the reverse of the
            /// Pending combination.
            /// </summary>
            internal void ApplySkuRetrying(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = true;
            }

            internal void StorePurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            internal void VoidPurchases(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = false;
            }

            internal void ForgetPurchases(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = false;
            }

            internal void SkipPurchases(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = false;
            }

            internal void KeepPurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            /// <summary>
            /// Same outcome as ApplySkuRejected: a retry is scheduled and both flags are cleared.
            /// </summary>
            internal void ReportSkuRejected(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = false;
            }

            internal void ReportSkuPending(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = true;
                IsRetrying = false;
            }

            internal void ReportSkuRetrying(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = true;
            }

            internal void RecordPurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            internal void ConfirmSkuSucceeded(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = true;
                IsRetrying = true;
            }

            internal void ConfirmSkuPending(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = true;
                IsRetrying = false;
            }

            internal void HoldPurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            internal void ReceivePurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            internal void ConfirmSkuRetrying(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = true;
            }

            internal void ResolveSkuRejected(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = false;
            }

            /// <summary>
            /// RetryAttempts is read as it stands and not changed here, so repeated failures pass
            /// the same count each time.
            /// </summary>
            internal void ResolveSkuFailed(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = false;
            }

            internal void SavePurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            internal void ResolveSkuDeferred(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = false;
            }

            internal void ResolveSkuStopped(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = false;
            }

            internal void CommitSkuPending(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = true;
                IsRetrying = false;
            }

            internal void CommitSkuRetrying(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = true;
            }

            internal void CommitSkuFailed(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = false;
            }

            /// <summary>
            /// Ends with both flags true, like every other ...SkuSucceeded handler in this class.
            /// </summary>
            internal void CommitSkuSucceeded(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = true;
                IsRetrying = true;
            }

            internal void VerifySkuPending(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = true;
                IsRetrying = false;
            }

            /// <summary>
            /// Overwrites Purchases and clears IsComplete, with the same effect as RejectPurchases.
            /// </summary>
            internal void RefusePurchases(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = false;
            }

            internal void WithholdPurchases(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = false;
            }

            internal void VerifySkuFailed(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = false;
            }

            internal void QueuePurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            internal void VerifySkuRetrying(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = true;
            }

            internal void SettleSkuFailed(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = false;
            }

            internal void SettleSkuRetrying(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = true;
            }

            /// <summary>
            /// The cast result is stored even when it is null, which clears any list kept earlier.
            /// </summary>
            internal void ExcludePurchases(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = false;
            }

            internal void SettleSkuDeferred(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = false;
            }

            internal void BufferPurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            internal void DeclinePurchases(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = false;
            }

            internal void SettleSkuStopped(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = false;
            }

            internal void AdoptPurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            internal void TrackSkuRetrying(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = true;
            }

            internal void TrackPurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            internal void TrackSkuFailed(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = false;
            }

            internal void TrackSkuSucceeded(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = true;
                IsRetrying = true;
            }

            internal void LogPurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            /// <summary>
            /// Unlike the other ...SkuPending handlers, which end with (true, false), this one sets
            /// IsComplete false and IsRetrying true, the same as the Retrying handlers.
            /// </summary>
            internal void TrackSkuPending(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = true;
            }

            internal void ReplaySkuRetrying(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = false;
                IsRetrying = true;
            }

            internal void CachePurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            internal void AbandonPurchases(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = false;
            }

            internal void StashPurchasesOk(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = true;
            }

            /// <summary>
            /// Ends with both flags true, like the other ...SkuSucceeded handlers.
            /// </summary>
            internal void ReplaySkuSucceeded(string sku, bool flag)
            {
                PurchaseFlow.RetryAfterDelay(sku, RetryAttempts, OnSuccess, OnFailure);
                IsComplete = true;
                IsRetrying = true;
            }

            /// <summary>
            /// Clears IsComplete after storing the cast result, like the other non-Ok purchase
            /// handlers.
            /// </summary>
            internal void UnmarkPurchases(object result)
            {
                Purchases = result as List<GooglePurchase>;
                IsComplete = false;
            }
        }
    }

    /**
     * Repeats a store request with the remaining number of retries
     */
    private sealed class RetryCounter
    {
        /// <summary>
        /// Both actions are forwarded unchanged on every call, so each retry reuses the same
        /// success and failure callbacks.
        /// </summary>
        internal Action RetrySuccess;
        internal Action RetryFailure;
        /// <summary>
        /// Counts down only in the entry points that pre-decrement it. This class puts no floor on
        /// it: at 0, RetryOnce passes -1.
        /// </summary>
        internal int RemainingRetries;

        /// <summary>
        /// The int code argument is not read. The prefix decrement lowers the field before the
        /// call. With RemainingRetries at 3, RunWithRetry receives 2 and the field then holds 2.
        /// </summary>
        internal void RetryOnce(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, --RemainingRetries);
        }

        internal void RetryLater(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, --RemainingRetries);
        }

        /// <summary>
        /// Passes RemainingRetries without decrementing it, so a retry through this path does not
        /// use up an attempt. The count stays at 3 if it was 3.
        /// </summary>
        internal void RetryNow(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, RemainingRetries);
        }

        internal void RetryImmediately(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, RemainingRetries);
        }

        /// <summary>
        /// Decrements before the call, the same as RetryOnce.
        /// </summary>
        internal void RetryWithBackoff(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, --RemainingRetries);
        }

        internal void RetryAfterDelay(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, --RemainingRetries);
        }

        internal void RetryAfterFailure(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, --RemainingRetries);
        }

        /// <summary>
        /// Leaves the count as it is, like RetryNow.
        /// </summary>
        internal void RetryWithoutCount(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, RemainingRetries);
        }

        internal void RetryOnTimeout(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, --RemainingRetries);
        }

        /// <summary>
        /// Passes the count unchanged, so repeated network-error retries never lower
        /// RemainingRetries in this class.
        /// </summary>
        internal void RetryOnNetworkError(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, RemainingRetries);
        }

        internal void RetryAgainNow(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, RemainingRetries);
        }

        /// <summary>
        /// Decrements before the call: two calls starting from 2 pass 1 and then 0.
        /// </summary>
        internal void RetryAgainLater(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, --RemainingRetries);
        }

        internal void RetryAgainOnce(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, --RemainingRetries);
        }

        /// <summary>
        /// Passes the count unchanged, like RetryNow.
        /// </summary>
        internal void RetryAgainQuietly(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, RemainingRetries);
        }

        /// <summary>
        /// Decrements before the call, like RetryOnce.
        /// </summary>
        internal void RetryAgainLoudly(int code)
        {
            PurchaseFlow.RunWithRetry(RetrySuccess, RetryFailure, --RemainingRetries);
        }
    }

    /**
     * Opens the billing popup and starts the routine that finishes a purchase
     */
    private sealed partial class PurchaseSyncEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Each step-0 run copies this reference into a new PurchaseSyncContext, so the context and
        /// this field point to the same list object.
        /// </summary>
        internal List<GooglePurchase> Purchases;
        /// <summary>
        /// Holds the Coroutine returned by StartCoroutine. Every GetCurrent variant returns this
        /// field.
        /// </summary>
        internal object CoroutineHandle;
        /// <summary>
        /// Checked at the end of step 0. When true, State stays -1, so later MoveNext calls do no
        /// work. MarkRestoreDisposing sets it true, and the Dispose variants set it false.
        /// </summary>
        internal bool Finished;
        /// <summary>
        /// 0 means step 0 runs on the next MoveNext, and 1 leads only to a reset. -1 means no
        /// pending step.
        /// </summary>
        internal int State;
        /// <summary>
        /// Replaced with a new context on each run of step 0.
        /// </summary>
        private PurchaseSyncEnumerator.PurchaseSyncContext StepState;
        /// <summary>
        /// These delegates are static and are filled only while null. Whichever MoveNext variant
        /// runs first fixes both handlers for every later instance and every variant, and the
        /// handler named in a later variant is then never used.
        /// </summary>
        // The cached no-op ends the sync passes hand to the finish routine
        private static void OnItemDone() { }
        private static void OnPageDone() { }
        private static void OnBillingFailed() { }
        private static void OnRefreshDone() { }
        private static void OnPurchaseSyncDone() { }
        /// <summary>
        /// Shared by every instance. Once set, it is passed to every later
        /// CreateFinishPurchaseRoutine call.
        /// </summary>
        private static Action CachedOnComplete;
        private static Action CachedOnFailure;

        /// <summary>
        /// State is read and then set to -1 before the switch, so only the stored value picks the
        /// branch. Every path returns false. If Finished is false, State is set back to 0, so the
        /// next call shows the popup again and starts another finish routine. For example, three
        /// calls create three contexts and three coroutines.
        /// </summary>
        public bool MoveNextRestore()
        {
            int state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    StepState = new PurchaseSyncEnumerator.PurchaseSyncContext();
                    StepState.purchases = Purchases;
                    // The popup's action is bound to this call's context, so it works on the list
                    // captured now, even if a later step replaces StepState. The title and message
                    // are empty strings, and the fourth argument is null.
                    PurchaseFlow.ShowBillingPopup(string.Empty, string.Empty, new Action(StepState.SyncFrom0Step00Variant2), null);
                    // The singleton MonoBehaviour hosts the coroutine, so the routine runs under
                    // BillingManager rather than under this enumerator.
                    BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                    if (CachedOnComplete == null)
                    {
                        CachedOnComplete = new Action(OnItemDone);
                    }
                    if (CachedOnFailure == null)
                    {
                        CachedOnFailure = new Action(OnPageDone);
                    }
                    // The popup is shown before the finish routine starts. The returned Coroutine
                    // becomes the current value.
                    CoroutineHandle = billingManager.StartCoroutine(PurchaseFlow.CreateFinishPurchaseRoutine(CachedOnComplete, CachedOnFailure));
                    if (!Finished)
                    {
                        State = 0;
                    }
                    return false;
                // Only clears the state. No popup or coroutine is started here.
                case 1:
                    State = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// All GetCurrent variants return the same handle, so they only differ in their declared
        /// return types.
        /// </summary>
        private object GetCurrentObject()
        {
            return CoroutineHandle;
        }

        private object GetCurrentGeneric()
        {
            return CoroutineHandle;
        }

        /// <summary>
        /// Setting State to -1 makes later MoveNextRestore calls fall through and return false.
        /// Clearing Finished means that if State is set to 0 again, step 0 will re-arm.
        /// </summary>
        public void DisposeRestore()
        {
            Finished = false;
            State = -1;
        }

        /// <summary>
        /// Rewinding is refused with NotSupportedException, and State and Finished are left as they
        /// were.
        /// </summary>
        public void ResetRestore()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Unlike MoveNextRestore, the not-finished path sets State to 1. The next call therefore
        /// takes case 1 and only resets to -1, so each instance shows the popup at most once.
        /// </summary>
        public bool MoveNextRestoreOnce()
        {
            int state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    StepState = new PurchaseSyncEnumerator.PurchaseSyncContext();
                    StepState.purchases = Purchases;
                    // The popup action here is a different context step from the one in the other
                    // variants.
                    PurchaseFlow.ShowBillingPopup(string.Empty, string.Empty, new Action(StepState.SyncFrom1NoStep10), null);
                    BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                    if (CachedOnComplete == null)
                    {
                        // Used only if no earlier variant has filled the cache.
                        CachedOnComplete = new Action(OnRestoreStepA);
                    }
                    if (CachedOnFailure == null)
                    {
                        CachedOnFailure = new Action(OnBillingFailed);
                    }
                    CoroutineHandle = billingManager.StartCoroutine(PurchaseFlow.CreateFinishPurchaseRoutine(CachedOnComplete, CachedOnFailure));
                    if (!Finished)
                    {
                        State = 1;
                    }
                    return false;
                case 1:
                    State = -1;
                    break;
            }
            return false;
        }

        public void DisposeRestoreAlt()
        {
            Finished = false;
            State = -1;
        }

        private static void OnRestoreIdle()
        {
        }

        /// <summary>
        /// The opposite of the Dispose variants: it sets Finished to true, so a step 0 that runs
        /// later leaves State at -1 instead of re-arming.
        /// </summary>
        public void MarkRestoreDisposing()
        {
            Finished = true;
            State = -1;
        }

        /// <summary>
        /// Returns true on every path, including when State is already -1. A caller that loops on
        /// the result never stops because of the return value alone. While Finished is false, each
        /// call repeats step 0.
        /// </summary>
        public bool MoveNextRestoreDone()
        {
            int state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    StepState = new PurchaseSyncEnumerator.PurchaseSyncContext();
                    StepState.purchases = Purchases;
                    PurchaseFlow.ShowBillingPopup(string.Empty, string.Empty, new Action(StepState.SyncFrom0Step11Variant3), null);
                    BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                    if (CachedOnComplete == null)
                    {
                        CachedOnComplete = new Action(OnRestoreStepA);
                    }
                    if (CachedOnFailure == null)
                    {
                        CachedOnFailure = new Action(OnRefreshDone);
                    }
                    // Same launch as the other variants. The cached handlers may come from
                    // whichever variant ran first, not from this one.
                    CoroutineHandle = billingManager.StartCoroutine(PurchaseFlow.CreateFinishPurchaseRoutine(CachedOnComplete, CachedOnFailure));
                    if (!Finished)
                    {
                        State = 0;
                    }
                    return true;
                case 1:
                    State = -1;
                    break;
            }
            return true;
        }

        private object GetCurrentAlt()
        {
            return CoroutineHandle;
        }

        private static void OnRestoreStepA()
        {
        }

        private static void OnRestoreStepB()
        {
        }

        public void ResetRestoreAlt()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentBoxed()
        {
            return CoroutineHandle;
        }

        private static void OnRestoreStepC()
        {
        }

        private static void OnRestoreStepD()
        {
        }

        private object GetCurrentIterator()
        {
            return CoroutineHandle;
        }

        private object GetCurrentEnumerator()
        {
            return CoroutineHandle;
        }

        public void DisposeRestoreFinal()
        {
            Finished = false;
            State = -1;
        }

        private object GetCurrentSafe()
        {
            return CoroutineHandle;
        }

        /// <summary>
        /// Returns true after step 0 but false for case 1 and the default case. A caller therefore
        /// stops once State is no longer 0, for example after MarkRestoreDisposing runs before step
        /// 0.
        /// </summary>
        public bool MoveNextRestoreLast()
        {
            int state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    StepState = new PurchaseSyncEnumerator.PurchaseSyncContext();
                    StepState.purchases = Purchases;
                    PurchaseFlow.ShowBillingPopup(string.Empty, string.Empty, new Action(StepState.SyncFrom1Step10), null);
                    BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                    if (CachedOnComplete == null)
                    {
                        // Assigned only if the cache is still empty at this point.
                        CachedOnComplete = new Action(OnPurchaseSyncDone);
                    }
                    if (CachedOnFailure == null)
                    {
                        CachedOnFailure = new Action(OnRestoreStepD);
                    }
                    CoroutineHandle = billingManager.StartCoroutine(PurchaseFlow.CreateFinishPurchaseRoutine(CachedOnComplete, CachedOnFailure));
                    if (!Finished)
                    {
                        State = 0;
                    }
                    return true;
                case 1:
                    State = -1;
                    break;
            }
            return false;
        }

        private object GetCurrentTyped()
        {
            return CoroutineHandle;
        }

        private static void OnRestoreStepE()
        {
        }

        private object GetCurrentRaw()
        {
            return CoroutineHandle;
        }

        /// <summary>
        /// Refuses to rewind in the same way as ResetRestore, leaving all fields unchanged.
        /// </summary>
        public void ResetRestoreFinal()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Also throws NotSupportedException, so none of the Reset variants can restart the
        /// sequence.
        /// </summary>
        public void ResetRestoreLast()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the handle of the most recently started finish routine, which may come from a
        /// repeated step 0.
        /// </summary>
        private object GetCurrentPlain()
        {
            return CoroutineHandle;
        }
    }
}
