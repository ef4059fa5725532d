// Stand-in for Prime31's Google Play In-App Billing plugin (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo). No store here: billing ANSWERS UNPAID. Each call raises exactly one GoogleIABManager
// event, on a later frame as the plugin does: purchaseProduct -> purchaseFailedEvent, queryInventory ->
// queryInventorySucceededEvent with the owned purchases (none), consumeProduct -> consumePurchaseFailedEvent
// (nothing owned), init -> billingSupportedEvent. Only a test may switch it to answer paid (TestAnswerPaid);
// then a purchase is owned until consumed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    /// <summary>
    /// Simulates Google Play billing with no store: the GoogleIAB methods queue a callback through
    /// GoogleIABManager.Raise, and that object's Update later invokes the matching static event.
    /// Purchases fail unless TestAnswerPaid(true) was called; after that, each purchase stays in
    /// owned until consumed, and queryInventory reports those among the requested skus.
    /// </summary>
    public enum GooglePurchaseState { Purchased, Canceled, Refunded }

    public class GooglePurchase
    {
        public string packageName { get; private set; }
        public string orderId { get; private set; }
        public string productId { get; private set; }
        public string developerPayload { get; private set; }
        public string type { get; private set; }
        public long purchaseTime { get; private set; }
        public GooglePurchaseState purchaseState { get; private set; }
        public string purchaseToken { get; private set; }
        public string signature { get; private set; }
        public string originalJson { get; private set; }

        public GooglePurchase(Dictionary<string, object> dict)
        {
            string S(string k) => dict.TryGetValue(k, out var v) && v != null ? v.ToString() : null;
            packageName = S("packageName"); orderId = S("orderId"); productId = S("productId");
            developerPayload = S("developerPayload"); type = S("type");
            purchaseToken = S("purchaseToken"); signature = S("signature"); originalJson = S("originalJson");
            if (long.TryParse(S("purchaseTime"), out long t)) purchaseTime = t;
            if (int.TryParse(S("purchaseState"), out int st)) purchaseState = (GooglePurchaseState)st;
        }
    }

    public class GoogleSkuInfo { }

    public static class Utils
    {
        // Prime31's debug helper: writes the object to the log.
        public static void logObject(object obj)
        {
            Debug.Log(obj is System.Collections.IEnumerable list && !(obj is string)
                ? string.Join(", ", System.Linq.Enumerable.Cast<object>(list)) : obj);
        }
    }

    public static class GoogleIAB
    {
        static bool answerPaid;
        static int orders;
        static readonly Dictionary<string, GooglePurchase> owned = new Dictionary<string, GooglePurchase>();

        /// <summary>FOR TESTS ONLY: make the stand-in answer paid (true) or unpaid (false, the default).
        /// No game or host code calls this.</summary>
        public static void TestAnswerPaid(bool paid) { answerPaid = paid; if (!paid) owned.Clear(); }

        /// <summary>
        /// Always reports billing as supported; the plugin can raise billingNotSupportedEvent
        /// instead.
        /// </summary>
        public static void init(string publicKey) => GoogleIABManager.Raise(() => GoogleIABManager.billingSupportedEvent?.Invoke());
        /// <summary>
        /// These three do nothing here, unlike the plugin, which passes them to its native billing
        /// code.
        /// </summary>
        public static void enableLogging(bool shouldEnable) { }
        public static void setAutoVerifySignatures(bool shouldVerify) { }
        public static void unbindService() { }

        public static void queryInventory(string[] skus)
        {
            var purchases = new List<GooglePurchase>();
            foreach (var p in owned.Values) if (Array.IndexOf(skus, p.productId) >= 0) purchases.Add(p);
            // The sku info list is always empty here, and GoogleSkuInfo has no fields, unlike the
            // plugin's product details.
            GoogleIABManager.Raise(() => GoogleIABManager.queryInventorySucceededEvent?.Invoke(purchases, new List<GoogleSkuInfo>()));
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (!answerPaid)
            {
                GoogleIABManager.Raise(() => GoogleIABManager.purchaseFailedEvent?.Invoke("User canceled. (billing stand-in: unpaid)", 1));
                return;
            }
            var p = new GooglePurchase(new Dictionary<string, object>
            {
                ["packageName"] = "standin.test", ["orderId"] = "TEST." + (++orders), ["productId"] = sku,
                ["developerPayload"] = developerPayload, ["type"] = "inapp",
                ["purchaseTime"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(), ["purchaseState"] = "0",
                ["purchaseToken"] = "test-token-" + orders, ["signature"] = "", ["originalJson"] = "{}",
            });
            owned[sku] = p;
            GoogleIABManager.Raise(() => GoogleIABManager.purchaseSucceededEvent?.Invoke(p));
        }

        public static void consumeProduct(string sku)
        {
            if (owned.Remove(sku, out var p))
                GoogleIABManager.Raise(() => GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(p));
            else
                GoogleIABManager.Raise(() => GoogleIABManager.consumePurchaseFailedEvent?.Invoke("Item not owned: " + sku));
        }
    }

    /// <summary>Raises the plugin's events from its own hidden object's Update, one frame after the call.</summary>
    public class GoogleIABManager : MonoBehaviour
    {
        public static Action billingSupportedEvent;
        public static Action<string> billingNotSupportedEvent;
        public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static Action<string> queryInventoryFailedEvent;
        public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
        public static Action<GooglePurchase> purchaseSucceededEvent;
        public static Action<string, int> purchaseFailedEvent;
        public static Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static Action<string> consumePurchaseFailedEvent;

        static readonly Queue<Action> pending = new Queue<Action>();
        static GoogleIABManager instance;

        internal static void Raise(Action a)
        {
            pending.Enqueue(a);
            if (instance == null)
            {
                var go = new GameObject("GoogleIABManager");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<GoogleIABManager>();
            }
        }

        void Update()
        {
            for (int n = pending.Count; n > 0; n--) pending.Dequeue()();
        }
    }
}
