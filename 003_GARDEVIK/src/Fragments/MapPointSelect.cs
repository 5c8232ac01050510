/*
 * Lets the user choose a point by moving the map, then turns that point into an address.
 * OnViewCreated places a new SupportMapFragment in layoutMap and starts LoadMapAndData on a
 * background task. That task polls until the map exists, stores it in map, and on the UI thread
 * applies one-time settings and centres the view. Save copies the map centre into the Location
 * given to the constructor, drops a marker there and reverse-geocodes it. On success the address
 * is stored and the back stack is popped through the "address_select" entry; on failure the user
 * may retry.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using GARDEVIK.MyData;
using GARDEVIK.GoogleAPI;

namespace GARDEVIK.Fragments
{
	[Activity(Label = "MapPointSelect")]
	public class MapPointSelect : Base
	{
		private const string TAG = "Fragments.MapPointSelect";
		private Log log;

		private Location location;

		/// <summary>
		/// Set on the first load so that the settings and the CameraChange handler are applied once
		/// per instance, not on each load.
		/// </summary>
		private bool	didSetMapGeneralSettings;
		private GeoCoding geocoding;

		private RelativeLayout layoutMap;
		private	Button	btnSave;

		SupportMapFragment mapFragment = null;
		GoogleMap map = null;

		public MapPointSelect (Location location)
			: base()
		{
			this.log = new Log (TAG);
			this.location = location;
			geocoding = new GeoCoding();
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}
		
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.mappointselect, container, false);

			return view;
		}

		public override void OnViewCreated (View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			layoutMap = view.FindViewById<RelativeLayout>(Resource.Id.layoutMap);
			btnSave = view.FindViewById<Button>(Resource.Id.btnSave);

			mapFragment = new SupportMapFragment ();
			// The map fragment fills the layoutMap container; it creates its map asynchronously
			// after this commit.
			Activity.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.layoutMap, mapFragment).Commit();

			btnSave.Click += (a, args) => {
				log.Debug("Save button clicked");
				// The map is set by LoadMapAndData; a tap before that has no point to save.
				if (map == null) return;

				location.Latitude = map.CameraPosition.Target.Latitude;
				location.Longitude = map.CameraPosition.Target.Longitude;

				var options = new MarkerOptions();
				options.SetPosition(map.CameraPosition.Target);
				map.AddMarker(options);

				GetPointAddress(map.CameraPosition.Target.Latitude, map.CameraPosition.Target.Longitude);
			};

			LoadMapAndDataAsync();
		}

		private void LoadMapAndDataAsync()
		{
			Task.Factory.StartNew(() => LoadMapAndData());
		}

		private void LoadMapAndData()
		{

			// Map stays null until the fragment has created its GoogleMap, so this loop checks
			// every 250 ms on the worker thread.
			while (mapFragment == null || mapFragment.Map == null) 
			{
				log.Debug("LoadMapAndData() Map not loaded yet, wait for it...");
				Task.Delay(250).Wait();
			}

			map = mapFragment.Map;
			log.Debug("LoadMapAndData() Map loaded!");
			
			// Map settings and camera moves must run on the UI thread, so the rest of the setup is
			// posted there.
			Activity.RunOnUiThread(() => {             
				
				if (!didSetMapGeneralSettings)
				{
					didSetMapGeneralSettings = true;

					map.MyLocationEnabled = true;
					map.TrafficEnabled = false;

					map.CameraChange += (sender, e) => {
						log.Debug("CameraChange() Lat={0}, Lng={1}, Zoom={2}", e.Position.Target.Latitude, e.Position.Target.Longitude, e.Position.Zoom);
					};
				}
				
				ShowNetherlands();
			});		

		}

		public void ShowNetherlands()
		{
			// A fixed centre at zoom level 7 is the starting view before the user pans.
			CameraUpdate update = CameraUpdateFactory.NewLatLngZoom(
				new LatLng(52.1692668975499, 5.19324146211147), 7);

			map.MoveCamera(update);
		}


		private void GetPointAddress(double lat, double lng)
		{
			Hud.ShowPleaseWait(Activity);

			geocoding.SearchLatLngAsync(lat, lng)
				.ContinueWith(t => Activity.RunOnUiThread(() => {
					Hud.Hide(Activity);

					if (t.Result.IsSucceeded)
					{
						// On success the first geocoding result becomes the address stored on the
						// shared Location.
						location.Address = geocoding.ResultList[0].ToStringForDisplay();
						// Inclusive pops every entry down to and including the one named
						// "address_select", so the user returns to the screen before the address
						// selection.
						Activity.SupportFragmentManager.PopBackStack("address_select", (int) PopBackStackFlags.Inclusive);
					}
					else
					{
						Alert.Create(Activity, Resource.String.generic_fout, Resource.String.mappointselect_geocoding_failed)
							.PositiveButton(Resource.String.alert_retry, (a, args) => {
								// A retry geocodes the same coordinates again and adds no second
								// marker, because the marker is added only by the Save handler.
								GetPointAddress(lat, lng);
							})
							.NegativeButton(Resource.String.alert_cancel)
							.Show();
					}

				}));
		}

	}
}
