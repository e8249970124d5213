// Stand-in for the engine's purchasing package and the billing service behind it, which cannot be
// reached here: only the members the scripts call. It answers unpaid, so every purchase fails,
// unless a test's own call sets it to take payment (EngineHost.SetStoreTakesPayment).
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum InitializationFailureReason
    {
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        PaymentDeclined
    }

    public sealed class ProductDefinition
    {
        internal ProductDefinition(string id)
        {
            this.id = id;
        }

        public string id { get; }
    }

    public sealed class Product
    {
        internal Product(string id)
        {
            definition = new ProductDefinition(id);
        }

        public ProductDefinition definition { get; }
    }

    public sealed class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product)
        {
            purchasedProduct = product;
        }

        public Product purchasedProduct { get; }
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public sealed class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public sealed class ConfigurationBuilder
    {
        internal readonly Dictionary<string, Product> products = new Dictionary<string, Product>();

        /// <summary>
        /// The module argument is ignored here. In Unity IAP, the module supplies the stores that
        /// the builder configures.
        /// </summary>
        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products[id] = new Product(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// False unless a test sets it through EngineHost: the stand-in takes no payment.
        /// </summary>
        internal static bool takesPayment;

        /// <summary>
        /// Answers at once with a controller that knows the products added to the builder.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StoreController controller = new StoreController(listener, builder.products);
            listener.OnInitialized(controller, controller);
        }

        private sealed class StoreController : IStoreController, IExtensionProvider
        {
            private readonly IStoreListener listener;
            private readonly Dictionary<string, Product> products;

            internal StoreController(IStoreListener listener, Dictionary<string, Product> products)
            {
                this.listener = listener;
                this.products = products;
            }

            public void InitiatePurchase(string productId)
            {
                if (!products.TryGetValue(productId, out Product product))
                {
                    listener.OnPurchaseFailed(new Product(productId), PurchaseFailureReason.ProductUnavailable);
                }
                else if (takesPayment)
                {
                    // The value that ProcessPurchase returns is dropped here. Unity IAP keeps a
                    // purchase pending until it is confirmed when the listener returns Pending.
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            }
        }
    }
}
