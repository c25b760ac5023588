// Stand-in for Unity IAP (UnityEngine.Purchasing), the billing SDK: it initialises with the
// products configured, each with a price; a purchase answers unpaid (OnPurchaseFailed) unless a
// test's own call has set FakeStore.PayPurchases, and then reaches ProcessPurchase with a receipt;
// a restore succeeds with nothing restored.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum FakeStoreUIMode { Default, StandardUser, DeveloperUser }

    /// <summary>The stand-in's switch: no purchase is paid unless a test sets this.</summary>
    public static class FakeStore
    {
        public static bool PayPurchases;
        /// <summary>Each product's price; a product not named here costs 0.99.</summary>
        public static Dictionary<string, decimal> Prices = new Dictionary<string, decimal>();
        public static string Currency = "USD";
        /// <summary>The ids of the purchases asked for, in order.</summary>
        public static List<string> Requests = new List<string>();
    }

    public interface IStoreExtension { }
    public interface IStoreConfiguration { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IMicrosoftConfiguration : IStoreConfiguration { bool useMockBillingSystem { get; set; } }
    public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public ProductType type { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
        public decimal localizedPrice { get; internal set; }
        public string isoCurrencyCode { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        public bool hasReceipt { get { return receipt != null; } }
        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> m_Products = new List<Product>();
        public Product WithID(string id) { return m_Products.FirstOrDefault(p => p.definition.id == id); }
        public Product[] all { get { return m_Products.ToArray(); } }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }
        internal PurchaseEventArgs(Product p) { purchasedProduct = p; }
    }

    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> m_Ids = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (string s in stores) m_Ids[s] = id; }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return m_Ids.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class StandardPurchasingModule
    {
        static StandardPurchasingModule s_Instance;
        public FakeStoreUIMode useFakeStoreUIMode { get; set; }
        public static StandardPurchasingModule Instance() { return s_Instance ?? (s_Instance = new StandardPurchasingModule()); }
    }

    public class ConfigurationBuilder
    {
        sealed class Config : IMicrosoftConfiguration, IGooglePlayConfiguration
        {
            public bool useMockBillingSystem { get; set; }
            public string PublicKey;
            public void SetPublicKey(string key) { PublicKey = key; }
        }
        readonly Config m_Config = new Config();
        internal readonly List<ProductDefinition> m_Products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type) { return AddProduct(id, type, null); }
        /// <summary>
        /// The store-specific ids are ignored, unlike Unity IAP, which maps each store's own id to
        /// this product.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            if (!m_Products.Any(p => p.id == id)) m_Products.Add(new ProductDefinition { id = id, type = type });
            return this;
        }
        public T Configure<T>() where T : IStoreConfiguration { return (T)(object)m_Config; }
    }

    public static class UnityPurchasing
    {
        sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            public IStoreListener Listener;
            public ProductCollection products { get; } = new ProductCollection();
            int m_Transactions;

            public void InitiatePurchase(string productId)
            {
                FakeStore.Requests.Add(productId);
                Product p = products.WithID(productId);
                if (p == null) { Listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable); return; }
                if (!FakeStore.PayPurchases) { Listener.OnPurchaseFailed(p, PurchaseFailureReason.PaymentDeclined); return; }
                string receipt = "{\"Store\":\"fake\",\"TransactionID\":\"" + (++m_Transactions) + "\",\"ProductID\":\"" + productId + "\"}";
                p.receipt = receipt;
                // The listener's answer is ignored: a Pending result leaves nothing waiting, where
                // Unity IAP keeps the transaction open until ConfirmPendingPurchase is called.
                Listener.ProcessPurchase(new PurchaseEventArgs(p));
                if (p.definition.type == ProductType.Consumable) p.receipt = null;
            }
            public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }
            /// <summary>
            /// Reports success without replaying anything, whereas on Apple devices Unity IAP sends
            /// each restored purchase through ProcessPurchase before this callback.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) { callback(true); }
        }

        /// <summary>
        /// Calls the listener back before returning, while Unity IAP initialises asynchronously and
        /// answers later.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.m_Products.Count == 0) { listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable); return; }
            Store store = new Store { Listener = listener };
            foreach (ProductDefinition d in builder.m_Products)
            {
                decimal price;
                if (!FakeStore.Prices.TryGetValue(d.id, out price)) price = 0.99m;
                // The price string always starts with a dollar sign, whatever Currency holds,
                // where a real store formats it for the player's locale and currency.
                store.products.m_Products.Add(new Product
                {
                    definition = d,
                    metadata = new ProductMetadata { localizedPrice = price, isoCurrencyCode = FakeStore.Currency, localizedPriceString = "$" + price.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) },
                });
            }
            listener.OnInitialized(store, store);
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message) { }
    }

    public interface IPurchaseReceipt
    {
        string productID { get; }
        DateTime purchaseDate { get; }
        string transactionID { get; }
    }

    public class GooglePlayReceipt : IPurchaseReceipt
    {
        public string productID { get; set; }
        public DateTime purchaseDate { get; set; }
        public string transactionID { get; set; }
        public int purchaseState { get; set; }
        public string purchaseToken { get; set; }
    }

    public class AppleInAppPurchaseReceipt : IPurchaseReceipt
    {
        public string productID { get; set; }
        public DateTime purchaseDate { get; set; }
        public string transactionID { get; set; }
        public string originalTransactionIdentifier { get; set; }
        public DateTime cancellationDate { get; set; }
        public int quantity { get; set; }
    }

    /// <summary>The receipt validator: it refuses every receipt.</summary>
    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }
        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            throw new IAPSecurityException("receipt not validated by the stand-in store");
        }
    }

    /// <summary>No decoder: the hidden data is handed back as it was given.</summary>
    public static class Obfuscator
    {
        public static byte[] DeObfuscate(byte[] data, int[] order, int key) { return (byte[])data.Clone(); }
    }
}
