/*
 * A hand-written iterator state machine runs a purchase inventory check. It either applies a
 * cached name or asks BillingManager for inventory. On entry, State selects where to resume. State
 * 0 builds a FlowContext. If the cache is usable, the first stored entry is applied, null is
 * yielded once, and the next step reports completion. Otherwise a LoadState and a CallbackScope
 * are created, both sharing the context, a loading screen begins, and inventory is queried for
 * every key in NameToIndex. ContinueWaiting either yields or ends the loading screen and passes
 * Context.succeeded to OnCompleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public static partial class PurchaseFlow
{
    private sealed partial class CallbackEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Copied into the context as its request id and compared against
        /// PurchaseFlow.LastRequestId on the cache path.
        /// </summary>
        internal ulong Flags;
        /// <summary>
        /// Its keys become the product names queried, and a null map skips the query and reports
        /// completion immediately.
        /// </summary>
        internal Dictionary<string, int> NameToIndex;
        internal Action<bool> OnCompleted;
        internal int State;
        private object CurrentValue;
        private bool IsCancelled;
        private FlowContext Context;
        private LoadState Loading;
        private CallbackScope Callbacks;
        private ArrayList Items;
        private string[] Names;

        public bool MoveNext() => MoveNext36();
        public object Current => CurrentValue;

        public bool MoveNext36()
        {
            int state = State;
            // Cleared before dispatch, so any path that sets no new state makes the following
            // MoveNext return false through the default case.
            State = -1;
            switch (state)
            {
                case 0:
                    Context = new FlowContext();
                    Context.owner = this;
                    Context.requestId = Flags;
                    Context.succeeded = false;
                    if (PurchaseFlow.CanUseCache())
                    {
                        Items = new ArrayList();
                        // The list is filled by reference, and only its first element is used,
                        // cast to string.
                        DataStorage.ReadList(PurchaseFlow.ConfigPath, "raid_boss_type", ref Items, true);
                        if (Items.Count > 0)
                        {
                            PurchaseFlow.IsFromCache = false;
                            string cachedName = (string)Items[0];
                            PurchaseFlow.ApplyCachedName(cachedName);
                            if (PurchaseFlow.LastRequestId == Context.requestId)
                            {
                                Context.succeeded = false;
                            }
                        }
                        CurrentValue = null;
                        // After Dispose, State stays -1, so the next call ends without invoking
                        // OnCompleted.
                        if (!IsCancelled)
                        {
                            State = 1;
                        }
                        return true;
                    }
                    // Leaving the switch sends state 0 on to the live inventory query below when
                    // the cache cannot be used.
                    break;
                case 1:
                    NotifyCompleted();
                    return false;
                case 2:
                    return ContinueWaiting();
                default:
                    return false;
            }

            Loading = new LoadState();
            Loading.owner = this;
            Loading.isLoading = true;
            if (NameToIndex == null)
            {
                NotifyCompleted();
                return false;
            }
            Callbacks = new CallbackScope();
            Callbacks.owner = this;
            Callbacks.flowContext = Context;
            Callbacks.loadState = Loading;
            ScreenManager.BeginLoading();
            Loading.isLoading = false;
            if (PurchaseFlow.IsBusy)
            {
                DebugLog.Warning("bgm");
                if (PurchaseFlow.OnFailed != null)
                {
                    PurchaseFlow.OnFailed.Invoke();
                }
                return false;
            }
            PurchaseFlow.IsBusy = false;
            // The keys are copied into an array in dictionary enumeration order, because
            // QueryInventory receives a string array.
            Names = new string[NameToIndex.Keys.Count];
            NameToIndex.Keys.CopyTo(Names, 0);
            Callbacks.onSuccess = new Action(Callbacks.FinishSuccess);
            Callbacks.onFailure = new Action(Callbacks.FinishFailure);
            // Both callbacks are bound to the CallbackScope, which holds the same Context and
            // Loading objects that ContinueWaiting and NotifyCompleted read.
            SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(Names, new Action<object>(Callbacks.OnInventoryLoaded), new Action<string, bool>(Callbacks.OnInventoryError));
            return ContinueWaiting();
        }

        private bool ContinueWaiting()
        {
            // While loading is still flagged, null is yielded and state 5 is recorded, unless the
            // enumerator was disposed.
            if (Loading.isLoading)
            {
                CurrentValue = null;
                if (!IsCancelled)
                {
                    State = 5;
                }
                return true;
            }
            ScreenManager.EndLoading();
            NotifyCompleted();
            return false;
        }

        private void NotifyCompleted()
        {
            if (OnCompleted != null)
            {
                OnCompleted.Invoke(Context.succeeded);
            }
            // Marks the machine finished, so further MoveNext calls return false.
            State = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            // Sets the cancel flag, so a pending yield will not set a resume state.
            IsCancelled = true;
            State = -1;
        }
    }
}
