/*
 * Shows the stored settings in the tab's views and writes changes back through AppSettings and
 * User. ShowSettings reads every value again on resume, after a logout and after a purchase or
 * restore, so the screen follows whatever those calls left in AppSettings. The views are looked up
 * once in OnCreate, so ShowSettings needs OnCreate to have run first. Calls to the service or the
 * store run as tasks, and their continuations return through RunOnUiThread before they touch any
 * view. The buy and restore buttons work only while the activity is hosted as a tab of
 * MainActivity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using GARDEVIK.MyData;

namespace GARDEVIK.Views
{
	/// <summary>
	/// The settings tab: region, accepted delay, log out and the ad-free extra (buy and restore).
	/// </summary>
	[Activity(Label = "Settings")]
	public class Settings : Activity
	{
		private const string TAG = "Views.Settings";
		private Log log;

		private TextView textViewRegionValue;
		private EditText editTextMaxDelay;
		private Button buttonLogout;
		private TextView txtExtensionDescription;
		private Button btnExtensionBuy;

		public Settings()
		{
			log = new Log(TAG);
		}

		/// <summary>
		/// Valid only while the activity runs as a tab of MainActivity; any other parent fails the
		/// cast.
		/// </summary>
		private MainActivity mainActivity
		{
			get { return (MainActivity)Parent; }
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.activity_settings);

			textViewRegionValue = FindViewById<TextView>(Resource.Id.textViewRegionValue);
			editTextMaxDelay = FindViewById<EditText>(Resource.Id.editTextMaxDelay);
			buttonLogout = FindViewById<Button>(Resource.Id.buttonLogout);
			txtExtensionDescription = FindViewById<TextView>(Resource.Id.txtExtensionDescription);
			btnExtensionBuy = FindViewById<Button>(Resource.Id.btnExtensionBuy);

			FindViewById<LinearLayout>(Resource.Id.linearLayoutRegion).Click += (s, e) =>
			{
				// The region is saved on the service at once, which needs a session.
				if (String.IsNullOrWhiteSpace(AppSettings.SessionId))
				{
					Toast.MakeText(this, Resource.String.settings_not_logged_in, ToastLength.Short).Show();
					return;
				}
				StartActivity(new Intent(this, typeof(UserRegionSelect)));
			};
			// Save only takes the delay; the region is saved from UserRegionSelect instead.
			FindViewById<Button>(Resource.Id.buttonSave).Click += (s, e) => SaveMaxDelay();
			buttonLogout.Click += (s, e) =>
			{
				Alert.Create(this, Resource.String.settings_user_logout_confirm_title, Resource.String.settings_user_logout_confirm_message)
					.PositiveButton(Resource.String.yes, (a, c) =>
					{
						// ShowSettings then reads the session id again, so the logout button is
						// hidden whenever Logout has cleared it.
						User.Logout();
						Toast.MakeText(this, Resource.String.settings_user_logout_success, ToastLength.Short).Show();
						ShowSettings();
					})
					.NegativeButton(Resource.String.no)
					.Show();
			};
			btnExtensionBuy.Click += (s, e) =>
			{
				// Without the product from the store (billing not connected) there is nothing to buy.
				if (mainActivity.InAppProducts.Count.Equals(0))
				{
					Toast.MakeText(this, Resource.String.settings_billingservice_not_connected_warning, ToastLength.Long).Show();
					return;
				}
				mainActivity.PurchaseExtension1();
			};
			FindViewById<Button>(Resource.Id.btnExtensionRestore).Click += (s, e) =>
			{
				mainActivity.LoadPurchasedItemsAsync().ContinueWith(t =>
				{
					RunOnUiThread(() =>
					{
						// A false task result means the store could not be reached. Otherwise
						// BoughtExtra1, read after the restore ran, chooses between the restored
						// message and the not-found message.
						int message = !t.Result ? Resource.String.settings_billingservice_not_connected_warning
							: AppSettings.BoughtExtra1 ? Resource.String.purchase_restored : Resource.String.settings_extension_not_found;
						Toast.MakeText(this, message, ToastLength.Long).Show();
						ShowSettings();
					});
				});
			};

			// MainActivity raises this from a worker thread once a purchase went through.
			mainActivity.ProductPurchased = (bought) =>
			{
				RunOnUiThread(() =>
				{
					Toast.MakeText(this, Resource.String.purchase_success, ToastLength.Short).Show();
					ShowSettings();
				});
			};
		}

		protected override void OnResume()
		{
			base.OnResume();
			// Also after UserRegionSelect closes, and after a log-in on the routes tab.
			ShowSettings();
		}

		private void ShowSettings()
		{
			bool loggedIn = !String.IsNullOrWhiteSpace(AppSettings.SessionId);
			// The region is shown even without a session, although it can only be changed with
			// one.
			textViewRegionValue.Text = User.Region;
			editTextMaxDelay.Text = AppSettings.UserMaxDelayMinutes.ToString();
			buttonLogout.Visibility = loggedIn ? ViewStates.Visible : ViewStates.Gone;

			// Once the extra is bought, the description and button text switch and the button is
			// disabled, so a second purchase cannot start from here.
			txtExtensionDescription.SetText(AppSettings.BoughtExtra1 ? Resource.String.extension_description_bought : Resource.String.extension_description);
			btnExtensionBuy.SetText(AppSettings.BoughtExtra1 ? Resource.String.extension_bought_button : Resource.String.extension_buy_button);
			btnExtensionBuy.Enabled = !AppSettings.BoughtExtra1;
		}

		private void SaveMaxDelay()
		{
			int minutes;
			// The text is trimmed first, so " 15 " gives 15. "0", "-5", "abc" or a number outside
			// the int range give the alert, and the stored value stays unchanged.
			if (!int.TryParse(editTextMaxDelay.Text.Trim(), out minutes) || minutes <= 0)
			{
				Alert.Create(this, Resource.String.settings_title, Resource.String.settings_user_invalid_delay_minutes)
					.NeutralButton(Resource.String.ok)
					.Show();
				return;
			}

			// The value is stored on the device before the upload, so it stays changed even when
			// the service call fails.
			AppSettings.UserMaxDelayMinutes = minutes;
			log.Debug("SaveMaxDelay() minutes={0}", minutes);

			// The service keeps the delay with the profile, so a later log-in brings it back.
			if (String.IsNullOrWhiteSpace(AppSettings.SessionId))
			{
				Toast.MakeText(this, Resource.String.saved, ToastLength.Short).Show();
				return;
			}

			// The wait HUD covers the screen until the continuation hides it on the UI thread.
			Hud.ShowPleaseWait(this);
			User.SaveSettingsAsync().ContinueWith(t =>
			{
				RunOnUiThread(() =>
				{
					Hud.Hide(this);

					if (t.Result.Success)
					{
						Toast.MakeText(this, Resource.String.saved, ToastLength.Short).Show();
					}
					else
					{
						// Retry runs SaveMaxDelay again, which parses the text field anew, so it
						// sends whatever the field holds at that moment.
						Alert.Create(this, Resource.String.title_save_error, Resource.String.settings_delay_save_error)
							.PositiveButton(Resource.String.retry, (a, c) => { SaveMaxDelay(); })
							.NegativeButton(Resource.String.cancel)
							.Show();
					}
				});
			});
		}
	}
}
