// Stand-in for the store (UnityEngine.Purchasing). No store can be reached here, so it answers
// unpaid: it initialises with the products added and a placeholder price, every purchase fails,
// no product has a receipt and a restore reports false. Only a test's own call may set
// UnityPurchasing.approvePurchases.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public class ProductDefinition
	{
		public string id;
		public ProductType type;
	}

	public class ProductMetadata
	{
		public string localizedTitle = "", localizedDescription = "", isoCurrencyCode = "USD", localizedPriceString = "$0.99";
	}

	public class Product
	{
		public ProductDefinition definition = new ProductDefinition();
		public ProductMetadata metadata = new ProductMetadata();
		public bool availableToPurchase = true, hasReceipt;
		public string receipt;
	}

	public class ProductCollection
	{
		internal List<Product> products = new List<Product>();
		public Product[] all { get { return products.ToArray(); } }
		public Product WithID(string id) { return products.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider { T GetExtension<T>(); }
	public interface IAppleExtensions { void RestoreTransactions(Action<bool> callback); }
	public interface IGooglePlayConfiguration { void SetPublicKey(string key); }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product item, PurchaseFailureReason r);
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder : IGooglePlayConfiguration
	{
		internal ProductCollection products = new ProductCollection();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
		public T Configure<T>() { return (T)(object)this; }
		public void SetPublicKey(string key) { }

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.products.Add(new Product { definition = new ProductDefinition { id = id, type = type } });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>For a test's own call only: purchases are approved instead of failing.</summary>
		public static bool approvePurchases;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store { listener = listener, products = builder.products };
			// OnInitialized runs at once, before Initialize returns, and OnInitializeFailed is
			// never called; Unity IAP initialises asynchronously and reports failures through
			// OnInitializeFailed.
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			internal IStoreListener listener;
			public ProductCollection products { get; internal set; }
			public T GetExtension<T>() { return (T)(object)this; }
			public void RestoreTransactions(Action<bool> callback) { callback(false); }

			public void InitiatePurchase(Product product)
			{
				if (!approvePurchases)
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
					return;
				}
				product.hasReceipt = true;
				product.receipt = "approved by a test";
				// The listener's result is ignored here, so returning Pending changes nothing; in
				// Unity IAP a Pending result keeps the transaction open until it is confirmed.
				listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			}
		}
	}
}
