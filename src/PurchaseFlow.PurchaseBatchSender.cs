/*
 * Saves a list of Google purchases under one batch handle, creating the handle only when none is
 * set, then updates batch state and runs the completion callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public static partial class PurchaseFlow {
    private sealed partial class PurchaseBatchSender {
        internal List<Prime31.GooglePurchase> Purchases;
        internal ulong BatchHandle;
        internal Action OnComplete;
        internal void SubmitFromFirstFlags00A() {
            // Zero means no handle yet; a nonzero handle is reused.
            if (BatchHandle == 0UL) {
                BatchHandle = PurchaseFlow.CreateBatchHandle();
            }
            BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
            for (int index = 0; index < Purchases.Count; index++) {
                // Three purchases are saved at indexes 0, 1 and 2.
                PurchaseFlow.SaveBatchPurchase(BatchHandle, Purchases[index], index);
            }
            PurchaseFlow.UpdateBatchState(string.Empty, 0UL, 0UL);
            if (this.OnComplete != null) {
                this.OnComplete();
            }
        }
    }
}
