// Stand-in for the OnePF billing plug-in (OpenIAB), a store that is not rebuilt here. Billing is
// reported as supported, and every purchase answers unpaid with purchaseFailedEvent: no start,
// setting or key makes it answer paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
    public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_SKUS, VERIFY_ONLY_KNOWN }

    public class Options
    {
        public int checkInventoryTimeoutMs, discoveryTimeoutMs;
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public string[] prefferedStoreNames;
        public Dictionary<string, string> storeKeys;
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public class Purchase
    {
        public string Sku;
    }

    public class Inventory { }

    public static class OpenIABEventManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;

        internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
        internal static void PurchaseFailed(int code, string message) { if (purchaseFailedEvent != null) purchaseFailedEvent(code, message); }
    }

    public static class OpenIAB
    {
        static readonly Dictionary<string, string> skus = new Dictionary<string, string>();

        /// <summary>
        /// The storeName argument is ignored here, so a sku holds one store sku at a time; OpenIAB
        /// keeps a separate mapping for each store.
        /// </summary>
        public static void mapSku(string sku, string storeName, string storeSku) { skus[sku] = storeSku; }

        /// <summary>
        /// The options are ignored and billingSupportedEvent is raised at once; OpenIAB first
        /// connects to a store and may answer billingNotSupportedEvent instead.
        /// </summary>
        public static void init(Options options) { OpenIABEventManager.BillingSupported(); }

        public static void purchaseProduct(string sku, string developerPayload = "")
        {
            string reason = skus.ContainsKey(sku) ? "unpaid: the stand-in store takes no payment" : "unknown sku " + sku;
            OpenIABEventManager.PurchaseFailed(1, reason);
        }
    }
}
