/*
 * Restores store purchases as coroutines. Each routine asks BillingManager to query inventory for
 * some product IDs, passes the result to HandleRestoredPurchases with callbacks that clear a local
 * waiting flag, and yields one frame at a time until that flag drops. The static isCheckingRestore
 * flag is shared state that blocks a second pending-product restore while one is in flight. The
 * loading counter is raised and lowered in pairs around that query.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public static partial class PurchaseFlow
{
    public static System.Collections.IEnumerator RestorePendingProducts(Dictionary<string, int> pendingProducts, Action<bool> onCompleted)
    {
        bool success = false;
        // When HasStoredPurchases returns true, no query runs and the caller gets true after one
        // frame.
        if (HasStoredPurchases())
        {
            success = true;
            yield return null;
        }
        else
        {
            bool isWaiting = false;
            // A null dictionary skips the query entirely, so onCompleted receives false.
            if (pendingProducts != null)
            {
                ScreenManager.LoadingAddCount();
                isWaiting = true;
                // A concurrent call reports through errorCallback, undoes its own loading count
                // and exits without invoking onCompleted.
                if (isCheckingRestore)
                {
                    DebugLog.PLBJJKBNOIP("multi buy error");

                    if (errorCallback != null)
                    {
                        errorCallback();
                    }

                    ScreenManager.LoadingSubCount();
                    yield break;
                }

                isCheckingRestore = true;
                string[] productIds = new string[pendingProducts.Keys.Count];
                pendingProducts.Keys.CopyTo(productIds, 0);
                Action onSuccess = () =>
                {
                    isWaiting = false;
                    success = true;
                };
                Action onFailure = () => isWaiting = false;
                // Either callback or a query error clears isWaiting, but only onSuccess sets
                // success, so a failed or cancelled query yields false.
                SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(productIds, inventory => HandleRestoredPurchases(0UL, inventory, onSuccess, onFailure), (error, canceled) => isWaiting = false);
                while (isWaiting)
                {
                    yield return null;
                }
                isCheckingRestore = false;

                ScreenManager.LoadingSubCount();
            }
        }

        if (onCompleted != null)
        {
            onCompleted(success);
        }
    }

    public static System.Collections.IEnumerator RestoreTempPurchase(int attempt, Action onDone, Action onFailed)
    {
        bool isWaiting = true;
        bool isRetrying = false;
        BillingManager billing = SingletonMonoBehaviour<BillingManager>.Instance;
        string productId = LoadTempProductCode();
        ulong platform = LoadTempUserId();
        // The stored temp purchase must belong to the current session user and name a product;
        // otherwise onFailed runs and onDone does not.
        if (platform != UserSession.UserId2 || string.IsNullOrEmpty(productId))
        {
            onFailed.Invoke();
            yield break;
        }

        string[] productIds = new[]
        {
            productId
        };
        List<Prime31.GooglePurchase> purchases = null;
        billing.QueryInventory(productIds, inventory => HandleRestoredPurchases(platform, inventory, () => isWaiting = false, () => isWaiting = false), (error, canceled) => isWaiting = false);
        // Any of the three callbacks ends this wait, whether the restore succeeded or not.
        while (isWaiting)
        {
            yield return null;
        }

        if (purchases != null && 0 < purchases.Count)
        {
            yield return billing.StartCoroutine(CreateHandlePurchasesRoutine(purchases));
        }

        if (!isRetrying)
        {
            onDone.Invoke();
        }
    }
}
