/*
 * Offers a fixed list of ways to set one Location: search by address or place, pick on a map,
 * choose a contact, use the current position, or clear it. The host Routes activity, captured in
 * OnAttach, opens the sub-fragments under back-stack tags and closes this one. The nested adapter
 * maps each row position to a title and to a private handler on the fragment. For the current
 * position it reads the listener's last location and reverse geocodes it asynchronously. It then
 * writes the first result into the Location and pops the back stack past this fragment.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using GARDEVIK.MyData;
using GARDEVIK.ListItems;
using GARDEVIK.Views;
using GARDEVIK.GoogleAPI;
using System.Threading.Tasks;

namespace GARDEVIK.Fragments {
	public class AddressSelect : Base {

		private const String TAG = "Fragments.AddressSelect";
		private Log log;

		private ListView listView;
		private ListAdapter listAdapter;

		/// <summary>
		/// Null when the fragment is attached to another activity type; the open and close methods
		/// below dereference it.
		/// </summary>
		private Views.Routes activityRoutes;

		private Location location;
		
		private GeoCoding geocoding;

		public AddressSelect() {
			this.log = new Log(TAG);

			this.geocoding = new GeoCoding();
		}

		public override void OnAttach(Activity activity) {
			base.OnAttach(activity);
			if (activity is Views.Routes) {
				this.activityRoutes = (Views.Routes)activity;
			}
		}

		public override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			return inflater.Inflate(Resource.Layout.fragment_home, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState) {
			base.OnViewCreated(view, savedInstanceState);
			this.listView = view.FindViewById<ListView>(Resource.Id.listview);

			this.listAdapter = new ListAdapter(this);
			this.listView.Adapter = this.listAdapter;
			this.listView.ItemClick += this.listAdapter.OnListItemClick;
		}

		public override void OnActivityResult(Int32 requestCode, Int32 resultCode, Intent data) {
			base.OnActivityResult(requestCode, resultCode, data);
		}

		public override void OnFragmentResume() {
			log.Trace("OnResume()");
			base.OnFragmentResume();
			LocationListener.Begin();
		}

		public override void OnPause() {
			log.Trace("OnPause()");
			base.OnPause ();
		}

		#region properties

		/// <summary>
		/// Must be assigned before a row is clicked, because each handler passes it on or mutates
		/// it. TrajectSettings sets it right after construction.
		/// </summary>
		public Location Location {
			get {
				return this.location;
			}
			set {
				this.location = value;
			}
		}

		#endregion
	
		#region private methodes

		private void OpenSearchAddress() {
			this.activityRoutes.OpenFragment(new AddressSearch(this.location), "address_search");
		}
		private void OpenSearchPlaces() {
			this.activityRoutes.OpenFragment(new PlacesSearch(this.location), "places_search");
		}
		private void ClearLocation() {
			this.location.Clear();
			this.activityRoutes.CloseCurrentFragment();
		}
		private void SelectOnMap() {
			this.activityRoutes.OpenFragment (new MapPointSelect (this.location), "mapview_point_select");
		}
		/// <summary>
		/// There are three cases. With no last location, the alert offers retry, cancel or the
		/// system location settings. An accuracy above 100 shows a warning but lets the user
		/// continue with that fix. Otherwise the address is looked up at once. With Accuracy 250
		/// the warning shows; with 40 the lookup starts directly.
		/// </summary>
		private void SelectCurrentLocation() {

			var loc = LocationListener.LastKnownLocation;

			if (loc == null) {
				// Retry re-enters this method, so the check repeats until a location exists or the
				// user cancels.
				Alert.Create(this.Activity, Resource.String.cas_current_location_title, Resource.String.cas_current_location_error_no_gps_message)
					 .PositiveButton(Resource.String.button_retry, (s, e) => { this.SelectCurrentLocation(); })
					 .NegativeButton(Resource.String.button_cancel)
					 .NeutralButton("Instellingen", (s,e) => { StartActivity(new Intent(Android.Provider.Settings.ActionLocationSourceSettings)); })
					 .Show();
			} else if (loc.Accuracy > 100) {
				Alert.Create(this.Activity, Resource.String.cas_current_location_title, Resource.String.cas_current_location_error_gps_only_message)
					 .PositiveButton(Resource.String.button_continue, (s, e) => { GetCurrentLocationAddress(loc.Latitude, loc.Longitude); })
					 .NegativeButton(Resource.String.button_cancel)
					 .NeutralButton("Instellingen", (s,e) => { StartActivity(new Intent(Android.Provider.Settings.ActionLocationSourceSettings)); })
					 .Show();
			} else {
				GetCurrentLocationAddress(loc.Latitude, loc.Longitude);
			}
		}

		private void SelectContactAddress (){
			this.activityRoutes.OpenFragment(new ContactAddressSelect(this.location), "contact_address_select");
		}
		
		/// <summary>
		/// Shows a wait HUD, then reverse geocodes. The continuation marshals back to the UI thread
		/// before touching views, the location or the fragment manager.
		/// </summary>
		private void GetCurrentLocationAddress(Double lat, Double lng) {
			Hud.ShowPleaseWait(this.Activity);
			this.geocoding.SearchLatLngAsync(lat, lng).ContinueWith((Task<GeoCodingResult> t) => {
				this.Activity.RunOnUiThread(() => {
					Hud.Hide(this.Activity);
					
					if (t.Result.IsSucceeded) {
						// Only the first geocoding result is used, and the coordinates stored are
						// the device's own, not the result's.
						this.location.Address = this.geocoding.ResultList[0].ToStringForDisplay();
						this.location.Latitude = lat;
						this.location.Longitude = lng;

						// Pops the entry tagged address_select and everything above it, leaving
						// the screen that opened this fragment.
						this.Activity.SupportFragmentManager.PopBackStack("address_select", Android.Support.V4.App.FragmentManager.PopBackStackInclusive);
					} else {
						// Retry starts again from SelectCurrentLocation, so a fresh location is
						// read rather than the same coordinates reused.
						Alert.Create(this.Activity, Resource.String.cas_current_location_error_no_address, Resource.String.cas_current_location_error_google)
							 .PositiveButton(Resource.String.button_retry, (s,e) => { this.SelectCurrentLocation(); })
							 .NegativeButton(Resource.String.button_cancel)
							 .Show();
					}

				});
			});
		}

		#endregion

		/// <summary>
		/// Six fixed rows. GetView and OnListItemClick compare positions against the same row
		/// fields, so reordering the values in InitSource moves a title and its action together.
		/// </summary>
		private class ListAdapter : BaseAdapter {

			private AddressSelect context;

			private Int32 rowSearchAddress;
			private Int32 rowSearchPlaces;
			private Int32 rowSelectContact;
			private Int32 rowSelectOnMap;
			private Int32 rowCurrentLocation;
			private Int32 rowClearLocation;
			private Int32 rowCount;

			public ListAdapter(AddressSelect context) {
				this.context = context;
				this.InitSource();
			}

			/// <summary>
			/// Shares the fragment's logger instead of creating its own.
			/// </summary>
			private Log log {
				get {
					return this.context.log;
				}
			}

			private void InitSource() {
				this.rowSearchAddress = 0;
				this.rowSearchPlaces = 1;
				this.rowSelectOnMap = 2;
				this.rowCurrentLocation = 3;
				this.rowSelectContact = 4;
				this.rowClearLocation = 5;
				this.rowCount = 6;
			}

			public override Int32 Count {
				get {
					return this.rowCount;
				}
			}
			/// <summary>
			/// Rows carry no data objects; positions alone identify them, so item ids are the
			/// positions.
			/// </summary>
			public override Java.Lang.Object GetItem(Int32 position) {
				return null;
			}
			public override Int64 GetItemId(Int32 position) {
				return position;
			}
			
			public override View GetView(Int32 position, View convertView, ViewGroup parent) {
				// Reuses convertView when it is an Action row. Load clears both labels, so only
				// the title set below shows.
				var view = GARDEVIK.ListItems.Action.Load(this.context.Activity, convertView);
				if (position == this.rowSearchAddress)			view.SetTitle(Resource.String.cas_search_address_title);
				else if (position == this.rowSearchPlaces)	view.SetTitle(Resource.String.cas_search_places_title);
				else if (position == this.rowSelectContact)	view.SetTitle(Resource.String.cas_select_contact_title);
				else if (position == this.rowSelectOnMap)		view.SetTitle(Resource.String.cas_select_map_title);
				else if (position == this.rowCurrentLocation)	view.SetTitle(Resource.String.cas_current_location_title);
				else if (position == this.rowClearLocation)	view.SetTitle(Resource.String.cas_clear_location_title);
				return view;
			}

			public void OnListItemClick(Object sender, AdapterView.ItemClickEventArgs e) {
				log.Debug("OnListItemClick() Position={0}", e.Position);
				if (e.Position == this.rowSearchAddress) {
					this.context.OpenSearchAddress();
				} else if (e.Position == this.rowSearchPlaces) {
					this.context.OpenSearchPlaces();
				} else if (e.Position == this.rowSelectContact) {
					this.context.SelectContactAddress();
				} else if (e.Position == this.rowSelectOnMap) {
					this.context.SelectOnMap();
				} else if (e.Position == this.rowCurrentLocation) {
					this.context.SelectCurrentLocation();
				} else if (e.Position == this.rowClearLocation) {
					this.context.ClearLocation();
				}
			}	
		}
	}
}
