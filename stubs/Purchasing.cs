// Stand-in for the in-app purchase service (UnityEngine.Purchasing): only what PurchaseManager and
// DoingWhenBuy use. Its store answers every purchase unpaid; only a test's own call to
// Store.PayNextPurchase makes it complete the next one.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;
    }

    public class Product
    {
        public ProductDefinition definition;
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// In this stub, Initialize calls OnInitialized at once and passes null extensions; Unity
        /// Purchasing initializes asynchronously and reports later.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) =>
            listener.OnInitialized(new Store(listener, builder.products), null);
    }

    public class Store : IStoreController
    {
        static bool payNext;
        readonly IStoreListener listener;
        readonly List<ProductDefinition> products;

        internal Store(IStoreListener listener, List<ProductDefinition> products)
        {
            this.listener = listener;
            this.products = products;
        }

        /// <summary>
        /// For a test only: the next purchase is paid.
        /// </summary>
        public static void PayNextPurchase() => payNext = true;

        public void InitiatePurchase(string productId)
        {
            var product = new Product { definition = products.Find(p => p.id == productId) };
            if (payNext)
            {
                payNext = false;
                Console.WriteLine("store: " + productId + " paid");
                // The returned result is ignored in this stub; in Unity Purchasing, Pending keeps
                // the purchase open until it is confirmed.
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
            else
            {
                Console.WriteLine("store: " + productId + " not paid");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
