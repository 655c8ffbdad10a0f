// Stand-in for the Unity IAP plug-in (UnityEngine.Purchasing): no store and no billing. Every product is on
// sale, and every purchase answers unpaid, but for the one after a test's own call to PayNextPurchase.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable }

	public class IDs : Dictionary<string, string> { }

	public class ProductDefinition
	{
		public string id { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public bool availableToPurchase { get; internal set; }
	}

	public class ProductCollection
	{
		internal List<Product> all = new List<Product> ();
		public Product WithID (string id) { return all.FirstOrDefault (p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public interface IStoreListener
	{
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T> ();
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions (Action<bool> callback);
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule (); }
	}

	public class ConfigurationBuilder
	{
		internal List<string> ids = new List<string> ();

		public static ConfigurationBuilder Instance (StandardPurchasingModule module) { return new ConfigurationBuilder (); }
		public ConfigurationBuilder AddProduct (string id, ProductType type) { ids.Add (id); return this; }
		/// <summary>
		/// storeIDs is ignored here; Unity IAP uses it for per-store product IDs.
		/// </summary>
		public ConfigurationBuilder AddProduct (string id, ProductType type, IDs storeIDs) { return AddProduct (id, type); }
	}

	public class UnityPurchasing : IStoreController, IExtensionProvider, IAppleExtensions
	{
		static bool payNext;
		IStoreListener listener;

		public ProductCollection products { get; private set; }

		/// <summary>
		/// The listener hears OnInitialized before this returns, with every product available, and
		/// OnInitializeFailed is never called; Unity IAP answers asynchronously and can fail.
		/// </summary>
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			UnityPurchasing store = new UnityPurchasing { listener = listener, products = new ProductCollection () };
			foreach (string id in builder.ids)
				store.products.all.Add (new Product { definition = new ProductDefinition { id = id }, availableToPurchase = true });
			listener.OnInitialized (store, store);
		}

		// Only a test calls this: the next purchase is paid.
		public static void PayNextPurchase () { payNext = true; }

		/// <summary>
		/// The listener is called before this returns; Unity IAP answers later, once the store
		/// replies.
		/// </summary>
		public void InitiatePurchase (Product product)
		{
			bool paid = payNext;
			payNext = false;
			Console.WriteLine ("Store: " + product.definition.id + (paid ? " paid" : " not paid"));
			if (paid)
				listener.ProcessPurchase (new PurchaseEventArgs { purchasedProduct = product });
			else
				listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
		}

		public T GetExtension<T> () { return (T)(object)this; }

		// Nothing was bought on this device before, so nothing comes back.
		public void RestoreTransactions (Action<bool> callback) { callback (true); }
	}
}
