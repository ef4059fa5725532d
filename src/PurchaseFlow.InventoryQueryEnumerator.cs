/*
 * Runs in-app purchase inventory queries as coroutine enumerators. The public MoveNext lazily
 * builds an inner routine from PendingProducts and OnCompleted and forwards each step. Each
 * MoveNextXxx method is a hand-written state machine: on its first call (state 0) it checks
 * PurchaseFlow.IsWaiting, shows a loading indicator, copies the pending product keys into
 * ProductIds and asks the BillingManager singleton to query inventory, with callbacks held by a
 * CallbackScopeLink. Later calls yield while loadingScope.isLoading stays set, then close the
 * indicator and pass restoreScope.result to OnCompleted. CallbackScope keeps the success and
 * failure actions and sets the flowContext, loadState and static HasError flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class PurchaseFlow
{
    private sealed partial class CallbackEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Keeps per-flow callback state: the onSuccess and onFailure actions handed to
        /// PurchaseFlow.HandleResponse, plus the flowContext and loadState values whose flags its
        /// methods write. Every method writes loadState.isLoading. The SetState methods also write
        /// flowContext.succeeded, the OnError methods also write the static PurchaseFlow.HasError,
        /// and the OnResponse methods only forward. No method reads a flag back, so the last method
        /// called decides the flags' values.
        /// </summary>
        private sealed class CallbackScope
        {
            // Methods
            internal void FinishSuccess() { SetState01A(); }
            /// <summary>
            /// Ends the flow as a failure by clearing both loadState.isLoading and
            /// flowContext.succeeded through SetState00A.
            /// </summary>
            internal void FinishFailure() { SetState00A(); }
            /// <summary>
            /// Entry point for a loaded inventory response: OnResponseA forwards it to
            /// HandleResponse together with this flow's requestId and its two actions.
            /// </summary>
            internal void OnInventoryLoaded(object response) { OnResponseA(response); }
            /// <summary>
            /// Entry point for a query error. The error text and flag are passed on, but OnError00A
            /// only clears isLoading and HasError and never reads either argument.
            /// </summary>
            internal void OnInventoryError(string error, bool flag) { OnError00A(error, flag); }

            /// <summary>
            /// Clears isLoading and succeeded; FinishFailure reaches this method.
            /// </summary>
            internal void SetState00A()
            {
                this.loadState.isLoading = false;
                this.flowContext.succeeded = false;
            }

            /// <summary>
            /// Clears isLoading and the shared static HasError. The arguments are ignored, so every
            /// error message produces the same result.
            /// </summary>
            internal void OnError00A(string error, bool flag)
            {
                this.loadState.isLoading = false;
                PurchaseFlow.HasError = false;
            }

            /// <summary>
            /// Forwards the raw response with flowContext.requestId, so HandleResponse can match it
            /// to this flow and then choose between onSuccess and onFailure.
            /// </summary>
            internal void OnResponseA(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            /// <summary>
            /// Sets isLoading and succeeded both to true.
            /// </summary>
            internal void SetState11A()
            {
                this.loadState.isLoading = true;
                this.flowContext.succeeded = true;
            }

            /// <summary>
            /// Same forwarding as OnResponseA; the OnResponse methods differ only in name.
            /// </summary>
            internal void OnResponseB(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            internal void OnResponseC(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            /// <summary>
            /// Only raises isLoading; flowContext and HasError are left unchanged.
            /// </summary>
            internal void StartLoadingA()
            {
                this.loadState.isLoading = true;
            }

            /// <summary>
            /// Clears isLoading but sets the static HasError to true. The flag is on PurchaseFlow
            /// itself, so every flow sees it, not only this one.
            /// </summary>
            internal void OnError01A(string error, bool flag)
            {
                this.loadState.isLoading = false;
                PurchaseFlow.HasError = true;
            }

            /// <summary>
            /// Keeps isLoading true while clearing HasError, so a caller polling isLoading keeps
            /// waiting after this error.
            /// </summary>
            internal void OnError10A(string error, bool flag)
            {
                this.loadState.isLoading = true;
                PurchaseFlow.HasError = false;
            }

            /// <summary>
            /// Same effect as StartLoadingA: isLoading becomes true.
            /// </summary>
            internal void StartLoadingB()
            {
                this.loadState.isLoading = true;
            }

            /// <summary>
            /// Forwards the response to HandleResponse with this flow's requestId and actions.
            /// </summary>
            internal void OnResponseD(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            internal void StartLoadingC()
            {
                this.loadState.isLoading = true;
            }

            /// <summary>
            /// Same writes as OnError00A: isLoading false, HasError false, arguments ignored.
            /// </summary>
            internal void OnError00B(string error, bool flag)
            {
                this.loadState.isLoading = false;
                PurchaseFlow.HasError = false;
            }

            internal void OnResponseE(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            internal void StartLoadingD()
            {
                this.loadState.isLoading = true;
            }

            /// <summary>
            /// Same writes as OnError10A: isLoading stays true and HasError is cleared.
            /// </summary>
            internal void OnError10B(string error, bool flag)
            {
                this.loadState.isLoading = true;
                PurchaseFlow.HasError = false;
            }

            internal void StartLoadingE()
            {
                this.loadState.isLoading = true;
            }

            /// <summary>
            /// Only clears isLoading; succeeded and HasError keep their current values.
            /// </summary>
            internal void StopLoadingA()
            {
                this.loadState.isLoading = false;
            }

            /// <summary>
            /// Sets isLoading true and succeeded false.
            /// </summary>
            internal void SetState10A()
            {
                this.loadState.isLoading = true;
                this.flowContext.succeeded = false;
            }

            internal void SetState11B()
            {
                this.loadState.isLoading = true;
                this.flowContext.succeeded = true;
            }

            /// <summary>
            /// Clears isLoading and sets succeeded; FinishSuccess reaches this method. For example,
            /// after FinishSuccess a reader sees isLoading false and succeeded true.
            /// </summary>
            internal void SetState01A()
            {
                this.loadState.isLoading = false;
                this.flowContext.succeeded = true;
            }

            /// <summary>
            /// Sets both isLoading and the static HasError to true.
            /// </summary>
            internal void OnError11A(string error, bool flag)
            {
                this.loadState.isLoading = true;
                PurchaseFlow.HasError = true;
            }

            internal void OnResponseF(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            internal void OnError11B(string error, bool flag)
            {
                this.loadState.isLoading = true;
                PurchaseFlow.HasError = true;
            }

            /// <summary>
            /// Same writes as SetState01A: isLoading false, succeeded true.
            /// </summary>
            internal void SetState01B()
            {
                this.loadState.isLoading = false;
                this.flowContext.succeeded = true;
            }

            internal void SetState11C()
            {
                this.loadState.isLoading = true;
                this.flowContext.succeeded = true;
            }

            internal void OnResponseG(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            internal void StartLoadingF()
            {
                this.loadState.isLoading = true;
            }

            /// <summary>
            /// Same writes as SetState10A: isLoading true, succeeded false.
            /// </summary>
            internal void SetState10B()
            {
                this.loadState.isLoading = true;
                this.flowContext.succeeded = false;
            }

            internal void SetState01C()
            {
                this.loadState.isLoading = false;
                this.flowContext.succeeded = true;
            }

            internal void SetState01D()
            {
                this.loadState.isLoading = false;
                this.flowContext.succeeded = true;
            }

            internal void OnResponseH(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            internal void SetState11D()
            {
                this.loadState.isLoading = true;
                this.flowContext.succeeded = true;
            }

            internal void OnResponseI(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            internal void OnResponseJ(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            internal void SetState11E()
            {
                this.loadState.isLoading = true;
                this.flowContext.succeeded = true;
            }

            /// <summary>
            /// Same writes as OnError11A: isLoading true, HasError true.
            /// </summary>
            internal void OnError11C(string error, bool flag)
            {
                this.loadState.isLoading = true;
                PurchaseFlow.HasError = true;
            }

            internal void SetState10C()
            {
                this.loadState.isLoading = true;
                this.flowContext.succeeded = false;
            }

            internal void SetState01E()
            {
                this.loadState.isLoading = false;
                this.flowContext.succeeded = true;
            }

            /// <summary>
            /// Only clears isLoading, like StopLoadingA.
            /// </summary>
            internal void StopLoadingB()
            {
                this.loadState.isLoading = false;
            }

            /// <summary>
            /// Same writes as OnError01A: isLoading false, HasError true.
            /// </summary>
            internal void OnError01B(string error, bool flag)
            {
                this.loadState.isLoading = false;
                PurchaseFlow.HasError = true;
            }

            internal void StopLoadingC()
            {
                this.loadState.isLoading = false;
            }

            /// <summary>
            /// Forwards the response to HandleResponse with flowContext.requestId, onSuccess and
            /// onFailure.
            /// </summary>
            internal void OnResponseK(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            internal void OnResponseL(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            internal void OnResponseM(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            /// <summary>
            /// Forwards the response exactly as the other OnResponse methods do.
            /// </summary>
            internal void OnResponseN(object response)
            {
                PurchaseFlow.HandleResponse(this.flowContext.requestId, response, this.onSuccess, this.onFailure);
            }

            // Fields
            internal System.Action onSuccess;
            /// <summary>
            /// Action passed to HandleResponse as its failure path; CallbackScope never invokes it
            /// directly.
            /// </summary>
            internal System.Action onFailure;
            /// <summary>
            /// Enumerator that created this scope; no method shown here reads it.
            /// </summary>
            internal PurchaseFlow.CallbackEnumerator owner;
            /// <summary>
            /// Holds requestId, which is passed to HandleResponse, and succeeded, which the
            /// SetState methods write.
            /// </summary>
            internal PurchaseFlow.CallbackEnumerator.FlowContext flowContext;
            /// <summary>
            /// Holds isLoading, which every SetState, OnError and StartLoading or StopLoading
            /// method writes.
            /// </summary>
            internal PurchaseFlow.CallbackEnumerator.LoadState loadState;
        }
    }

    private sealed partial class InventoryQueryEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        // Fields
        internal System.Collections.Generic.Dictionary<string, int> PendingProducts;
        /// <summary>
        /// Snapshot of PendingProducts' keys, built just before each inventory query. Its length
        /// equals the key count at that moment.
        /// </summary>
        internal string[] ProductIds;
        /// <summary>
        /// Receives restoreScope.result once a MoveNextXxx run completes; it is skipped when null.
        /// It is also handed to the inner routine that MoveNext builds.
        /// </summary>
        internal System.Action<bool> OnCompleted;
        /// <summary>
        /// Last yielded value. Both Current properties and every GetCurrentObject method read it.
        /// The state machines set it to null whenever they yield.
        /// </summary>
        internal object Current;
        /// <summary>
        /// While true, a yielding MoveNextXxx does not store a resume state, so state stays -1 and
        /// the next call reaches the default case.
        /// </summary>
        internal bool disposed;
        /// <summary>
        /// Resume point for the MoveNextXxx methods. 0 starts or restarts the flow, 1 completes
        /// without waiting, 2 resumes the wait for the query, and -1 or any other value ends it.
        /// </summary>
        internal int state;
        /// <summary>
        /// Created fresh on every state-0 run; its result is what OnCompleted receives.
        /// </summary>
        private PurchaseFlow.InventoryQueryEnumerator.RestoreScope restoreScope;
        /// <summary>
        /// Holds the isLoading flag that the wait loop polls. The state machines raise it just
        /// before querying.
        /// </summary>
        private PurchaseFlow.InventoryQueryEnumerator.LoadingScope loadingScope;
        /// <summary>
        /// Gets the same restoreScope and loadingScope objects, so the query callbacks bound to it
        /// can reach the values the state machine reads later.
        /// </summary>
        private PurchaseFlow.InventoryQueryEnumerator.CallbackScopeLink callbackLink;

        // The readable copy of this flow is RestorePendingProducts; this enumerator runs it.
        private IEnumerator routine;
        /// <summary>
        /// Builds the inner routine on the first call only, then reuses it. Each call advances that
        /// routine one step and copies its Current into this enumerator's Current, so Unity sees
        /// the routine's yields. It does not touch state or disposed.
        /// </summary>
        public bool MoveNext() { routine ??= RestorePendingProducts(PendingProducts, OnCompleted); bool more = routine.MoveNext(); Current = routine.Current; return more; }

        // Methods
        public bool MoveNextLoadPurchases()
        {
            // Reads the resume point, then marks the enumerator finished. If the code leaves
            // without storing a new state, or throws, the next call ends it. The uint cast sends
            // -1 to 4294967295, which falls into default.
            uint step = ((uint)this.state);
            this.state = -1;
            bool awaitQuery = false;

            switch (step)
            {
                case 0:
                {
                    this.restoreScope = new RestoreScope();
                    this.restoreScope.owner = this;
                    this.restoreScope.result = true;
                    // While another purchase step is waiting, this method yields null and keeps
                    // state 0. The next call then re-runs the whole start, including a new
                    // RestoreScope.
                    if (PurchaseFlow.IsWaiting())
                    {
                        this.restoreScope.result = false;
                        this.Current = null;
                        if (!this.disposed)
                        {
                            this.state = 0;
                        }
                        return true;
                    }
                    this.loadingScope = new LoadingScope();
                    this.loadingScope.owner = this;
                    this.loadingScope.isLoading = false;
                    // With no pending products, awaitQuery stays false, so the switch exits
                    // straight to completion: OnCompleted(true) runs and the method returns false.
                    if (this.PendingProducts != null)
                    {
                        this.callbackLink = new CallbackScopeLink();
                        this.callbackLink.owner = this;
                        this.callbackLink.restoreScope = this.restoreScope;
                        this.callbackLink.loadingScope = this.loadingScope;
                        // The indicator is shown before the busy check, and isLoading is raised so
                        // the wait below holds until a callback clears it.
                        ScreenManager.LoadingShow();
                        this.loadingScope.isLoading = true;
                        // Another query is in progress. The method logs, notifies
                        // PurchaseFlow.OnFailed if it is set, and returns false without calling
                        // OnCompleted.
                        if (PurchaseFlow.IsBusy)
                        {
                            DebugLog.Log("userNickname");
                            if (PurchaseFlow.OnFailed != null)
                            {
                                PurchaseFlow.OnFailed();
                            }
                            return false;
                        }
                        PurchaseFlow.IsBusy = false;
                        // Copies the keys into an array sized to their count, e.g. three keys fill
                        // indices 0 to 2. Later changes to the dictionary do not alter what
                        // QueryInventory received.
                        this.ProductIds = new string[this.PendingProducts.Keys.Count];
                        this.PendingProducts.Keys.CopyTo(this.ProductIds, 0);
                        // The actions are stored on callbackLink before the query starts, so they
                        // are in place if BillingManager calls back immediately.
                        this.callbackLink.onSuccess = new System.Action(this.callbackLink.OnSuccessA);
                        this.callbackLink.onFailure = new System.Action(this.callbackLink.OnFailureA);
                        SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.ProductIds, new System.Action<object>(this.callbackLink.OnInventoryA), new System.Action<string, bool>(this.callbackLink.OnErrorA));
                        awaitQuery = true;
                    }
                    break;
                }
                // Resuming at 1 skips the wait and goes straight to OnCompleted.
                case 1:
                {
                    break;
                }
                // Resuming at 2 goes back to polling the loading flag.
                case 2:
                {
                    awaitQuery = true;
                    break;
                }
                default:
                {
                    return false;
                }
            }

            if (awaitQuery)
            {
                // Keeps yielding null for as long as the query callbacks leave isLoading set.
                if (this.loadingScope.isLoading)
                {
                    this.Current = null;
                    if (!this.disposed)
                    {
                        this.state = 7;
                    }
                    return true;
                }
                // Runs only once the wait has ended, to close the indicator raised at the start.
                ScreenManager.LoadingSubCount();
            }
            // Passes the final result, which callbacks may have changed through
            // callbackLink.restoreScope.
            if (this.OnCompleted != null)
            {
                this.OnCompleted(this.restoreScope.result);
            }
            this.state = -1;
            return false;
        }

        /// <summary>
        /// Ends the state machine: state -1 reaches default on the next call, and disposed stops
        /// later yields from storing a resume point.
        /// </summary>
        public void MarkDisposed()
        {
            this.disposed = true;
            this.state = -1;
        }

        /// <summary>
        /// Same flow as MoveNextLoadPurchases, but it uses LoadingBegin and LoadingClear, marks
        /// PurchaseFlow busy, and binds the B variants of the callbacks.
        /// </summary>
        public bool MoveNextRestorePurchases()
        {
            uint step = ((uint)this.state);
            this.state = -1;
            bool awaitQuery = false;

            switch (step)
            {
                case 0:
                {
                    this.restoreScope = new RestoreScope();
                    this.restoreScope.owner = this;
                    this.restoreScope.result = true;
                    if (PurchaseFlow.IsWaiting())
                    {
                        this.restoreScope.result = true;
                        this.Current = null;
                        if (!this.disposed)
                        {
                            this.state = 1;
                        }
                        return false;
                    }
                    this.loadingScope = new LoadingScope();
                    this.loadingScope.owner = this;
                    this.loadingScope.isLoading = false;
                    if (this.PendingProducts != null)
                    {
                        this.callbackLink = new CallbackScopeLink();
                        this.callbackLink.owner = this;
                        this.callbackLink.restoreScope = this.restoreScope;
                        this.callbackLink.loadingScope = this.loadingScope;
                        ScreenManager.LoadingBegin();
                        this.loadingScope.isLoading = true;
                        if (PurchaseFlow.IsBusy)
                        {
                            DebugLog.LogWarning("option_gameoption_section_notice_BP");
                            if (PurchaseFlow.OnFailed != null)
                            {
                                PurchaseFlow.OnFailed();
                            }
                            return false;
                        }
                        // Sets the shared busy flag before querying. A second flow started
                        // meanwhile then takes the IsBusy guard in any of these state machines and
                        // ends early.
                        PurchaseFlow.IsBusy = true;
                        this.ProductIds = new string[this.PendingProducts.Keys.Count];
                        this.PendingProducts.Keys.CopyTo(this.ProductIds, 0);
                        this.callbackLink.onSuccess = new System.Action(this.callbackLink.OnSuccessB);
                        this.callbackLink.onFailure = new System.Action(this.callbackLink.OnFailureB);
                        // OnErrorA is the same error handler that MoveNextLoadPurchases binds;
                        // only the inventory and success and failure handlers differ.
                        SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.ProductIds, new System.Action<object>(this.callbackLink.OnInventoryB), new System.Action<string, bool>(this.callbackLink.OnErrorA));
                        awaitQuery = true;
                    }
                    break;
                }
                case 1:
                {
                    break;
                }
                case 2:
                {
                    awaitQuery = true;
                    break;
                }
                default:
                {
                    return false;
                }
            }

            if (awaitQuery)
            {
                if (this.loadingScope.isLoading)
                {
                    this.Current = null;
                    if (!this.disposed)
                    {
                        this.state = 5;
                    }
                    return false;
                }
                // Clears the indicator begun with LoadingBegin once the wait ends.
                ScreenManager.LoadingClear();
            }
            if (this.OnCompleted != null)
            {
                this.OnCompleted(this.restoreScope.result);
            }
            this.state = -1;
            return false;
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void ThrowNotSupportedA()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returns the last yielded value, like the Current properties.
        /// </summary>
        private object GetCurrentObjectA()
        {
            return this.Current;
        }

        /// <summary>
        /// Variant whose result starts false and whose indicator uses LoadingAddCount and
        /// LoadingSubCount. Its callbacks are the C variants and OnErrorB.
        /// </summary>
        public bool MoveNextConsumePurchases()
        {
            uint step = ((uint)this.state);
            this.state = -1;
            bool awaitQuery = false;

            switch (step)
            {
                case 0:
                {
                    this.restoreScope = new RestoreScope();
                    this.restoreScope.owner = this;
                    // Starts from false, so OnCompleted reports false unless a callback sets
                    // result through callbackLink.
                    this.restoreScope.result = false;
                    if (PurchaseFlow.IsWaiting())
                    {
                        this.restoreScope.result = false;
                        this.Current = null;
                        if (!this.disposed)
                        {
                            this.state = 1;
                        }
                        return true;
                    }
                    this.loadingScope = new LoadingScope();
                    this.loadingScope.owner = this;
                    this.loadingScope.isLoading = true;
                    if (this.PendingProducts != null)
                    {
                        this.callbackLink = new CallbackScopeLink();
                        this.callbackLink.owner = this;
                        this.callbackLink.restoreScope = this.restoreScope;
                        this.callbackLink.loadingScope = this.loadingScope;
                        // Adds one to the loading counter; LoadingSubCount after the wait takes it
                        // back off.
                        ScreenManager.LoadingAddCount();
                        this.loadingScope.isLoading = false;
                        if (PurchaseFlow.IsBusy)
                        {
                            DebugLog.LogError("targetUserId");
                            if (PurchaseFlow.OnFailed != null)
                            {
                                PurchaseFlow.OnFailed();
                            }
                            return true;
                        }
                        PurchaseFlow.IsBusy = true;
                        this.ProductIds = new string[this.PendingProducts.Keys.Count];
                        this.PendingProducts.Keys.CopyTo(this.ProductIds, 1);
                        this.callbackLink.onSuccess = new System.Action(this.callbackLink.OnSuccessC);
                        this.callbackLink.onFailure = new System.Action(this.callbackLink.OnFailureC);
                        SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.ProductIds, new System.Action<object>(this.callbackLink.OnInventoryC), new System.Action<string, bool>(this.callbackLink.OnErrorB));
                        awaitQuery = true;
                    }
                    break;
                }
                case 1:
                {
                    break;
                }
                case 2:
                {
                    awaitQuery = true;
                    break;
                }
                default:
                {
                    return true;
                }
            }

            if (awaitQuery)
            {
                if (this.loadingScope.isLoading)
                {
                    this.Current = null;
                    if (!this.disposed)
                    {
                        this.state = 0;
                    }
                    return true;
                }
                // Decrements the counter raised by LoadingAddCount at the start.
                ScreenManager.LoadingSubCount();
            }
            if (this.OnCompleted != null)
            {
                this.OnCompleted(this.restoreScope.result);
            }
            this.state = -1;
            return true;
        }

        // Properties
        object System.Collections.IEnumerator.Current
        {
            // Hides the getter from debugger stepping. It returns the same Current field as the
            // generic property.
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }

        /// <summary>
        /// Ownership-check variant: its result starts false and it uses LoadingBegin with
        /// LoadingSubCount. It shares OnInventoryC with MoveNextConsumePurchases but binds
        /// OnSuccessD and OnFailureD.
        /// </summary>
        public bool MoveNextCheckOwnership()
        {
            uint step = ((uint)this.state);
            this.state = -1;
            bool awaitQuery = false;

            switch (step)
            {
                case 0:
                {
                    this.restoreScope = new RestoreScope();
                    this.restoreScope.owner = this;
                    this.restoreScope.result = false;
                    // Yields and leaves the result false while PurchaseFlow reports it is waiting.
                    if (PurchaseFlow.IsWaiting())
                    {
                        this.restoreScope.result = false;
                        this.Current = null;
                        if (!this.disposed)
                        {
                            this.state = 1;
                        }
                        return true;
                    }
                    this.loadingScope = new LoadingScope();
                    this.loadingScope.owner = this;
                    this.loadingScope.isLoading = true;
                    if (this.PendingProducts != null)
                    {
                        this.callbackLink = new CallbackScopeLink();
                        this.callbackLink.owner = this;
                        this.callbackLink.restoreScope = this.restoreScope;
                        this.callbackLink.loadingScope = this.loadingScope;
                        ScreenManager.LoadingBegin();
                        this.loadingScope.isLoading = true;
                        if (PurchaseFlow.IsBusy)
                        {
                            DebugLog.LogInfo("_OutlineColor");
                            if (PurchaseFlow.OnFailed != null)
                            {
                                PurchaseFlow.OnFailed();
                            }
                            return false;
                        }
                        PurchaseFlow.IsBusy = true;
                        this.ProductIds = new string[this.PendingProducts.Keys.Count];
                        this.PendingProducts.Keys.CopyTo(this.ProductIds, 1);
                        this.callbackLink.onSuccess = new System.Action(this.callbackLink.OnSuccessD);
                        this.callbackLink.onFailure = new System.Action(this.callbackLink.OnFailureD);
                        // The response goes to OnInventoryC, the same handler the consume flow
                        // uses; the success and failure actions set above tell the two flows
                        // apart.
                        SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.ProductIds, new System.Action<object>(this.callbackLink.OnInventoryC), new System.Action<string, bool>(this.callbackLink.OnErrorA));
                        awaitQuery = true;
                    }
                    break;
                }
                case 1:
                {
                    break;
                }
                case 2:
                {
                    awaitQuery = true;
                    break;
                }
                default:
                {
                    return false;
                }
            }

            if (awaitQuery)
            {
                if (this.loadingScope.isLoading)
                {
                    this.Current = null;
                    if (!this.disposed)
                    {
                        this.state = 7;
                    }
                    return true;
                }
                // Lowers the loading count once the wait is over.
                ScreenManager.LoadingSubCount();
            }
            if (this.OnCompleted != null)
            {
                this.OnCompleted(this.restoreScope.result);
            }
            this.state = -1;
            return false;
        }

        /// <summary>
        /// Lets later yields store their resume state again. It also resets state to -1, so the
        /// machine stays finished until state is set elsewhere.
        /// </summary>
        public void ClearDisposed()
        {
            this.disposed = false;
            this.state = -1;
        }

        private object GetCurrentObjectB()
        {
            return this.Current;
        }

        private object GetCurrentObjectC()
        {
            return this.Current;
        }

        /// <summary>
        /// Generic IEnumerator&lt;object&gt; view of the same Current field.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }

        /// <summary>
        /// Same effect as Dispose: disposed is set and state becomes -1.
        /// </summary>
        public void MarkDisposedThird()
        {
            this.disposed = true;
            this.state = -1;
        }

        private object GetCurrentObjectD()
        {
            return this.Current;
        }

        private object GetCurrentObjectE()
        {
            return this.Current;
        }

        /// <summary>
        /// Standard IDisposable end: the MoveNextXxx machines stop at their next call. The inner
        /// routine used by MoveNext is not touched.
        /// </summary>
        [DebuggerHidden]
        public void Dispose()
        {
            this.disposed = true;
            this.state = -1;
        }

        /// <summary>
        /// Variant whose result starts true; it uses LoadingBegin and LoadingReset and binds
        /// OnSuccessE, OnFailureC, OnInventoryD and OnErrorB.
        /// </summary>
        public bool MoveNextOpenLoadUrl()
        {
            uint step = ((uint)this.state);
            this.state = -1;
            bool awaitQuery = false;

            switch (step)
            {
                case 0:
                {
                    this.restoreScope = new RestoreScope();
                    this.restoreScope.owner = this;
                    this.restoreScope.result = true;
                    // While waiting, this method sets the result to false and keeps state 0, so
                    // the next call restarts the flow and resets the result to true.
                    if (PurchaseFlow.IsWaiting())
                    {
                        this.restoreScope.result = false;
                        this.Current = null;
                        if (!this.disposed)
                        {
                            this.state = 0;
                        }
                        return true;
                    }
                    this.loadingScope = new LoadingScope();
                    this.loadingScope.owner = this;
                    this.loadingScope.isLoading = false;
                    if (this.PendingProducts != null)
                    {
                        this.callbackLink = new CallbackScopeLink();
                        this.callbackLink.owner = this;
                        this.callbackLink.restoreScope = this.restoreScope;
                        this.callbackLink.loadingScope = this.loadingScope;
                        ScreenManager.LoadingBegin();
                        this.loadingScope.isLoading = true;
                        if (PurchaseFlow.IsBusy)
                        {
                            DebugLog.LogInfo("https://load.game.example");
                            if (PurchaseFlow.OnFailed != null)
                            {
                                PurchaseFlow.OnFailed();
                            }
                            return true;
                        }
                        // Takes the shared busy flag before querying, like the other variants that
                        // set it.
                        PurchaseFlow.IsBusy = true;
                        this.ProductIds = new string[this.PendingProducts.Keys.Count];
                        this.PendingProducts.Keys.CopyTo(this.ProductIds, 0);
                        this.callbackLink.onSuccess = new System.Action(this.callbackLink.OnSuccessE);
                        this.callbackLink.onFailure = new System.Action(this.callbackLink.OnFailureC);
                        SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.ProductIds, new System.Action<object>(this.callbackLink.OnInventoryD), new System.Action<string, bool>(this.callbackLink.OnErrorB));
                        awaitQuery = true;
                    }
                    break;
                }
                case 1:
                {
                    break;
                }
                case 2:
                {
                    awaitQuery = true;
                    break;
                }
                default:
                {
                    return true;
                }
            }

            if (awaitQuery)
            {
                if (this.loadingScope.isLoading)
                {
                    this.Current = null;
                    if (!this.disposed)
                    {
                        this.state = 6;
                    }
                    return true;
                }
                // Resets the loading indicator once the wait ends, rather than lowering a count.
                ScreenManager.LoadingReset();
            }
            if (this.OnCompleted != null)
            {
                this.OnCompleted(this.restoreScope.result);
            }
            this.state = -1;
            return true;
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void ThrowNotSupportedB()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Same effect as Dispose.
        /// </summary>
        public void MarkDisposedAgain()
        {
            this.disposed = true;
            this.state = -1;
        }

        /// <summary>
        /// The enumerator cannot be rewound; a fresh instance is needed to run a flow again.
        /// </summary>
        [DebuggerHidden]
        public void Reset()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Same effect as ClearDisposed.
        /// </summary>
        public void ClearDisposedAgain()
        {
            this.disposed = false;
            this.state = -1;
        }

        /// <summary>
        /// Returns the Current field.
        /// </summary>
        private object GetCurrentObjectF()
        {
            return this.Current;
        }

        private object GetCurrentObjectG()
        {
            return this.Current;
        }

        private object GetCurrentObjectH()
        {
            return this.Current;
        }

        /// <summary>
        /// Same effect as ClearDisposed: disposed becomes false and state becomes -1.
        /// </summary>
        public void ClearDisposedThird()
        {
            this.disposed = false;
            this.state = -1;
        }
    }
}
