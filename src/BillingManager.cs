/*
 * Wraps the Prime31 GoogleIAB plugin as a single persistent Unity component that turns its static
 * billing events into per-request callbacks. Each public request stores its success and failure
 * delegates in shared fields and then calls the plugin, and the event handlers wired up in
 * OnEnable later invoke those delegates. Only one set of callbacks is held at a time, so a new
 * request replaces the delegates of any earlier request still pending. A purchase is reported as
 * successful only after the bought product has also been consumed.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class BillingManager : SingletonMonoBehaviour<BillingManager>
{
    #region Public/Common
    /// <summary>
    /// Buy item by product id.
    /// </summary>
    /// <param name="productId">Product identifier.</param>
    /// <param name="developerPayload">Developer payload - leave empty if can't input your payload or not uses somehow.</param>
    /// <param name="onSucceeded">On succeeded action (GooglePurchase).</param>
    /// <param name="onFailed">On failed action (string, bool). Bool means if transaction is needed to show exception on ui.</param>
    public void BuyItem(string productId, string developerPayload, System.Action<object> onSucceeded, System.Action<string, bool> onFailed)
    {
        // The success delegate is not called from the purchase event but from
        // consumePurchaseSucceededEventHandler, so it receives the consumed GooglePurchase.
        this.onCompleteAction = onSucceeded;
        this.onFailAction = onFailed;
        GoogleIAB.purchaseProduct(productId, developerPayload);
    }

    /// <summary>
    /// Queries the inventory.
    /// </summary>
    /// <param name="skus">Skus array.</param>
    /// <param name="onSucceeded">On succeeded action (List of GooglePurchase).</param>
    /// <param name="onFailed">On failed action (string, bool). Bool means if transaction is needed to show exception on ui.</param>
    public void QueryInventory(string[] skus, System.Action<object> onSucceeded = null, System.Action<string, bool> onFailed = null)
    {
        this.onFailAction = onFailed;
        this.onCompleteAction = onSucceeded;
        // Set before the coroutine starts so its first check sees true; one of the inventory
        // handlers clears it.
        this.isWaitingForQuery = true;
        StartCoroutine(WaitForQueryingComplete());
        GoogleIAB.queryInventory(skus);
    }

    /// <summary>
    /// Consumes the purchase.
    /// </summary>
    /// <param name="productId">Product identifier to consume.</param>
    /// <param name="onSucceeded">On succeeded action (GooglePurchase).</param>
    /// <param name="onFailed">On failed action (string, bool). Bool means if transaction is needed to show exception on ui.</param>
    public void ConsumePurchase(string productId, System.Action<object> onSucceeded = null, System.Action<string, bool> onFailed = null)
    {
        this.onFailAction = onFailed;
        this.onCompleteAction = onSucceeded;
        this.isWaitingForQuery = true;
        StartCoroutine(WaitForQueryingComplete());
        GoogleIAB.consumeProduct(productId);
    }
    #endregion

    #region Inventory Events
    /// <summary>
    /// Nothing is done here, so a supported-billing notice reaches no callback.
    /// </summary>
    private void billingSupportedEventHandler()
    {
    }

    private void billingNotSupportedEventHandler(string error)
    {
        if (this.onFailAction != null)
            this.onFailAction("billingNotSupportedEvent: " + error, false);
    }

    private void queryInventorySucceededEventHandler(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Utils.logObject(purchases);
        Utils.logObject(skus);

        // Clearing the flag lets the WaitForQueryingComplete loop end on its next frame.
        this.isWaitingForQuery = false;

        // Only the purchase list is passed on; the SKU details are only logged.
        if (this.onCompleteAction != null)
            this.onCompleteAction(purchases);
    }

    private void queryInventoryFailedEventHandler(string error)
    {
        this.isWaitingForQuery = false;

        if (this.onFailAction != null)
            this.onFailAction("queryInventoryFailedEvent: " + error, false);
    }

    /// <summary>
    /// Signatures are auto-verified in Install, and this event is left unhandled.
    /// </summary>
    private void purchaseCompleteAwaitingVerificationEventHandler(string purchaseData, string signature)
    {
    }

    private void purchaseSucceededEventHandler(GooglePurchase purchase)
    {
        // Every successful purchase is consumed at once, which makes the item buyable again and
        // routes the final result through the consume handlers.
        GoogleIAB.consumeProduct(purchase.productId);
    }

    private void purchaseFailedEventHandler(string error, int response)
    {
        if (this.onFailAction != null)
            this.onFailAction("purchaseFailedEvent: " + error, true);
    }

    private void consumePurchaseSucceededEventHandler(GooglePurchase purchase)
    {
        if (this.onCompleteAction != null)
            this.onCompleteAction(purchase);

        // The flag is cleared after the callback runs, so the waiting coroutine is still running
        // while the callback executes.
        isWaitingForQuery = false;
    }

    private void consumePurchaseFailedEventHandler(string error)
    {
        this.isWaitingForQuery = false;

        if (this.onFailAction != null)
            this.onFailAction("consumePurchaseFailedEvent: " + error, true);
    }
    #endregion

    #region Internal
    /// <summary>
    /// Yields one frame at a time until a handler sets isWaitingForQuery to false, and returns at
    /// once if it is already false.
    /// </summary>
    IEnumerator WaitForQueryingComplete()
    {
        while (this.isWaitingForQuery)
        {
            yield return null;
        }
    }
    #endregion

    #region Monobehaviour's derived methods
    private void Awake()
    {
		base.Awake();
        // Install passes whatever LicenseKey holds at the moment Awake runs.
        BillingManager.Install();
        // Keeps the event listener alive across scene loads so replies to pending requests still
        // find their handlers.
        DontDestroyOnLoad(this.gameObject);
    }

    protected override void OnDestroy()
    {
        // Only the registered singleton unbinds the service, so destroying a duplicate instance
        // leaves the shared billing connection in place.
        if (this == SingletonMonoBehaviour<BillingManager>.Instance)
            BillingManager.Uninstall();
        base.OnDestroy();
    }

    private void OnEnable()
    {
        // The plugin raises static events, and the matching removals in OnDisable stop a disabled
        // or destroyed instance from receiving them.
        GoogleIABManager.billingSupportedEvent += billingSupportedEventHandler;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEventHandler;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEventHandler;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEventHandler;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEventHandler;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEventHandler;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEventHandler;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEventHandler;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEventHandler;
    }

    private void OnDisable()
    {
        GoogleIABManager.billingSupportedEvent -= billingSupportedEventHandler;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEventHandler;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEventHandler;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEventHandler;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEventHandler;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEventHandler;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEventHandler;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEventHandler;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEventHandler;
    }
    #endregion

    #region MyProperty
    public static string LicenseKey { get; set; }
    #endregion

    #region Member variable
    bool isWaitingForQuery = false;
    System.Action<object> onCompleteAction;
    System.Action<string, bool> onFailAction;
    #endregion

    #region Initialization
    static BillingManager()
    {
        // Referencing any static member first creates a hidden GameObject carrying the component,
        // unless an instance is already registered.
        if (!SingletonMonoBehaviour<BillingManager>.IsInitialized)
        {
            var go = new GameObject("BillingManager") { hideFlags = HideFlags.HideInHierarchy };
            go.AddComponent<BillingManager>();
        }
    }

    public static void Install()
    {
        GoogleIAB.init(BillingManager.LicenseKey);
        GoogleIAB.enableLogging(false);
        // With auto-verification on, the plugin checks purchase signatures itself against the key
        // given to init.
        GoogleIAB.setAutoVerifySignatures(true);
    }

    public static void Uninstall()
    {
        // Usage : BillingManager.Uninstall();
        GoogleIAB.unbindService();
    }
    #endregion
}
