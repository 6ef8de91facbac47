// Stand-in for the Prime31 Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo, Utils). Billing is supported and the inventory starts with no purchases. No one
// pays here: a purchase answers unpaid, unless a test's own MarkPaid call has paid for that product;
// then the store records the purchase (data and a signature) and hands it over for verification.
// The game server stand-in asks WasPaid, as a real server asks the store.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId, orderId, originalJson, signature;
        public bool consumed;
        public override string ToString() { return "<GooglePurchase> productId: " + productId + ", orderId: " + orderId; }
    }

    public class GoogleSkuInfo
    {
        public string productId, price;
    }

    public static class GoogleIABManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
        internal static void Inventory(List<GooglePurchase> p, List<GoogleSkuInfo> s) { queryInventorySucceededEvent?.Invoke(p, s); }
        internal static void AwaitingVerification(GooglePurchase p) { purchaseCompleteAwaitingVerificationEvent?.Invoke(p.originalJson, p.signature); }
        internal static void PurchaseFailed(string error, int code) { purchaseFailedEvent?.Invoke(error, code); }
        internal static void Consumed(GooglePurchase p) { consumePurchaseSucceededEvent?.Invoke(p); }
        internal static void ConsumeFailed(string error) { consumePurchaseFailedEvent?.Invoke(error); }
    }

    public static class GoogleIAB
    {
        static HashSet<string> paid = new HashSet<string>();
        static List<GooglePurchase> purchases = new List<GooglePurchase>();

        /// <summary>Tests only: the user pays for the next purchase of this product.</summary>
        public static void MarkPaid(string productId) { paid.Add(productId); }

        /// <summary>The store's answer to a server: was this purchase, with this signature, paid here?</summary>
        public static bool WasPaid(string purchaseData, string signature)
        {
            return purchases.Any(p => p.originalJson == purchaseData && p.signature == signature);
        }

        public static void init(string publicKey)
        {
            Debug.Log("GoogleIAB: init");
            GoogleIABManager.BillingSupported();
        }

        public static void queryInventory(string[] skus)
        {
            Debug.Log("GoogleIAB: query inventory of " + skus.Length + " products");
            GoogleIABManager.Inventory(purchases.Where(p => !p.consumed).ToList(), new List<GoogleSkuInfo>());
        }

        public static void purchaseProduct(string sku)
        {
            Debug.Log("GoogleIAB: purchase " + sku);
            if (!paid.Remove(sku))
            {
                GoogleIABManager.PurchaseFailed("User canceled: not paid (" + sku + ")", 1);
                return;
            }
            string order = Guid.NewGuid().ToString("N");
            var purchase = new GooglePurchase { productId = sku, orderId = order, signature = Guid.NewGuid().ToString("N") };
            purchase.originalJson = "{\"orderId\":\"" + order + "\",\"productId\":\"" + sku + "\",\"purchaseState\":0}";
            purchases.Add(purchase);
            GoogleIABManager.AwaitingVerification(purchase);
        }

        public static void consumeProduct(string sku)
        {
            GooglePurchase purchase = purchases.FirstOrDefault(p => p.productId == sku && !p.consumed);
            if (purchase == null) { GoogleIABManager.ConsumeFailed("not owned: " + sku); return; }
            purchase.consumed = true;
            GoogleIABManager.Consumed(purchase);
        }
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            var list = obj as System.Collections.IEnumerable;
            Debug.Log(list == null ? "" + obj : "[" + string.Join(", ", list.Cast<object>()) + "]");
        }
    }
}
