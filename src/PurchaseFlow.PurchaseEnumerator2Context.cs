/*
 * Holds the per-purchase state for the PurchaseEnumerator2 coroutine. A nested context keeps the
 * caller's two-flag callback, a link back to the enumerator and the latest wrapped response. Each
 * Store method takes a raw result object and replaces Response with a new GameResponse built from
 * it, so whichever Store call runs last decides what Response holds. Each Finish method first
 * calls PurchaseFlow.IAMJACEKJPP with two nulls and a delegate to PurchaseFlow.JMDAKOGPGIE, and
 * only after that call returns does it report an outcome through Callback. The enumerator's own
 * reset, dispose and release entry points throw rather than act.
 */
using Prime31;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public static partial class PurchaseFlow
{
    private sealed partial class PurchaseEnumerator2 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// Throws NotSupportedException on every call, so this instance cannot be rewound through
        /// this method.
        /// </summary>
        public void Reset3()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Like Reset3, this throws on every call instead of releasing anything, so any code that
        /// calls it must expect the exception.
        /// </summary>
        public void Dispose6()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Also throws NotSupportedException unconditionally.
        /// </summary>
        public void Release()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Returns CoroutineHandle as the current value, so the object the enumerator exposes is
        /// that handle itself.
        /// </summary>
        private object GetCurrent2()
        {
            return this.CoroutineHandle;
        }
        private sealed partial class PurchaseContext
        {
            /// <summary>
            /// Each Finish method invokes this once with two flags. The first flag is true only in
            /// the Succeeded methods. The second is true in the WithRefresh, AfterBuy and
            /// AfterRestore methods, in FinishFailedAfterConsume and in
            /// FinishSucceededAfterConsume. A null callback is allowed, because every Finish method
            /// checks for it and skips the call.
            /// </summary>
            internal System.Action<bool, bool> Callback;
            /// <summary>
            /// Link back to the enumerator this context belongs to.
            /// </summary>
            internal PurchaseFlow.PurchaseEnumerator2 Owner;
            /// <summary>
            /// Every Store method overwrites this field, so it holds only the most recently wrapped
            /// result.
            /// </summary>
            internal GameResponse Response;
            /// <summary>
            /// For example, calling this first runs IAMJACEKJPP(null, null, delegate) and then
            /// Callback(true, true).
            /// </summary>
            internal void FinishSucceededWithRefresh()
            {
                // Runs before the callback, so the callback only runs after this call has
                // returned, and if this call throws, the callback is never reached.
                PurchaseFlow.IAMJACEKJPP(null, null, new System.Func<System.Collections.IEnumerator>(PurchaseFlow.JMDAKOGPGIE));
                if (this.Callback != null)
                {
                    this.Callback(true, true);
                }
            }
            /// <summary>
            /// Wraps data in a new GameResponse. Every other Store method does exactly the same, so
            /// they differ only by name.
            /// </summary>
            internal void StoreBuyResult(object data)
            {
                this.Response = new GameResponse(data);
            }
            /// <summary>
            /// Reports (false, true), the same pair sent by FinishFailedAfterBuy,
            /// FinishFailedAfterRestore and FinishFailedAfterConsume, so a callback cannot tell
            /// these four apart by its arguments.
            /// </summary>
            internal void FinishFailedWithRefresh()
            {
                PurchaseFlow.IAMJACEKJPP(null, null, new System.Func<System.Collections.IEnumerator>(PurchaseFlow.JMDAKOGPGIE));
                if (this.Callback != null)
                {
                    this.Callback(false, true);
                }
            }
            internal void StoreRestoreResult(object data)
            {
                this.Response = new GameResponse(data);
            }
            internal void StoreConsumeResult(object data)
            {
                this.Response = new GameResponse(data);
            }
            internal void FinishFailedAfterBuy()
            {
                PurchaseFlow.IAMJACEKJPP(null, null, new System.Func<System.Collections.IEnumerator>(PurchaseFlow.JMDAKOGPGIE));
                if (this.Callback != null)
                {
                    this.Callback(false, true);
                }
            }
            internal void StoreCheckResult(object data)
            {
                this.Response = new GameResponse(data);
            }
            internal void StoreVerifyResult(object data)
            {
                this.Response = new GameResponse(data);
            }
            /// <summary>
            /// Reports (true, false), the pair also sent by FinishSucceededAfterQuery and
            /// FinishSucceededAfterSync.
            /// </summary>
            internal void FinishSucceededNoRefresh()
            {
                PurchaseFlow.IAMJACEKJPP(null, null, new System.Func<System.Collections.IEnumerator>(PurchaseFlow.JMDAKOGPGIE));
                if (this.Callback != null)
                {
                    this.Callback(true, false);
                }
            }
            internal void StoreSubscribeResult(object data)
            {
                this.Response = new GameResponse(data);
            }
            internal void FinishFailedAfterRestore()
            {
                PurchaseFlow.IAMJACEKJPP(null, null, new System.Func<System.Collections.IEnumerator>(PurchaseFlow.JMDAKOGPGIE));
                if (this.Callback != null)
                {
                    this.Callback(false, true);
                }
            }
            internal void FinishFailedAfterConsume()
            {
                PurchaseFlow.IAMJACEKJPP(null, null, new System.Func<System.Collections.IEnumerator>(PurchaseFlow.JMDAKOGPGIE));
                if (this.Callback != null)
                {
                    this.Callback(false, true);
                }
            }
            internal void StoreQueryResult(object data)
            {
                this.Response = new GameResponse(data);
            }
            internal void StoreProductResult(object data)
            {
                this.Response = new GameResponse(data);
            }
            internal void FinishSucceededAfterQuery()
            {
                PurchaseFlow.IAMJACEKJPP(null, null, new System.Func<System.Collections.IEnumerator>(PurchaseFlow.JMDAKOGPGIE));
                if (this.Callback != null)
                {
                    this.Callback(true, false);
                }
            }
            internal void StoreHistoryResult(object data)
            {
                this.Response = new GameResponse(data);
            }
            /// <summary>
            /// Reports (false, false). FinishCancelledAfterSync, FinishCancelledAfterConsume and
            /// FinishCancelledAfterReceipt send the same pair, so only these four methods set both
            /// flags false.
            /// </summary>
            internal void FinishCancelledAfterHistory()
            {
                PurchaseFlow.IAMJACEKJPP(null, null, new System.Func<System.Collections.IEnumerator>(PurchaseFlow.JMDAKOGPGIE));
                if (this.Callback != null)
                {
                    this.Callback(false, false);
                }
            }
            internal void FinishCancelledAfterSync()
            {
                PurchaseFlow.IAMJACEKJPP(null, null, new System.Func<System.Collections.IEnumerator>(PurchaseFlow.JMDAKOGPGIE));
                if (this.Callback != null)
                {
                    this.Callback(false, false);
                }
            }
            internal void FinishSucceededAfterSync()
            {
                PurchaseFlow.IAMJACEKJPP(null, null, new System.Func<System.Collections.IEnumerator>(PurchaseFlow.JMDAKOGPGIE));
                if (this.Callback != null)
                {
                    this.Callback(true, false);
                }
            }
            internal void FinishCancelledAfterConsume()
            {
                PurchaseFlow.IAMJACEKJPP(null, null, new System.Func<System.Collections.IEnumerator>(PurchaseFlow.JMDAKOGPGIE));
                if (this.Callback != null)
                {
                    this.Callback(false, false);
                }
            }
            /// <summary>
            /// Sends (true, true), like FinishSucceededWithRefresh; these two are the only methods
            /// that set both flags.
            /// </summary>
            internal void FinishSucceededAfterConsume()
            {
                PurchaseFlow.IAMJACEKJPP(null, null, new System.Func<System.Collections.IEnumerator>(PurchaseFlow.JMDAKOGPGIE));
                if (this.Callback != null)
                {
                    this.Callback(true, true);
                }
            }
            internal void StoreReceiptResult(object data)
            {
                this.Response = new GameResponse(data);
            }
            internal void FinishCancelledAfterReceipt()
            {
                PurchaseFlow.IAMJACEKJPP(null, null, new System.Func<System.Collections.IEnumerator>(PurchaseFlow.JMDAKOGPGIE));
                if (this.Callback != null)
                {
                    this.Callback(false, false);
                }
            }
            internal void StoreSaleResult(object data)
            {
                this.Response = new GameResponse(data);
            }
            /// <summary>
            /// Like every other Store method, what this writes is replaced by any later Store call.
            /// </summary>
            internal void StoreRefundResult(object data)
            {
                this.Response = new GameResponse(data);
            }
        }
    }
}
