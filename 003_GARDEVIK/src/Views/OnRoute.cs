/*
 * Hosts the trip screens under a top bar. OnCreate finds the route and traject named by the intent
 * ids, creates a screen-bright wake lock and registers for GPS updates. If GPS is available it
 * creates the trip and WaitForGPS polls for a first fix, then Start begins the trip and shows
 * OnRouteTrip. Pressing back during a started trip asks to Stop, which cancels it and shows
 * OnRouteSummary. Each GPS update is written to LocationListener.LastKnownLocation for other code
 * to read. Updates are removed in OnStop and registered again in OnResume, and the wake lock is
 * held from OnResume to OnPause while a trip exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using Android.Support.V4.App;


using Android.Locations;
using GARDEVIK.MyData;
using System.Threading.Tasks;
using GARDEVIK.Fragments;
using Newtonsoft.Json.Linq;

namespace GARDEVIK.Views
{
	/// <summary>
	/// Because rotation and screen-size changes are handled in place, the activity is not recreated
	/// on those changes, and the trip, lock and listeners survive them.
	/// </summary>
	[Activity(Label = "OnRoute", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
	public class OnRoute : FragmentActivity, ILocationListener
	{
		private const string TAG = "Views.OnRoute";
		private Log log;

		/// <summary>
		/// Only the GPS provider is used, both for updates and for last known locations.
		/// </summary>
		const string Provider = LocationManager.GpsProvider;

		private MyData.Route route;
		private MyData.Traject traject;
		private MyData.OnRoute onTrip;

		private Button btnTopLeft;
		private Button btnTopRight;
		private ImageButton imgBtnTopLeft;
		private ImageButton imgBtnTopRight;
		private TextView lblTitle;
		private LinearLayout layoutBar;

		private LocationManager locManager;
		private MyData.Location lastLocation;

		private PowerManager.WakeLock wakeLock;

		public OnRoute ()
		    : base()
		{
			log = new Log (TAG);
		}

		public MyData.Route Route
		{
			get { return route; }
		}

		public MyData.Traject Traject
		{
			get { return traject; }
		}

		public MyData.OnRoute OnTrip
		{
			get { return onTrip; }
		}


		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView(Resource.Layout.layout_taskc_bar);

			layoutBar = FindViewById<LinearLayout>(Resource.Id.layout_topbar);
			btnTopLeft = FindViewById<Button>(Resource.Id.layout_topbar_button_left);
			imgBtnTopLeft = FindViewById<ImageButton>(Resource.Id.layout_topbar_imagebutton_left);
			btnTopRight = FindViewById<Button>(Resource.Id.layout_topbar_button_right);
			imgBtnTopRight = FindViewById<ImageButton>(Resource.Id.layout_topbar_imagebutton_right);
			lblTitle = FindViewById<TextView>(Resource.Id.layout_topbar_title);

			btnTopLeft.Visibility = btnTopRight.Visibility = ViewStates.Gone;
			imgBtnTopLeft.Visibility = imgBtnTopRight.Visibility = ViewStates.Gone;

			lblTitle.Text = "Trip";

			// A missing extra reads as 0 and fails the check below, leaving route null, so
			// OnResume shows the alert and finishes.
			int routeId = Intent.GetIntExtra("route_id", 0);
			int trajectId = Intent.GetIntExtra("traject_id", 0);

			if (routeId > 0 && trajectId > 0)
			{
				route = MyData.Routes.List.Find(r => r.Id.Equals(routeId));
				if (route != null)
				{
					traject = route.Trajects.Find(t => t.Id.Equals(trajectId));
				}
			}

			// Forwards back stack changes to the fragment in container_body. The cast requires
			// every fragment placed there to derive from OnRouteBase.
			SupportFragmentManager.BackStackChanged += (sender, e) => {
				var topFrag = SupportFragmentManager.FindFragmentById(Resource.Id.container_body);
				
				log.Debug("FragmentManagerBackStackChanged() Current fragment: {0}", topFrag);
				
				if (topFrag != null)
				{
					var frag = (OnRouteBase)topFrag;
					frag.OnBackStackChanged();
				}
			};

			PowerManager powerManager = (PowerManager) GetSystemService (Context.PowerService);
			// A ScreenBright wake lock keeps the screen on and bright while it is held.
			wakeLock = powerManager.NewWakeLock (WakeLockFlags.ScreenBright, "ontrip");

			// When GPS is off, onTrip stays null; OnResume then skips re-registering and back
			// navigation goes straight back.
			if (InitAndStartLocationManager())
			{
				onTrip = new MyData.OnRoute(traject);	
				WaitForGPS();
			}
		}


		protected override void OnResume()
		{
			base.OnResume();

			if (route == null || traject == null)
			{
				Alert.Create(this, Resource.String.generic_fout, "Geen route geselecteerd of gevonden!")
					.PositiveButton(Resource.String.alert_ok, (a, args) => {
						Finish();
					})
					.SetCancelable(false)
					.Show();
					
			}
			else if (onTrip != null)
			{
				// Re-registers for updates because OnStop removes them; without GPS (no trip) OnCreate has
				// already shown its alert.
				InitAndStartLocationManager();

				// Wake locks are reference-counted by default, so the IsHeld check keeps a single
				// acquire matched by the single release in OnPause.
				if (!wakeLock.IsHeld)
				{
					wakeLock.Acquire();
				}
			}

		}

		protected override void OnPause()
		{
			base.OnPause();

			if (wakeLock.IsHeld)
			{
				wakeLock.Release();
			}
		}

		protected override void OnStop()
		{
			base.OnStop();

			// locManager is assigned by InitAndStartLocationManager before its GPS check, so it is
			// set here even when GPS was off.
			locManager.RemoveUpdates(this);
		}

		public override void OnBackPressed ()
		{
			log.Debug("OnBackPressed()");

			// Only a trip that has started needs confirmation; otherwise back behaves normally.
			if (onTrip != null && onTrip.IsStarted)
			{
				log.Debug("Stop button clicked");
				
				Alert.Create(this, Resource.String.onroute_stop_title, Resource.String.onroute_stop_message)
					.PositiveButton(Resource.String.alert_yes, (a, args) => {
						Stop();
					})
					.NegativeButton(Resource.String.alert_no)
					.Show();
			}
			else
			{
				base.OnBackPressed();
			}
		}

		private bool InitAndStartLocationManager()
		{
			if (locManager == null)
			{
				locManager = GetSystemService (Context.LocationService) as LocationManager;
			}

			// The provider must both exist on the device and be enabled. Updates then arrive at
			// most once per 1000 ms and after 50 m of movement.
			if (locManager.AllProviders.Contains(Provider) && locManager.IsProviderEnabled(Provider))
			{
				locManager.RequestLocationUpdates(Provider, 1000, 50, this);

				var loc = locManager.GetLastKnownLocation(Provider);
				if (loc != null)
				{
					// Seeds the shared location with the last fix so it has a value before the
					// first update arrives.
					LocationListener.LastKnownLocation = new MyData.Location(loc.Latitude, loc.Longitude);
				}

				return true;
			}

			// Both buttons finish the activity; the neutral one also opens the system location
			// settings.
			Alert.Create(this, Resource.String.generic_fout, "GPS is niet actief. Voor deze functie is GPS vereist. Activeer je GPS en probeer het opnieuw.")
				.PositiveButton(Resource.String.alert_ok, (a, args) => {
					Finish();
				})
				.NeutralButton("Instellingen", (a, args) => {
					Finish();
					StartActivity(new Intent(Android.Provider.Settings.ActionLocationSourceSettings));
				})
				.SetCancelable(false)
				.Show();

			return false;
		}

		private void Stop()
		{
			Hud.ShowPleaseWait(this);

			onTrip.CancelAsync()
				.ContinueWith(t => RunOnUiThread(() => {
				
					Hud.Hide(this);

					if (t.Result.Success)
					{
						// Clearing the shared location after a successful cancel keeps later code
						// from reading a fix from the ended trip.
						LocationListener.LastKnownLocation = null;
						
						SupportFragmentManager
							.BeginTransaction()
							.Replace(Resource.Id.container_body, new OnRouteSummary())
							.Commit();
					}
					else
					{
						Alert.Create(this, Resource.String.generic_fout, Resource.String.onroute_stop_failed)
							.PositiveButton(Resource.String.alert_retry, (a, args) => {
								Stop();
							})
							.NegativeButton(Resource.String.alert_cancel)
							.Show();
					}

			}));
		}

		private void Start()
		{
			// Start always turns evaluation on for the trip it begins.
			onTrip.EvaluateTrip = true;

			Hud.Show(this, "Route starten");

			onTrip.StartAsync()
				.ContinueWith(t => RunOnUiThread(() => {
						
					Hud.Hide(this);

					if (t.Result.Success)
					{
						SupportFragmentManager
							.BeginTransaction()
								.Replace(Resource.Id.container_body, new OnRouteTrip(), "onroute_trip")
							.Commit();
					}
					else
					{
						Alert.Create(this, Resource.String.generic_fout, Resource.String.onroute_routefailed)
							.PositiveButton(Resource.String.alert_retry, (a, args) => {
								Start();
							})
							.NegativeButton(Resource.String.alert_no, (a, args) => {
								Finish();
							})
							.Show();
					}

			}));
		}

		private void WaitForGPS()
		{
			Hud.Show(this, "GPS Zoeken");

			Task.Factory.StartNew(() => {

				// Up to 10 tries, 1 s apart, so the prompt appears after about 10 s without a fix.
				// A fix with latitude or longitude exactly 0 counts as no fix.
				int counter = 10;
				bool foundIt = false;

				while(counter > 0)
				{
					var loc = locManager.GetLastKnownLocation(Provider);
					if (loc == null || loc.Latitude.Equals(0) || loc.Longitude.Equals(0))
					{
						int waitSec = 1;
						log.Debug("No location yet, wait {0} sec", waitSec);
						Task.Delay(waitSec * 1000).Wait();
						counter--;
					}
					else
					{
						// Setting the counter to 0 ends the loop right after a valid fix.
						counter = 0;
						foundIt = true;
					}

				}

				if (foundIt)
				{
					// Start shows an overlay and changes fragments, so it must run on the UI
					// thread.
					RunOnUiThread(Start);
				}
				else
				{
					RunOnUiThread(() => {
						Alert.Create(this, "GPS Zoeken", "Er is nog geen GPS signaal gevonden. Wil je blijven zoeken? (deze melding verschijnt elke 10sec)")
							.PositiveButton(Resource.String.alert_retry, (a, args) => {
								// Retrying starts a new round of 10 tries.
								WaitForGPS();
							})
							.NegativeButton(Resource.String.alert_no, (a, args) => {
								Finish();
							})
							.Show();
					});

				}

			});
		}


		public void SetTopBarVisibility(bool visible)
		{
			layoutBar.Visibility = (visible ? ViewStates.Visible : ViewStates.Gone);
		}

		public void SetTopTitle(string text)
		{
			lblTitle.Text = text;
		}

		public void OnLocationChanged(Android.Locations.Location location) {

			log.Debug("Location changed: lat={0}, lng={1}", location.Latitude, location.Longitude);
			// Each fix replaces the shared LastKnownLocation read by the trip code.
			LocationListener.LastKnownLocation = new MyData.Location(location.Latitude, location.Longitude);
		}

		public void OnProviderDisabled(string provider) {

			log.Debug(provider + " disabled by user");
		}

		public void OnProviderEnabled(string provider) {

			log.Debug(provider + " enabled by user");
		}

		public void OnStatusChanged(string provider, Availability status, Bundle extras) {

			log.Debug(provider + " availability has changed to " + status.ToString());
		}
	}
}
