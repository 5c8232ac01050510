// Stands in for the Xamarin.InAppBilling component (Google Play in-app billing v3). The store answers
// unpaid: its catalogue is the data file products.txt (id|title|price|type a line), nothing has been
// bought, and a buy fails as "billing unavailable" (response code 3). Only a test's own call (AddTestPurchase) adds a purchase.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;

namespace Xamarin.InAppBilling
{
	public static partial class ItemType
	{
		public const string Product = "inapp";
	}

	public partial class Product
	{
		public string ProductId { get; internal set; }
		public string Title { get; internal set; }
		public string Price { get; internal set; }
		public string Type { get; internal set; }
	}

	public partial class Purchase
	{
		public string ProductId { get; internal set; }
		public int PurchaseState { get; internal set; }
		public long PurchaseTime { get; internal set; }
	}

	public partial class InAppBillingServiceConnection
	{
		public delegate void OnConnectedDelegate();

		public InAppBillingServiceConnection(Android.App.Activity activity, string publicKey) { }

		public event OnConnectedDelegate OnConnected;

		public InAppBillingHandler BillingHandler { get; private set; }

		/// <summary>Binds to the store; OnConnected follows on the UI thread, as Android's service binding does.</summary>
		public void Connect()
		{
			Android.App.Device.Current.Post(() =>
			{
				BillingHandler = new InAppBillingHandler();
				var h = OnConnected;
				if (h != null)
					h();
			});
		}
	}

	public partial class InAppBillingHandler
	{
		public delegate void OnGetProductsErrorDelegate(int responseCode, Bundle ownedItems);
		public delegate void OnInvalidOwnedItemsBundleReturnedDelegate(Bundle ownedItems);
		public delegate void OnProductPurchasedErrorDelegate(int responseCode, string sku);
		public delegate void OnPurchaseConsumedErrorDelegate(int responseCode, string token);
		public delegate void InAppBillingProcessingErrorDelegate(string message);
		public delegate void OnProductPurchaseCompletedDelegate(int response, Purchase purchase);

		const int BillingUnavailable = 3;

		/// <summary>The store's catalogue for this app, from products.txt.</summary>
		static readonly Product[] catalogue = new System.IO.StreamReader(typeof(Product).Assembly.GetManifestResourceStream("products.txt")).ReadToEnd()
			.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(line => line.Split('|'))
			.Select(f => new Product { ProductId = f[0], Title = f[1], Price = f[2], Type = f[3] }).ToArray();

		static readonly List<Purchase> purchases = new List<Purchase>();
		static Android.App.Device owner;

		/// <summary>The purchases of the running device's account: none after a new boot. Call under the lock.</summary>
		static void Own()
		{
			if (owner == Android.App.Device.Current)
				return;
			owner = Android.App.Device.Current;
			purchases.Clear();
		}

		internal InAppBillingHandler() { }

		public event OnGetProductsErrorDelegate OnGetProductsError;
		public event OnInvalidOwnedItemsBundleReturnedDelegate OnInvalidOwnedItemsBundleReturned;
		public event OnProductPurchasedErrorDelegate OnProductPurchasedError;
		public event OnPurchaseConsumedErrorDelegate OnPurchaseConsumedError;
		public event InAppBillingProcessingErrorDelegate InAppBillingProcesingError;
		public event OnProductPurchaseCompletedDelegate OnProductPurchaseCompleted;

		/// <summary>The catalogue entries of the given type whose ids were asked for.</summary>
		public Task<IList<Product>> QueryInventoryAsync(IList<string> skuList, string itemType)
		{
			return Task.Run<IList<Product>>(() => catalogue.Where(p => p.Type == itemType && skuList.Contains(p.ProductId)).ToList());
		}

		public IList<Purchase> GetPurchases(string itemType)
		{
			lock (purchases)
			{
				Own();
				return purchases.Where(p => itemType == ItemType.Product).ToList();
			}
		}

		public void BuyProduct(Product product)
		{
			var h = OnProductPurchasedError;
			if (h != null)
				h(BillingUnavailable, product.ProductId);
		}

		/// <summary>No purchase flow is ever started here, so there is no result to take.</summary>
		public void HandleActivityResult(int requestCode, Android.App.Result resultCode, Intent data) { }

		/// <summary>For tests only (after the device has booted): the store reports this product as bought.</summary>
		public static void AddTestPurchase(string productId)
		{
			lock (purchases)
			{
				Own();
				purchases.Add(new Purchase { ProductId = productId, PurchaseState = 0, PurchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
			}
		}
	}
}
