// Stand-in for the billing service, which cannot be reached here: the purchase call and its result.
// It answers unpaid, so every purchase fails, unless a test's own call sets completesPurchases.
using System;

namespace UnityEngine.Purchasing
{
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

    public static class Store
    {
        /// <summary>
        /// False unless a test sets it: the stand-in takes no payment.
        /// </summary>
        public static bool completesPurchases;

        /// <summary>
        /// Asks the store for a product; it answers through completed or, with a reason, failed.
        /// </summary>
        public static void Purchase(string productId, Action<PurchaseEventArgs> completed, Action<Product, string> failed)
        {
            if (completesPurchases)
            {
                completed(new PurchaseEventArgs(new Product(productId)));
            }
            else
            {
                failed(new Product(productId), "payment declined: the store stand-in takes no payment");
            }
        }
    }
}
