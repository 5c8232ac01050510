/*
 * Runs the main screen as a TabActivity whose four tabs each host their own activity, and places
 * an ad banner in the adLayout container unless the extra product has been bought. OnCreate first
 * connects to in-app billing. Once the service is connected, handlers are attached, the product
 * list is queried into InAppProducts and owned purchases are loaded, which sets
 * AppSettings.BoughtExtra1 and lets SetAdView remove the banner. Tab changes and OnResume also
 * call SetAdView, which limits how often ads load. ProductPurchased is raised after a completed or
 * restored purchase has been reloaded.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using System.Collections.Generic;
using MyList = GARDEVIK.ListItems;
using Android.Content.PM;
using GARDEVIK.MyData;

using Xamarin.InAppBilling;
using System.Threading.Tasks;

namespace GARDEVIK
{
	[Activity (Label = "GARDEVIK")]			
	public class MainActivity : TabActivity
	{
		#region Fields

		private const string					TAG = "MainActivity";
		private Log								log;
		private View							adMobView;
		private DateTime						lastAdRefresh;
		private const int						AdTimeout = 30;
		/// <summary>
		/// Starts at DateTime.MinValue, so the first SetAdView always loads an ad; after that,
		/// loads are at least 10 seconds apart.
		/// </summary>
		private DateTime						lastAdLoad;

        // Billing
        InAppBillingServiceConnection				billingService = null;
        public List<Product>                        InAppProducts;
        /// <summary>
        /// Invoked with true after purchases are reloaded, possibly on a background thread, so a
        /// subscriber that touches views must switch to the UI thread itself.
        /// </summary>
        public Action<bool>                         ProductPurchased;

		#endregion

		#region Constructor

		public MainActivity()
		{
			log = new Log(TAG);
			InAppProducts = new List<Product>();
		}

		#endregion

		#region View events

		protected override void OnCreate(Bundle bundle)
		{
			log.Info("OnCreate()");
			base.OnCreate(bundle);

            BillingServiceSetup();

			SettingsHandler.SetContext(ApplicationContext);

			RequestedOrientation = ScreenOrientation.Portrait;

			SetContentView (Resource.Layout.Main);

            this.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustNothing);
            // Subscribing before SetTabs means any tab change raised while the tabs are being
            // added also refreshes the ad.
            TabHost.TabChanged += new EventHandler<TabHost.TabChangeEventArgs>(OnTabChanged);
			SetTabs ();
		}

        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            // Hands the purchase flow's result to the billing handler, which in turn raises the
            // purchase-completed or error events wired in BillingServiceSetup.
            billingService.BillingHandler.HandleActivityResult(requestCode, resultCode, data);

            base.OnActivityResult(requestCode, resultCode, data);
        }

        private void OnTabChanged (object sender , TabHost.TabChangeEventArgs e)
        {
            SetAdView();
        }

		protected override void OnStart()
		{
			base.OnStart();
			log.Info("OnStart()");
		}

		protected override void OnRestart()
		{
			base.OnRestart();
			log.Info("OnRestart()");
		}

		protected override void OnResume()
		{
			base.OnResume();
			log.Info("OnResume()");

            SetAdView();
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			menu.AddSubMenu("Uitloggen");	
			menu.AddSubMenu("Afsluiten");	

			return base.OnCreateOptionsMenu(menu);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			log.Debug("OnOptionsItemSelected() item={0}", item);

			// Items are matched by their title text, so these strings must stay identical to the
			// ones added in OnCreateOptionsMenu.
			if (item.ToString() == "Afsluiten")
			{
				Finish();
				return true;
			}
			if (item.ToString() == "Uitloggen")
			{
				User.Logout();
				Toast.MakeText(this, Resource.String.settings_user_logout_success, ToastLength.Short).Show();
				// The tab on screen redraws itself logged out, as when it is opened again.
				LocalActivityManager.DispatchPause(false);
				LocalActivityManager.DispatchResume();
				return true;
			}
	
			return base.OnOptionsItemSelected(item);
		}


		protected override void OnPause()
		{
			log.Info("OnPause()");
			base.OnPause();
        }

		protected override void OnStop()
		{
			log.Trace("OnStop()");
			base.OnStop();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			log.Info("MainActivity OnDestroy");

			if (adMobView != null)
			{
				adMobView = null;
			}
		}

		public override void OnBackPressed()
		{
            // Base is not called, so the back key leaves the activity open; only the menu item
            // finishes it.
            log.Debug("MainActivity OnBackPressed");
		}

        /// <summary>
        /// Setup the Inapp Billing service
        /// </summary>
        public void BillingServiceSetup()
        {
            // Initialize the InAppBillingService, and register an event handler for when it has been connected.
            string signatureBase64 = "YOUR_GOOGLE_PLAY_LICENSE_KEY_BASE64";
            billingService = new InAppBillingServiceConnection(this, signatureBase64);

            // All handlers and the first inventory and purchase loads are attached inside
            // OnConnected, so nothing is queried before the service is ready.
            billingService.OnConnected += () =>
            {
                billingService.BillingHandler.OnGetProductsError += (responseCode, ownedItems) =>
                {
                };

                billingService.BillingHandler.OnInvalidOwnedItemsBundleReturned += (ownedItems) =>
                {
                };

                billingService.BillingHandler.OnProductPurchasedError += (responseCode, sku) =>
                {
                    // Item already owned
                    if (responseCode.Equals(7))
                    {
                        RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Aankoop hersteld!", ToastLength.Short).Show();
                        });

                        // ProductPurchased is raised with true once the reload ends, whether or
                        // not the reload succeeded.
                        LoadPurchasedItemsAsync().ContinueWith((t) =>
                        {
                            if (ProductPurchased != null)
                            {
                                ProductPurchased(true);
                            }
                        });
                    }
                    // Billing unavailable, item unavailable, developer error, error or item not owned
                    else if (responseCode.Equals(3) || responseCode.Equals(4) || responseCode.Equals(5) || responseCode.Equals(6) || responseCode.Equals(8))
                    {
                        RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Aankoop mislukt, probeer later opnieuw", ToastLength.Short).Show();
                        });
                    }
                };

                billingService.BillingHandler.OnPurchaseConsumedError += (responseCode, token) =>
                {
                };

                billingService.BillingHandler.InAppBillingProcesingError += (message) =>
                {
                };

                billingService.BillingHandler.OnProductPurchaseCompleted += (response, purchase) =>
                {
                    LoadPurchasedItemsAsync().ContinueWith((t) =>
                    {
                        if (ProductPurchased != null)
                        {
                            ProductPurchased(true);
                        }
                    });
                };

                // GetInventory and LoadPurchasedItemsAsync both run asynchronously and
                // independently; neither waits for the other.
                GetInventory();

                LoadPurchasedItemsAsync();
            };

            // Connect to InAppBillingService
            billingService.Connect();
        }

        /// <summary>
        /// Load the inventory list with IAB (inappbilling) products.
        /// </summary>
        private void GetInventory()
        {
            var ih = billingService.BillingHandler;

            List<string> productIds = new List<string>();
            // Only this product id is queried, and the same id is checked in
            // LoadPurchasedItemsAsync and PurchaseExtension1, so all three must agree.
            productIds.Add("com.dalrodex.gardevik.extra1");

            ih.QueryInventoryAsync(productIds, Xamarin.InAppBilling.ItemType.Product).ContinueWith((t) =>
            {
                // A null result leaves the previous list in place; otherwise the list is replaced,
                // so PurchaseExtension1 works only after this has completed.
                if (t.Result != null)
                {
                    InAppProducts.Clear();
                    foreach (var s in t.Result)
                    {
                        InAppProducts.Add(s);
                        Log.trace("Extension", "LoadInAppPurchasedItems() IAP Product: id={0}, title={1}, price={2}, type={3}", s.ProductId, s.Title, s.Price, s.Type);
                    }
                    
                }
            });
        }

        /// <summary>
        /// Loads the already purchased items from the Play Store.
        /// </summary>
        /// <returns><c>true</c>, if purchased items async was loaded, <c>false</c> otherwise.</returns>
        public Task<bool> LoadPurchasedItemsAsync()
        {
            return Task.Factory.StartNew<bool>(() =>
            {
                try
                {
                    // Load the purchased items
                    IList<Purchase> purchases = billingService.BillingHandler.GetPurchases(Xamarin.InAppBilling.ItemType.Product);
                    int count = purchases.Count;
                    Log.trace("Extension", "Purchase count: {0}", count);
                    // BoughtExtra1 is only ever set to true here and never reset, so a product
                    // missing from this list leaves an earlier true value unchanged.
                    foreach (var purchase in purchases)
                    {
                        Log.trace("Extension", "Purchase: {0}", purchase.ProductId, purchase.PurchaseState, purchase.PurchaseTime);

                        // Check that the purchase was for extension 1
                        if (purchase.ProductId.Equals("com.dalrodex.gardevik.extra1"))
                        {
                        	log.Info("Product ID for extension1 in purchased items list, user bought extension already");
                            AppSettings.BoughtExtra1 = true;
                        }

                        // Runs once for each purchase, so when there are no purchases the banner
                        // is not re-evaluated here.
                        SetAdView();
                    }

                    return true;

                }
                catch (Exception ex)
                {
                    // Any failure, such as GetPurchases throwing, is logged and reported as false
                    // instead of faulting the task.
                    log.Exception(ex, "LoadPurchasedItemsAsync() Exception: {0}", ex.Message);
                    return false;
                }
            });
        }

        /// <summary>
        /// Initiate purchasing of a product
        /// </summary>
        /// <param name="product"></param>
        private void PurchaseProduct(Product product)
        {
            billingService.BillingHandler.BuyProduct(product);
        }

		#endregion

        // Extensions
        public void PurchaseExtension1()
        {
            // Returns without doing anything if the inventory query has not finished or did not
            // return this product.
            var p = InAppProducts.Find(x => x.ProductId == "com.dalrodex.gardevik.extra1");
            if (p == null)
            {
                return;
            }

            PurchaseProduct(p);
        }



		#region Tab Intents

		void SetTabs()
		{
			AddTab (Resource.String.routes, Resource.Drawable.RoutesTabIcon, new Intent(this, typeof(GARDEVIK.Views.Routes)));
			AddTab (Resource.String.map, Resource.Drawable.MapTabIcon, new Intent(this, typeof(GARDEVIK.Views.MapView)));
			AddTab (Resource.String.messages, Resource.Drawable.MessagesTabIcon, new Intent(this, typeof(GARDEVIK.Views.GardevikMessages)));
			AddTab (Resource.String.settings, Resource.Drawable.SettingsTabIcon, new Intent(this, typeof(GARDEVIK.Views.Settings)));
		}
			
		void AddTab(int labelId, int drawableId, Intent intent)
		{
			// Each tag is "tab" plus the label resource id; a label id of 42 gives "tab42", the
			// scheme that OpenTab_MapView relies on.
			var tabSpec = TabHost.NewTabSpec ("tab" + labelId.ToString()); 

			// Inflating with attachToRoot set to false returns the tab view unattached, because
			// SetIndicator places it in the tab widget.
			var view = LayoutInflater.From(this).Inflate(Resource.Layout.customtab, TabWidget, false);
			var lblTitle = view.FindViewById<TextView> (Resource.Id.tvTab);
			lblTitle.SetText (labelId);

			tabSpec.SetIndicator (view);

			var imageView = view.FindViewById<ImageView> (Resource.Id.imageTab);
			imageView.SetImageResource (drawableId);

			tabSpec.SetContent (intent);
			TabHost.AddTab (tabSpec);
		}

		#endregion

		#region Public methods

		public void OpenTab_MapView()
		{
			// Builds the same tag that AddTab made for the map label, so changing either scheme
			// breaks this lookup.
			TabHost.SetCurrentTabByTag ("tab" + Resource.String.map.ToString());
		}

        public void OpenOnRoute(MyData.Traject traject)
        {
            Intent intent = new Intent(this, typeof(GARDEVIK.Views.OnRoute));
            // The started activity receives only the route and traject ids, under the keys
            // route_id and traject_id, not the objects themselves.
            intent.PutExtra("route_id", traject.Route.Id);
            intent.PutExtra("traject_id", traject.Id);
            StartActivity(intent);
        }

		private void SetAdView()
		{
			try
			{
        		// The try covers only posting the work; the posted body runs later on the UI
        		// thread.
        		RunOnUiThread(() =>
				{
                    LinearLayout layout = FindViewById<LinearLayout>(Resource.Id.adLayout);

                    // Once BoughtExtra1 is set, any existing banner is removed and no new one is
                    // created or loaded.
                    if (AppSettings.BoughtExtra1)
                    {
                        if (adMobView != null)
                        {
                            layout.RemoveView(adMobView);
                            adMobView = null;
                        }

                        return;
                    }

                    if (adMobView == null)
                    {
                        adMobView = AdMobHelper.CreateAdView(this, AdUnitId);
                        layout.AddView(adMobView);
                    }

                    // For example, after a load at t=0, a tab change at 4 seconds is skipped and
                    // one at 12 seconds loads again.
                    if ((DateTime.Now - lastAdLoad).TotalSeconds >= 10)
                    {
                        lastAdLoad = DateTime.Now;
                        AdMobHelper.LoadAd(adMobView);
                    }
				});

			}
			catch (Exception ex)
			{
				log.Exception(ex, "Exception message: {0}", ex.Message);
			}
		}


        /// <summary>
        /// Id van ad block
        /// </summary>
        /// <returns></returns>
        private string AdUnitId
        {
            get
            {
                try
                {
                    string[] blocks = {"YOUR_ADMOB_AD_UNIT_ID_1", "YOUR_ADMOB_AD_UNIT_ID_2", 
                                 "YOUR_ADMOB_AD_UNIT_ID_1","YOUR_ADMOB_AD_UNIT_ID_1",
                                  "YOUR_ADMOB_AD_UNIT_ID_1", "YOUR_ADMOB_AD_UNIT_ID_1"};

                    Random rnd = new Random();
                    // Next(0, 6) returns 0 to 5, so every entry can be chosen, and an id listed
                    // several times is picked proportionally more often. A new id is drawn only
                    // when a banner is created.
                    int blockIndex = rnd.Next(0, blocks.Length);

                    return blocks[blockIndex];
                }
                catch (Exception ex)
                {
                    log.Error("Exception, message: {0}", ex.Message);
                    // This fallback lets ad creation go on if picking an id throws.
                    return "YOUR_ADMOB_AD_UNIT_ID_1";
                }
            }
        }


		#endregion
	}
}
