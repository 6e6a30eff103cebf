// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that answers unpaid. Initialize reports
// OnInitializeFailed(PurchasingUnavailable); a purchase made through a controller reports OnPurchaseFailed.
// Only a test's own call to StoreAvailableForTests may open the catalogue; no purchase ever succeeds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable = 0, NonConsumable = 1, Subscription = 2 }
    public enum PurchaseProcessingResult { Complete = 0, Pending = 1 }
    public enum InitializationFailureReason { PurchasingUnavailable = 0, NoProductsAvailable = 1, AppNotKnown = 2 }
    public enum PurchaseFailureReason { PurchasingUnavailable = 0, ExistingPurchasePending = 1, ProductUnavailable = 2, SignatureInvalid = 3, UserCancelled = 4, PaymentDeclined = 5, DuplicateTransaction = 6, Unknown = 7 }

    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        // store name -> the product's id on that store
        readonly Dictionary<string, string> m_Dic = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (var s in stores) m_Dic[s] = id; }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => m_Dic.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        internal string ForStore(string store) => m_Dic.TryGetValue(store, out var id) ? id : null;
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        { this.id = id; this.storeSpecificId = storeSpecificId; this.type = type; }
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
    }

    public class ProductMetadata
    {
        /// <summary>
        /// No store supplies prices in this stub, so the price string stays empty and
        /// localizedPrice stays 0, where Unity fills them from the store.
        /// </summary>
        public string localizedPriceString { get; internal set; } = "";
        public decimal localizedPrice { get; internal set; }
        public string isoCurrencyCode { get; internal set; } = "";
    }

    public class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; }
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        // Only a completed purchase carries a receipt; none completes here.
        public string receipt => null;
        public bool hasReceipt => false;
    }

    public class ProductCollection
    {
        readonly List<Product> m_Products;
        internal ProductCollection(List<Product> products) { m_Products = products; }
        public Product[] all => m_Products.ToArray();
        public Product WithID(string id) => m_Products.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product p) { purchasedProduct = p; }
        public Product purchasedProduct { get; }
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule s_Instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() => s_Instance;
    }

    public class ConfigurationBuilder
    {
        readonly HashSet<ProductDefinition> m_Products = new HashSet<ProductDefinition>();
        ConfigurationBuilder() { }
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();
        public HashSet<ProductDefinition> products => m_Products;

        public ConfigurationBuilder AddProduct(string id, ProductType type) => AddProduct(id, type, null);
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // Takes the first id in storeIDs whatever its store, where Unity uses the id listed
            // for the store in use; with no storeIDs the product id serves.
            string storeId = storeIDs?.Select(kv => kv.Value).FirstOrDefault() ?? id;
            m_Products.RemoveWhere(p => p.id == id);
            m_Products.Add(new ProductDefinition(id, storeId, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        // Off unless a test turns it on: then initialisation lists the products, but still no purchase is paid.
        public static bool StoreAvailableForTests;

        /// <summary>
        /// The listener is called back before this returns, unlike Unity, whose initialization
        /// answers later, so listener code runs inside this call.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (!StoreAvailableForTests)
            {
                listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
                return;
            }
            var products = builder.products.Select(d => new Product(d)).ToList();
            listener.OnInitialized(new UnpaidStoreController(listener, new ProductCollection(products)), new NoExtensions());
        }

        sealed class NoExtensions : IExtensionProvider { }

        sealed class UnpaidStoreController : IStoreController
        {
            readonly IStoreListener m_Listener;
            public UnpaidStoreController(IStoreListener listener, ProductCollection products) { m_Listener = listener; this.products = products; }
            public ProductCollection products { get; }

            public void InitiatePurchase(string productId)
            {
                var p = products.WithID(productId);
                // The failure is reported at once inside this call, where Unity reports a purchase
                // outcome later.
                m_Listener.OnPurchaseFailed(p, p == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PurchasingUnavailable);
            }

            // Nothing was bought, so there is nothing pending to confirm.
            public void ConfirmPendingPurchase(Product product) { }
        }
    }
}
