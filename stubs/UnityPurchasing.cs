// Stand-in for the Unity IAP billing service: the store lists the requested products at the host's prices.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
    }

    public class ProductCollection
    {
        readonly Dictionary<string, Product> byId = new Dictionary<string, Product>();

        internal ProductCollection()
        {
        }

        internal void Add(string id, Product product)
        {
            byId[id] = product;
        }

        /// <summary>
        /// Returns null for an ID the store does not list.
        /// </summary>
        public Product WithID(string id)
        {
            Product product;
            return id != null && byId.TryGetValue(id, out product) ? product : null;
        }
    }

    public class Product
    {
        public ProductMetadata metadata;
    }

    public class ProductMetadata
    {
        public string localizedPriceString;
    }

    public enum ProductType
    {
        Consumable
    }

    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        /// <summary>
        /// Host member: the price the store answers for each product ID.
        /// </summary>
        public static readonly Dictionary<string, string> prices = new Dictionary<string, string>();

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
        internal readonly List<string> productIds = new List<string>();

        ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            // The module argument is ignored here. In Unity IAP it picks the store the
            // configuration is for.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // Only the ID is kept and the product type is dropped, while Unity IAP keeps the type
            // in the product's definition.
            productIds.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Lists the builder's products with their prices and reports the store initialised at once.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            ProductCollection products = new ProductCollection();
            foreach (string id in builder.productIds)
            {
                string price;
                if (!StandardPurchasingModule.prices.TryGetValue(id, out price))
                {
                    price = "";
                }
                ProductMetadata metadata = new ProductMetadata();
                metadata.localizedPriceString = price;
                Product product = new Product();
                product.metadata = metadata;
                products.Add(id, product);
            }
            // The listener is called synchronously, before Initialize returns. Unity IAP reports
            // back later, once the store has answered.
            listener.OnInitialized(new StoreController(products), new ExtensionProvider());
        }

        class StoreController : IStoreController
        {
            readonly ProductCollection collection;

            public StoreController(ProductCollection collection)
            {
                this.collection = collection;
            }

            public ProductCollection products
            {
                get { return collection; }
            }
        }

        class ExtensionProvider : IExtensionProvider
        {
        }
    }
}
