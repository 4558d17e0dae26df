// Billing stand-in for the OpenIAB plug-in that InAppBtn calls. There is no store here: it answers
// unpaid. init reports billing supported, the inventory holds no purchase and a purchase fails,
// unless a test's own call (StoreStandIn.PayNext) has made one paid. A paid purchase is reported
// through purchaseSucceededEvent and enters the inventory; consuming removes it.
using System;
using System.Collections.Generic;

namespace OnePF
{
    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_SKIP, VERIFY_ONLY_KNOWN }

    public enum SearchStrategy { INSTALLER, BEST_FIT, INSTALLER_THEN_BEST_FIT }

    public class Options
    {
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public string[] prefferedStoreNames;
        public string[] availableStoreNames;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }

    public class Purchase
    {
        public string Sku { get; private set; }

        internal Purchase(string sku) { Sku = sku; }

        public override string ToString() { return "Purchase: " + Sku; }
    }

    public class Inventory
    {
        private readonly Dictionary<string, Purchase> _purchases;

        internal Inventory(Dictionary<string, Purchase> purchases) { _purchases = new Dictionary<string, Purchase>(purchases); }

        public Purchase GetPurchase(string sku) { return _purchases.TryGetValue(sku, out Purchase p) ? p : null; }

        public override string ToString() { return "Inventory: " + string.Join(", ", _purchases.Keys); }
    }

    public static class OpenIABEventManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
        internal static void InventoryQueried(Inventory inventory) { queryInventorySucceededEvent?.Invoke(inventory); }
        internal static void Purchased(Purchase purchase) { purchaseSucceededEvent?.Invoke(purchase); }
        internal static void PurchaseFailed(int code, string message) { purchaseFailedEvent?.Invoke(code, message); }
        internal static void Consumed(Purchase purchase) { consumePurchaseSucceededEvent?.Invoke(purchase); }
        internal static void ConsumeFailed(string error) { consumePurchaseFailedEvent?.Invoke(error); }
    }

    public static class OpenIAB
    {
        private static readonly Dictionary<string, string> _skus = new Dictionary<string, string>();

        /// <summary>
        /// The store name is ignored here, so one mapping serves every store, unlike OpenIAB, which
        /// maps per store.
        /// </summary>
        public static void mapSku(string sku, string storeName, string storeSku) { _skus[sku] = storeSku; }

        /// <summary>
        /// The options are ignored and billing is always reported supported, whatever store is
        /// present.
        /// </summary>
        public static void init(Options options) { OpenIABEventManager.BillingSupported(); }

        /// <summary>
        /// The requested SKU list is ignored; the inventory holds every owned item.
        /// </summary>
        public static void queryInventory(string[] skus) { OpenIABEventManager.InventoryQueried(new Inventory(StoreStandIn.Owned)); }

        public static void purchaseProduct(string sku)
        {
            string storeSku = _skus.TryGetValue(sku, out string mapped) ? mapped : sku;
            if (!StoreStandIn.Paid.Remove(storeSku))
            {
                // Instead of opening a store dialog, an unpaid purchase fails at once with code 6.
                OpenIABEventManager.PurchaseFailed(6, "Purchase not paid: " + storeSku);
                return;
            }
            Purchase purchase = new Purchase(sku);
            StoreStandIn.Owned[sku] = purchase;
            OpenIABEventManager.Purchased(purchase);
        }

        public static void consumeProduct(Purchase purchase)
        {
            if (purchase != null && StoreStandIn.Owned.Remove(purchase.Sku)) OpenIABEventManager.Consumed(purchase);
            else OpenIABEventManager.ConsumeFailed("Item not owned");
        }
    }

    /// <summary>The store's side. Only a test's own call marks a purchase as paid.</summary>
    public static class StoreStandIn
    {
        internal static readonly HashSet<string> Paid = new HashSet<string>();
        internal static readonly Dictionary<string, Purchase> Owned = new Dictionary<string, Purchase>();

        /// <summary>The next purchase of this store SKU is paid.</summary>
        public static void PayNext(string storeSku) { Paid.Add(storeSku); }

        /// <summary>Forgets every payment and owned item.</summary>
        public static void Reset() { Paid.Clear(); Owned.Clear(); }
    }
}
