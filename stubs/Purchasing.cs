// Stand-in for the engine's in-app purchasing service (no store or billing service is available here): it always answers unpaid. Initializing succeeds with the products added (it fails offline), and every purchase fails as declined. It has no switch for paid; a test that checks a paid purchase calls the listener's ProcessPurchase itself with a Product it makes.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public ProductType type { get; private set; }

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public bool availableToPurchase { get; private set; }

        public Product(string id, ProductType type)
        {
            definition = new ProductDefinition(id, type);
            // Every product here is available; the real service sets this from the store's product
            // data.
            availableToPurchase = true;
        }
    }

    public class ProductCollection
    {
        readonly List<Product> products = new List<Product>();

        internal ProductCollection(IEnumerable<ProductDefinition> definitions)
        {
            foreach (ProductDefinition d in definitions)
            {
                products.Add(new Product(d.id, d.type));
            }
        }

        public Product WithID(string id)
        {
            foreach (Product p in products)
            {
                if (p.definition.id == id)
                {
                    return p;
                }
            }
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        StandardPurchasingModule()
        {
        }

        public static StandardPurchasingModule Instance()
        {
            return instance;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            // The module is ignored; the real builder takes its store setup from it.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Answers at once: offline the listener hears OnInitializeFailed, otherwise OnInitialized
        /// with a controller that knows the builder's products.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
                return;
            }
            listener.OnInitialized(new UnpaidStoreController(listener, builder.definitions), new NoExtensions());
        }

        class UnpaidStoreController : IStoreController
        {
            readonly IStoreListener listener;
            readonly ProductCollection collection;

            public UnpaidStoreController(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
            {
                this.listener = listener;
                collection = new ProductCollection(definitions);
            }

            public ProductCollection products
            {
                get { return collection; }
            }

            /// <summary>Every purchase is declined: the listener hears OnPurchaseFailed at once.</summary>
            public void InitiatePurchase(Product product)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }

        class NoExtensions : IExtensionProvider
        {
        }
    }
}
