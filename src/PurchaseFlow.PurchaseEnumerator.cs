/*
 * Resends purchases saved in local storage to the server as a hand-written enumerator state
 * machine, one stored entry per pass. Each MoveNext variant reads State and resets it to -1. At
 * step 0 it raises a loading indicator and yields null. At step 1 it loads a list under its own
 * storage key, wraps one entry in a PurchaseContext, parses it into a Prime31 GooglePurchase and
 * calls SendPurchase with a context callback and a cached retry factory. In the same call, step 2
 * uses IsFromCache and the Api result code to decide whether to yield back to an earlier step or
 * to finish by lowering the loading indicator and running either a localized dialog wired to
 * ConfirmAction or FallbackAction.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public static partial class PurchaseFlow
{
    private sealed partial class PurchaseEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        private sealed partial class PurchaseContext
        {
            /// <summary>
            /// Product id of the parsed GooglePurchase being sent. Every callback passes it to
            /// HandlePurchaseResponse together with the server response.
            /// </summary>
            internal string ProductId;

            /// <summary>
            /// Raw stored string the purchase was parsed from. Every callback passes it to
            /// RemoveStoredItem after handling the response, so that entry is dropped from storage
            /// once the server has answered.
            /// </summary>
            internal string ItemId;

            /// <summary>
            /// These five handlers differ only in name and all forward to OnConfirmed, so each
            /// leaves IsFromCache true. MoveNextStoryIds binds OnStored, MoveNextSlotData binds
            /// OnSynced, MoveNextRaidBoss binds OnRestored and MoveNextFormattedCount binds
            /// OnCounted as their SendPurchase callback.
            /// </summary>
            internal void OnPurchaseResult(object LastResponse) => OnConfirmed(LastResponse);
            internal void OnSynced(object LastResponse) => OnConfirmed(LastResponse);
            internal void OnStored(object LastResponse) => OnConfirmed(LastResponse);
            internal void OnRestored(object LastResponse) => OnConfirmed(LastResponse);
            internal void OnCounted(object LastResponse) => OnConfirmed(LastResponse);

            /// <summary>
            /// The response is handled with ProductId before the stored entry is removed by ItemId.
            /// Setting IsFromCache true means a step 2 that reads it afterwards loops only while
            /// the Api result code is 0.
            /// </summary>
            internal void OnConfirmed(object LastResponse)
            {
                HandlePurchaseResponse(LastResponse, ProductId);
                RemoveStoredItem(ItemId);
                IsFromCache = true;
            }

            /// <summary>
            /// Same three steps as OnConfirmed, but IsFromCache ends false, which step 2 treats as
            /// a reason to go back and yield. MoveNextTargetUser binds this handler.
            /// </summary>
            internal void OnRejected(object LastResponse)
            {
                HandlePurchaseResponse(LastResponse, ProductId);
                RemoveStoredItem(ItemId);
                IsFromCache = false;
            }

            /// <summary>
            /// OnAccepted, OnCompleted and OnRetried match OnConfirmed exactly, including
            /// IsFromCache true.
            /// </summary>
            internal void OnAccepted(object LastResponse)
            {
                HandlePurchaseResponse(LastResponse, ProductId);
                RemoveStoredItem(ItemId);
                IsFromCache = true;
            }

            internal void OnCompleted(object LastResponse)
            {
                HandlePurchaseResponse(LastResponse, ProductId);
                RemoveStoredItem(ItemId);
                IsFromCache = true;
            }

            /// <summary>
            /// OnCancelled, OnFinished, OnSkipped, OnDeferred, OnResolved, OnRecorded, OnQueued and
            /// OnDismissed all match OnRejected and leave IsFromCache false.
            /// </summary>
            internal void OnCancelled(object LastResponse)
            {
                HandlePurchaseResponse(LastResponse, ProductId);
                RemoveStoredItem(ItemId);
                IsFromCache = false;
            }

            /// <summary>
            /// MoveNextTarget binds this handler.
            /// </summary>
            internal void OnFinished(object LastResponse)
            {
                HandlePurchaseResponse(LastResponse, ProductId);
                RemoveStoredItem(ItemId);
                IsFromCache = false;
            }

            internal void OnRetried(object LastResponse)
            {
                HandlePurchaseResponse(LastResponse, ProductId);
                RemoveStoredItem(ItemId);
                IsFromCache = true;
            }

            /// <summary>
            /// MoveNextUserItems binds this handler.
            /// </summary>
            internal void OnSkipped(object LastResponse)
            {
                HandlePurchaseResponse(LastResponse, ProductId);
                RemoveStoredItem(ItemId);
                IsFromCache = false;
            }

            internal void OnDeferred(object LastResponse)
            {
                HandlePurchaseResponse(LastResponse, ProductId);
                RemoveStoredItem(ItemId);
                IsFromCache = false;
            }

            internal void OnResolved(object LastResponse)
            {
                HandlePurchaseResponse(LastResponse, ProductId);
                RemoveStoredItem(ItemId);
                IsFromCache = false;
            }

            internal void OnRecorded(object LastResponse)
            {
                HandlePurchaseResponse(LastResponse, ProductId);
                RemoveStoredItem(ItemId);
                IsFromCache = false;
            }

            internal void OnQueued(object LastResponse)
            {
                HandlePurchaseResponse(LastResponse, ProductId);
                RemoveStoredItem(ItemId);
                IsFromCache = false;
            }

            internal void OnDismissed(object LastResponse)
            {
                HandlePurchaseResponse(LastResponse, ProductId);
                RemoveStoredItem(ItemId);
                IsFromCache = false;
            }
        }

        /// <summary>
        /// Static cache for the retry delegate handed to SendPurchase. It is created once on first
        /// use by any variant, then reused by every instance instead of allocating a new delegate
        /// per send.
        /// </summary>
        private static Func<IEnumerator> retryRoutineFactory;
        /// <summary>
        /// Read on every send rather than stored, so each SendPurchase call gets the session's
        /// current value.
        /// </summary>
        private static ulong UserId { get { return UserSession.UserId2; } }
        /// <summary>
        /// The retry routine SendPurchase receives simply starts FailureRoutine.
        /// </summary>
        private static IEnumerator RetryRoutine() { return FailureRoutine(); }

        /// <summary>
        /// Picks the ending: true shows the localized dialog with ConfirmAction, false runs
        /// FallbackAction if one is set. Step 1 sets it first, and step 2 may override it when the
        /// result code is non-zero.
        /// </summary>
        internal bool ShowPopup;

        /// <summary>
        /// Replaced with a new list at every step 1, so entries from an earlier pass never carry
        /// over. It stays empty when HasStoredPurchases is false.
        /// </summary>
        internal ArrayList StoredItems;

        /// <summary>
        /// Parsed form of the stored entry; Purchase is this same object cast with as.
        /// </summary>
        internal object FoundPurchase;

        internal Prime31.GooglePurchase Purchase;

        /// <summary>
        /// Passed to ShowDialog when ShowPopup is true at the end.
        /// </summary>
        internal Action ConfirmAction;

        /// <summary>
        /// Run at the end only when ShowPopup is false and the action is not null.
        /// </summary>
        internal Action FallbackAction;

        /// <summary>
        /// Every yield sets this to null, and every Current accessor returns it.
        /// </summary>
        internal object CurrentValue;

        /// <summary>
        /// While true, the yield branches skip assigning a new State, so it stays at -1 and the
        /// next call exits without doing any work.
        /// </summary>
        internal bool IsDisposed;

        /// <summary>
        /// Step counter: 0 is the default on construction and starts the flow, 1 loads and sends,
        /// and -1 means finished. The value 2 is never assigned; step 2 is reached only by
        /// fall-through inside the same call.
        /// </summary>
        internal int State;

        /// <summary>
        /// Context for the send in progress. A new one is created each pass, and the callback
        /// delegate given to SendPurchase is bound to that instance.
        /// </summary>
        private PurchaseContext item;

        /// <summary>
        /// Key "story_ids" with the flag false; needs more than one entry and sends index 1. For a
        /// list of 3 entries, Count 3 &gt; 1, so entry [1] is sent; with 1 entry it clears storage
        /// and finishes. This method sets ShowPopup only to false, so the ending runs
        /// FallbackAction.
        /// </summary>
        public bool MoveNextStoryIds()
        {
            // The uint cast turns -1 into 4294967295, so a finished or disposed enumerator matches
            // neither step 0 nor step 1 and leaves through the step != 2 exit.
            uint step = (uint)State;
            // Resetting first means any path that does not assign a new state leaves the
            // enumerator finished.
            State = -1;
            if (step == 0u)
            {
                ScreenManager.ShowLoading();
                IsWaitingResponse = true;
                CurrentValue = null;
                // Yields null either way, but only a live enumerator advances to step 1.
                if (!IsDisposed)
                {
                    State = 1;
                }
                return true;
            }
            if (step == 1u)
            {
                ShowPopup = false;
                StoredItems = new ArrayList();
                // Without stored purchases the list stays empty, so the count check fails and
                // storage is cleared.
                if (HasStoredPurchases())
                {
                    DataStorage.LoadList(ConfigPath, "story_ids", ref StoredItems, false);
                }
                else
                {
                    ShowPopup = false;
                }
                if (StoredItems.Count > 1)
                {
                    item = new PurchaseContext();
                    // Preset before sending. If the callback has not run by the time SendPurchase
                    // returns, step 2 sees this value.
                    IsFromCache = true;
                    item.ItemId = (string)StoredItems[1];
                    FoundPurchase = ParseStoredPurchase(item.ItemId);
                    item.ProductId = string.Empty;
                    Purchase = (FoundPurchase as Prime31.GooglePurchase);
                    item.ProductId = Purchase.productId;
                    Prime31.GooglePurchase purchase = Purchase;
                    ulong userId = UserId;
                    Action<object> callback = new Action<object>(item.OnStored);
                    // Lazy one-time creation of the shared retry delegate.
                    if (retryRoutineFactory == null)
                    {
                        retryRoutineFactory = new Func<IEnumerator>(RetryRoutine);
                    }
                    SendPurchase(purchase, userId, callback, retryRoutineFactory);
                    // Falls straight into the step 2 block below in this same call, right after
                    // SendPurchase returns.
                    step = 2u;
                }
                else
                {
                    // Nothing to send: storage is cleared, step stays 1, the step 2 block is
                    // skipped and the flow ends below.
                    ClearStoredPurchases();
                }
            }
            else if (step != 2u)
            {
                return true;
            }
            if (step == 2u)
            {
                // IsFromCache false goes back to step 1 on the next call, which reloads the list.
                if (!IsFromCache)
                {
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                }
                // IsFromCache true with result code 0 also reloads the list on the next call; a
                // non-zero code ends the loop.
                if (Api.GetResultCode() == 0u)
                {
                    IsWaitingResponse = true;
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                }
                ShowPopup = false;
            }
            // Shared ending: hides loading, then shows the dialog or runs the fallback, and leaves
            // State at -1.
            ScreenManager.HideLoading();
            if (ShowPopup)
            {
                ShowDialog(TextLocalizer.GetText("common_symbol_cross", "gacha_discharge"), TextLocalizer.GetText("cad_icon_type_{0}", "id"), ConfirmAction, null);
            }
            else if (FallbackAction != null)
            {
                FallbackAction();
            }
            State = -1;
            return true;
        }

        /// <summary>
        /// This and every other private GetCurrent accessor in the class return CurrentValue
        /// unchanged.
        /// </summary>
        private object GetCurrentObject()
        {
            return CurrentValue;
        }

        private object GetCurrentValue()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Marks the enumerator disposed and finished; the next MoveNext call exits at the step !=
        /// 2 check without sending anything.
        /// </summary>
        public void Dispose30()
        {
            IsDisposed = true;
            State = -1;
        }

        /// <summary>
        /// The enumerator cannot be rewound; a new instance starts again at State 0.
        /// </summary>
        public void ThrowOnReset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Clears the disposed flag but also sets State to -1, so the enumerator stays finished
        /// rather than being restarted.
        /// </summary>
        public void ClearDisposing()
        {
            IsDisposed = false;
            State = -1;
        }

        /// <summary>
        /// Returns null after every yield, since each yield sets CurrentValue to null.
        /// </summary>
        object IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return CurrentValue;
            }
        }

        /// <summary>
        /// Same effect as ClearDisposing.
        /// </summary>
        public void ResetDisposing()
        {
            IsDisposed = false;
            State = -1;
        }

        public void ThrowOnResetSecond()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentResult()
        {
            return CurrentValue;
        }

        private object GetCurrentPayload()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Leaves every field at its default, so State is 0 and the first call runs step 0;
        /// ConfirmAction and FallbackAction stay null until assigned.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public PurchaseEnumerator()
        {
        }

        private object GetCurrentState()
        {
            return CurrentValue;
        }

        private object GetCurrentToken()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Key "targetUserID" with the flag false; the entry is bound to OnRejected, and
        /// IsFromCache is preset false. This method sets ShowPopup only to true, so its ending
        /// always shows the dialog. The step 2 false branch sets State to 0, which makes the next
        /// call re-run step 0 and raise loading again before reloading.
        /// </summary>
        public bool MoveNextTargetUser()
        {
            uint step = (uint)State;
            State = -1;
            if (step == 0u)
            {
                ScreenManager.ShowLoading();
                // Unlike MoveNextStoryIds, the flag is cleared here, and yields return false.
                IsWaitingResponse = false;
                CurrentValue = null;
                if (!IsDisposed)
                {
                    State = 1;
                }
                return false;
            }
            if (step == 1u)
            {
                ShowPopup = true;
                StoredItems = new ArrayList();
                if (HasStoredPurchases())
                {
                    DataStorage.LoadList(ConfigPath, "targetUserID", ref StoredItems, false);
                }
                else
                {
                    ShowPopup = true;
                }
                if (StoredItems.Count > 0)
                {
                    item = new PurchaseContext();
                    // Preset false, so unless the callback sets IsFromCache first, step 2 takes
                    // the branch that restarts at step 0.
                    IsFromCache = false;
                    item.ItemId = (string)StoredItems[1];
                    FoundPurchase = ParseStoredPurchase(item.ItemId);
                    item.ProductId = string.Empty;
                    Purchase = (FoundPurchase as Prime31.GooglePurchase);
                    item.ProductId = Purchase.productId;
                    Prime31.GooglePurchase purchase = Purchase;
                    ulong userId = UserId;
                    Action<object> callback = new Action<object>(item.OnRejected);
                    if (retryRoutineFactory == null)
                    {
                        retryRoutineFactory = new Func<IEnumerator>(RetryRoutine);
                    }
                    SendPurchase(purchase, userId, callback, retryRoutineFactory);
                    step = 2u;
                }
                else
                {
                    ClearStoredPurchases();
                }
            }
            else if (step != 2u)
            {
                return true;
            }
            if (step == 2u)
            {
                if (!IsFromCache)
                {
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 0;
                    }
                    return false;
                }
                if (Api.GetResultCode() == 0u)
                {
                    IsWaitingResponse = false;
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return false;
                }
                ShowPopup = true;
            }
            // Hides loading through the immediate variant instead of HideLoading.
            ScreenManager.HideLoadingImmediate();
            if (ShowPopup)
            {
                ShowDialog(TextLocalizer.GetText("voiceDownloadData", "raid_spr"), TextLocalizer.GetText("chapter_list_image", "end_flag"), ConfirmAction, null);
            }
            else if (FallbackAction != null)
            {
                FallbackAction();
            }
            State = -1;
            return true;
        }

        /// <summary>
        /// Explicit IEnumerator.Reset; rewinding is not supported.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentHandle()
        {
            return CurrentValue;
        }

        private object GetCurrentRecord()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Key "userItemDataList" with the flag true; needs more than one entry and sends index 0,
        /// bound to OnSkipped with IsFromCache preset true. Loading is raised by LoadingAddCount
        /// and lowered by HideLoading. Every return in this method is false, and ShowPopup is only
        /// set to false, so the ending runs FallbackAction.
        /// </summary>
        public bool MoveNextUserItems()
        {
            uint step = (uint)State;
            State = -1;
            if (step == 0u)
            {
                ScreenManager.LoadingAddCount();
                IsWaitingResponse = false;
                CurrentValue = null;
                if (!IsDisposed)
                {
                    State = 1;
                }
                return false;
            }
            if (step == 1u)
            {
                ShowPopup = false;
                StoredItems = new ArrayList();
                if (HasStoredPurchases())
                {
                    DataStorage.LoadList(ConfigPath, "userItemDataList", ref StoredItems, true);
                }
                else
                {
                    ShowPopup = false;
                }
                if (StoredItems.Count > 1)
                {
                    item = new PurchaseContext();
                    IsFromCache = true;
                    item.ItemId = (string)StoredItems[0];
                    FoundPurchase = ParseStoredPurchase(item.ItemId);
                    item.ProductId = string.Empty;
                    Purchase = (FoundPurchase as Prime31.GooglePurchase);
                    item.ProductId = Purchase.productId;
                    Prime31.GooglePurchase purchase = Purchase;
                    ulong userId = UserId;
                    Action<object> callback = new Action<object>(item.OnSkipped);
                    if (retryRoutineFactory == null)
                    {
                        retryRoutineFactory = new Func<IEnumerator>(RetryRoutine);
                    }
                    SendPurchase(purchase, userId, callback, retryRoutineFactory);
                    step = 2u;
                }
                else
                {
                    ClearStoredPurchases();
                }
            }
            else if (step != 2u)
            {
                return false;
            }
            if (step == 2u)
            {
                if (!IsFromCache)
                {
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 6;
                    }
                    return false;
                }
                // Reads the result code through the property form rather than GetResultCode; a 0
                // sends the flow back to step 1.
                if (Api.ResultCode == 0u)
                {
                    IsWaitingResponse = false;
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return false;
                }
                ShowPopup = false;
            }
            ScreenManager.HideLoading();
            if (ShowPopup)
            {
                ShowDialog(TextLocalizer.GetText("FxnBywhS9Cy6HFaBy5SZxMxAWbQSaKz3", "mstEventStoryID"), TextLocalizer.GetText("point_receive_time", "followResultType"), ConfirmAction, null);
            }
            else if (FallbackAction != null)
            {
                FallbackAction();
            }
            State = -1;
            return false;
        }

        /// <summary>
        /// Key "raid_boss_type" with the flag true; one entry is enough, and index 0 is sent, bound
        /// to OnRestored with IsFromCache preset true. For a single stored entry, Count 1 &gt; 0,
        /// so entry [0] is sent. Uses the overlay pair ShowLoadingOverlay and HideLoadingOverlay,
        /// returns true everywhere, and sets ShowPopup only to false.
        /// </summary>
        public bool MoveNextRaidBoss()
        {
            uint step = (uint)State;
            State = -1;
            if (step == 0u)
            {
                ScreenManager.ShowLoadingOverlay();
                IsWaitingResponse = false;
                CurrentValue = null;
                if (!IsDisposed)
                {
                    State = 1;
                }
                return true;
            }
            if (step == 1u)
            {
                ShowPopup = false;
                StoredItems = new ArrayList();
                if (HasStoredPurchases())
                {
                    DataStorage.LoadList(ConfigPath, "raid_boss_type", ref StoredItems, true);
                }
                else
                {
                    ShowPopup = false;
                }
                if (StoredItems.Count > 0)
                {
                    item = new PurchaseContext();
                    IsFromCache = true;
                    item.ItemId = (string)StoredItems[0];
                    FoundPurchase = ParseStoredPurchase(item.ItemId);
                    item.ProductId = string.Empty;
                    Purchase = (FoundPurchase as Prime31.GooglePurchase);
                    item.ProductId = Purchase.productId;
                    Prime31.GooglePurchase purchase = Purchase;
                    ulong userId = UserId;
                    Action<object> callback = new Action<object>(item.OnRestored);
                    if (retryRoutineFactory == null)
                    {
                        retryRoutineFactory = new Func<IEnumerator>(RetryRoutine);
                    }
                    SendPurchase(purchase, userId, callback, retryRoutineFactory);
                    step = 2u;
                }
                else
                {
                    ClearStoredPurchases();
                }
            }
            else if (step != 2u)
            {
                return true;
            }
            if (step == 2u)
            {
                if (!IsFromCache)
                {
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 6;
                    }
                    return true;
                }
                // Result code 0 with IsFromCache true sends the flow back to step 1; otherwise it
                // falls through to hide the overlay.
                if (Api.ResultCode == 0u)
                {
                    IsWaitingResponse = false;
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                }
                ShowPopup = false;
            }
            ScreenManager.HideLoadingOverlay();
            if (ShowPopup)
            {
                ShowDialog(TextLocalizer.GetText("?", "raid_title"), TextLocalizer.GetText("achieveType", "0000"), ConfirmAction, null);
            }
            else if (FallbackAction != null)
            {
                FallbackAction();
            }
            State = -1;
            return true;
        }

        private object GetCurrentNode()
        {
            return CurrentValue;
        }

        private object GetCurrentPart()
        {
            return CurrentValue;
        }

        private object GetCurrentBlock()
        {
            return CurrentValue;
        }

        private object GetCurrentCursor()
        {
            return CurrentValue;
        }

        private object GetCurrentSegment()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Key "targetID" with the flag false; needs more than one entry and sends index 1, bound
        /// to OnFinished with IsFromCache preset false. ShowLoadingIndicator opens the flow and
        /// LoadingSubCount closes it.
        /// </summary>
        public bool MoveNextTarget()
        {
            uint step = (uint)State;
            State = -1;
            if (step == 0u)
            {
                ScreenManager.ShowLoadingIndicator();
                IsWaitingResponse = false;
                CurrentValue = null;
                if (!IsDisposed)
                {
                    State = 1;
                }
                return true;
            }
            if (step == 1u)
            {
                ShowPopup = false;
                StoredItems = new ArrayList();
                if (HasStoredPurchases())
                {
                    DataStorage.LoadList(ConfigPath, "targetID", ref StoredItems, false);
                }
                else
                {
                    ShowPopup = false;
                }
                if (StoredItems.Count > 1)
                {
                    item = new PurchaseContext();
                    IsFromCache = false;
                    item.ItemId = (string)StoredItems[1];
                    FoundPurchase = ParseStoredPurchase(item.ItemId);
                    item.ProductId = string.Empty;
                    Purchase = (FoundPurchase as Prime31.GooglePurchase);
                    item.ProductId = Purchase.productId;
                    Prime31.GooglePurchase purchase = Purchase;
                    ulong userId = UserId;
                    Action<object> callback = new Action<object>(item.OnFinished);
                    if (retryRoutineFactory == null)
                    {
                        retryRoutineFactory = new Func<IEnumerator>(RetryRoutine);
                    }
                    SendPurchase(purchase, userId, callback, retryRoutineFactory);
                    step = 2u;
                }
                else
                {
                    ClearStoredPurchases();
                }
            }
            else if (step != 2u)
            {
                return true;
            }
            if (step == 2u)
            {
                if (!IsFromCache)
                {
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 8;
                    }
                    return true;
                }
                if (Api.GetResultCode() == 0u)
                {
                    IsWaitingResponse = false;
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                }
                // Only here does ShowPopup become true, so the dialog appears only when step 2
                // sees IsFromCache true and a non-zero result code.
                ShowPopup = true;
            }
            ScreenManager.LoadingSubCount();
            if (ShowPopup)
            {
                ShowDialog(TextLocalizer.GetText("battlemenu_troopselect_bp_under", "coopBattleData"), TextLocalizer.GetText(".acf", "com_btn_s_simple_{0}"), ConfirmAction, null);
            }
            else if (FallbackAction != null)
            {
                FallbackAction();
            }
            State = -1;
            return true;
        }

        /// <summary>
        /// Key "000" with the flag false; needs more than one entry and sends index 1, bound to
        /// OnSynced with IsFromCache preset true. ShowPopup starts true at step 1 and is turned
        /// false when step 2 ends with a non-zero result code.
        /// </summary>
        public bool MoveNextSlotData()
        {
            uint step = (uint)State;
            State = -1;
            if (step == 0u)
            {
                ScreenManager.ShowLoadingIndicator();
                IsWaitingResponse = false;
                CurrentValue = null;
                if (!IsDisposed)
                {
                    // Unlike the other variants, step 0 here leaves State at 0 rather than 1.
                    State = 0;
                }
                return true;
            }
            if (step == 1u)
            {
                ShowPopup = true;
                StoredItems = new ArrayList();
                if (HasStoredPurchases())
                {
                    DataStorage.LoadList(ConfigPath, "000", ref StoredItems, false);
                }
                else
                {
                    ShowPopup = true;
                }
                if (StoredItems.Count > 1)
                {
                    item = new PurchaseContext();
                    IsFromCache = true;
                    item.ItemId = (string)StoredItems[1];
                    FoundPurchase = ParseStoredPurchase(item.ItemId);
                    item.ProductId = string.Empty;
                    Purchase = (FoundPurchase as Prime31.GooglePurchase);
                    item.ProductId = Purchase.productId;
                    Prime31.GooglePurchase purchase = Purchase;
                    ulong userId = UserId;
                    Action<object> callback = new Action<object>(item.OnSynced);
                    if (retryRoutineFactory == null)
                    {
                        retryRoutineFactory = new Func<IEnumerator>(RetryRoutine);
                    }
                    SendPurchase(purchase, userId, callback, retryRoutineFactory);
                    step = 2u;
                }
                else
                {
                    ClearStoredPurchases();
                }
            }
            else if (step != 2u)
            {
                return true;
            }
            if (step == 2u)
            {
                if (!IsFromCache)
                {
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 5;
                    }
                    return true;
                }
                if (Api.ResultCode == 0u)
                {
                    IsWaitingResponse = false;
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 0;
                    }
                    return true;
                }
                ShowPopup = false;
            }
            ScreenManager.HideLoading();
            if (ShowPopup)
            {
                ShowDialog(TextLocalizer.GetText("option_gameoption_parcent", "userCardData"), TextLocalizer.GetText("back", "skinship_breakaway_list_popup_title"), ConfirmAction, null);
            }
            else if (FallbackAction != null)
            {
                FallbackAction();
            }
            State = -1;
            return true;
        }

        /// <summary>
        /// Same as Reset: rewinding is not supported.
        /// </summary>
        public void ThrowOnResetThird()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentBuffer()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Same effect as Dispose30: disposed and finished.
        /// </summary>
        public void MarkDisposing()
        {
            IsDisposed = true;
            State = -1;
        }

        /// <summary>
        /// Same effect as ClearDisposing; State stays -1.
        /// </summary>
        public void ClearDisposingFlag()
        {
            IsDisposed = false;
            State = -1;
        }

        /// <summary>
        /// Key "{0:#,0}" with the flag false; bound to OnCounted, with IsFromCache preset false and
        /// ShowPopup set only to true, so the ending always shows the dialog. Loading is counted up
        /// by LoadingAddCount at step 0 and down by LoadingSubCount at the end.
        /// </summary>
        public bool MoveNextFormattedCount()
        {
            uint step = (uint)State;
            State = -1;
            if (step == 0u)
            {
                ScreenManager.LoadingAddCount();
                // Sets IsWaitingResponse true, as MoveNextStoryIds does, while yields here return
                // false.
                IsWaitingResponse = true;
                CurrentValue = null;
                if (!IsDisposed)
                {
                    State = 1;
                }
                return false;
            }
            if (step == 1u)
            {
                ShowPopup = true;
                StoredItems = new ArrayList();
                if (HasStoredPurchases())
                {
                    DataStorage.LoadList(ConfigPath, "{0:#,0}", ref StoredItems, false);
                }
                else
                {
                    ShowPopup = true;
                }
                if (StoredItems.Count > 0)
                {
                    item = new PurchaseContext();
                    IsFromCache = false;
                    item.ItemId = (string)StoredItems[1];
                    FoundPurchase = ParseStoredPurchase(item.ItemId);
                    item.ProductId = string.Empty;
                    Purchase = (FoundPurchase as Prime31.GooglePurchase);
                    item.ProductId = Purchase.productId;
                    Prime31.GooglePurchase purchase = Purchase;
                    ulong userId = UserId;
                    Action<object> callback = new Action<object>(item.OnCounted);
                    if (retryRoutineFactory == null)
                    {
                        retryRoutineFactory = new Func<IEnumerator>(RetryRoutine);
                    }
                    SendPurchase(purchase, userId, callback, retryRoutineFactory);
                    step = 2u;
                }
                else
                {
                    ClearStoredPurchases();
                }
            }
            else if (step != 2u)
            {
                return true;
            }
            if (step == 2u)
            {
                if (!IsFromCache)
                {
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 8;
                    }
                    return false;
                }
                // Result code 0 with IsFromCache true sends the flow back to step 1 and leaves
                // IsWaitingResponse true.
                if (Api.GetResultCode() == 0u)
                {
                    IsWaitingResponse = true;
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return false;
                }
                ShowPopup = true;
            }
            ScreenManager.LoadingSubCount();
            if (ShowPopup)
            {
                ShowDialog(TextLocalizer.GetText("st_a_00001", "new_flg"), TextLocalizer.GetText("unitedit_sell_popup_title", "leftBtnUrl"), ConfirmAction, null);
            }
            else if (FallbackAction != null)
            {
                FallbackAction();
            }
            State = -1;
            return true;
        }

        private object GetCurrentTicket()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Same as Reset: rewinding is not supported.
        /// </summary>
        public void ThrowOnResetFourth()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentMarker()
        {
            return CurrentValue;
        }
    }
}
