// Stand-in for the Unity IAP store (UnityEngine.Purchasing): a billing service these machines
// lack. Initialize answers with the configured products; every purchase is answered unpaid.
// Written from the game's Purchaser, not the package's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { UserCancelled }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider { }

    public class ProductDefinition
    {
        internal ProductDefinition(string id) { this.id = id; }
        public string id { get; }
        public string storeSpecificId => id;
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        internal Product(string id) { definition = new ProductDefinition(id); }
        public ProductDefinition definition { get; }
        /// <summary>
        /// The price string is copied from UnityPurchasing.Price when the product is built and is
        /// the same for every product, where Unity IAP fills it in from the store's reply.
        /// </summary>
        public ProductMetadata metadata { get; } = new ProductMetadata { localizedPriceString = UnityPurchasing.Price };
        /// <summary>
        /// Always true here; in Unity IAP it depends on what the store reports.
        /// </summary>
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> ids = new List<string>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            ids.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>The price the stand-in store quotes for every product.</summary>
        public static string Price = "$0.99";

        sealed class Store : IStoreController, IExtensionProvider
        {
            internal IStoreListener listener;
            public ProductCollection products { get; } = new ProductCollection();

            // No payment can be made here: every purchase is answered unpaid.
            public void InitiatePurchase(Product product) => listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
        }

        static Store store;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            store = new Store { listener = listener };
            store.products.all.AddRange(builder.ids.Select(id => new Product(id)));
            // The listener hears OnInitialized before Initialize returns and never hears
            // OnInitializeFailed, whereas Unity IAP answers later, asynchronously.
            listener.OnInitialized(store, store);
        }

        /// <summary>For tests only: the store answers that this product was paid for.</summary>
        public static PurchaseProcessingResult AnswerPaidForTest(string id) =>
            store.listener.ProcessPurchase(new PurchaseEventArgs(store.products.WithID(id)));
    }
}
