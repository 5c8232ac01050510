/*
 * Edits one traject's name, start, end and intermediate waypoints, then saves it with its route.
 * Each list row opens AddressSelect through the host Routes activity on the chosen Location. When
 * this fragment resumes, waypoints left empty are pruned and the list is rebuilt from the traject.
 * The Save button validates the name and both end points before an asynchronous save, whose
 * continuation shows result dialogs on the UI thread.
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
using GARDEVIK.Views;

namespace GARDEVIK.Fragments {
	public class TrajectSettings : Base {

		private const String TAG = "Fragments.TrajectSettings";
		private Log log;

		private EditText tbName;
		private ListView listView;
		private Button btnSave;

		private MyListAdapter listAdapter;

		private Views.Routes activityRoutes;
		private Traject traject;
		private AddressSelect fragmentAddressSelect;

		/// <summary>
		/// A traject without a route gets a new route containing it and is marked favorite, so Save
		/// has a Route to name and call.
		/// </summary>
		public TrajectSettings(Traject traject) {
			this.log = new Log(TAG);
			this.traject = traject;

			if (this.traject.Route == null) {
				this.traject.Route = new Route();
				this.traject.Route.Trajects.Add(traject);
				this.traject.Favorite = true;
			}

		}

		public override void OnAttach(Activity activity) {
			base.OnAttach(activity);
			if (activity is Views.Routes) {
				this.activityRoutes = (Views.Routes)activity;
			}
		}

		public override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate(savedInstanceState);
			LocationListener.Begin();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			return inflater.Inflate(Resource.Layout.fragment_traject_settings, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState) {
			base.OnViewCreated(view, savedInstanceState);

			this.tbName = view.FindViewById<EditText>(Resource.Id.tbName);
			this.listView = view.FindViewById<ListView>(Resource.Id.listview);
			this.btnSave = view.FindViewById<Button>(Resource.Id.btnSave);

			this.listAdapter = new MyListAdapter(this);
			this.listView.Adapter = this.listAdapter;
			this.listView.ItemClick += this.listAdapter.OnListItemClick;

			this.btnSave.Click += (s, e) => { CheckAndSaveSettings(); };

			if (this.traject != null) {
				this.tbName.Text = this.traject.Name;
			}

		}

		public override void OnFragmentResume() {
			log.Trace("OnResume()");
			base.OnFragmentResume ();

			// bij terugkomst van edit waypoint, eerst waypointlist opschonen aanst van 2 lege velden
			if (this.listAdapter.editWaypointIdx > -1) {
				// Null entries are removed first because the second predicate reads wp.Address and
				// would throw on null. A stop row that was opened but left without an address is
				// dropped here.
				this.traject.WayPoints.RemoveAll((wp) => 
				{
					return wp == null;
				});

				this.traject.WayPoints.RemoveAll((wp) => 
				{
					return String.IsNullOrWhiteSpace(wp.Address);
				});
				// Reset so later resumes skip the pruning until a stop row is clicked again.
				this.listAdapter.editWaypointIdx = -1;
			}

			this.listAdapter.ReloadList();
        }

        /// <summary>
        /// Opens AddressSelect under the tag address_select, which AddressSelect pops inclusively
        /// after a current-location pick.
        /// </summary>
        public void OpenAddressSelect(Location location)
        {
            this.fragmentAddressSelect = new AddressSelect();
            this.fragmentAddressSelect.Location = location;
            this.activityRoutes.OpenFragment(this.fragmentAddressSelect, "address_select");
        }

		/// <summary>
		/// Checks run in the order name, start, end, and only the first failure is shown. The name
		/// is trimmed before the length test, so " a " becomes "a" and is rejected.
		/// </summary>
		private void CheckAndSaveSettings()	{
			this.CloseKeyboard();
			this.traject.Name = this.tbName.Text.Trim();

			if (this.traject.Name.Length < 2) {
				Alert.Create(this.Activity, Resource.String.title_route_traject_settings, Resource.String.route_traject_settings_name_error)
					 .NeutralButton(Resource.String.button_ok)
					 .Show();
			} else if (!this.traject.StartPoint.IsValid()) {
				Alert.Create(this.Activity, Resource.String.title_route_traject_settings, Resource.String.route_navigation_settings_from_error)
					 .NeutralButton(Resource.String.button_ok)
					 .Show();
			} else if (!this.traject.EndPoint.IsValid()) {
				Alert.Create(this.Activity, Resource.String.title_route_traject_settings, Resource.String.route_navigation_settings_to_error)
					 .NeutralButton(Resource.String.button_ok)
					 .Show();
			} else {
				this.Save();
			}
		}

		private void Save() {
			if (this.traject.Route.Id <= 0)		this.traject.Route.Name = this.traject.Name;
			Hud.Show (this.Activity, Resource.String.hud_saving);

			// The continuation may run off the UI thread, which is why both dialogs use
			// ShowInUIThread.
			this.traject.Route.SaveAsync(this.traject).ContinueWith(t => {
				Hud.Hide (this.Activity);

				if (t.Result.IsSucceeded) {
					var successHandler = new EventHandler<DialogClickEventArgs>((s,e) => {
						// After saving, a route whose Id is still 0 closes only this fragment;
						// otherwise the back stack is popped through route_details.
						if (traject.Route == null || traject.Route.Id.Equals(0)) {
							this.activityRoutes.CloseCurrentFragment();
						} else {
							this.FragmentManager.PopBackStackImmediate("route_details", Android.Support.V4.App.FragmentManager.PopBackStackInclusive);
						}
					});
					Alert.Create(this.Activity, Resource.String.title_route_traject_settings, Resource.String.route_traject_settings_save_success)
						 .NeutralButton(Resource.String.button_ok, successHandler)
						 .SetCancelable(false)
						 .ShowInUIThread();

				} else {
					var retry = new EventHandler<DialogClickEventArgs>((s,e) => { this.Save(); });
					// Uses the result's error text when it is non-blank, otherwise the generic
					// save error string.
					var message = !String.IsNullOrWhiteSpace(t.Result.ErrorMessage) ? t.Result.ErrorMessage : this.GetString(Resource.String.route_traject_settings_save_error);

					Alert.Create(this.Activity, this.GetString(Resource.String.title_route_traject_settings), message)
						 .NegativeButton(Resource.String.button_cancel)
						 .PositiveButton(Resource.String.button_continue, retry)
						 .ShowInUIThread();
				}
			});
		}

		/// <summary>
		/// Rows are the start, one per waypoint, one extra empty stop row, and the end. Clicking
		/// that extra row appends a new Location, which is how stops are added.
		/// </summary>
		private class MyListAdapter : BaseAdapter {

			private TrajectSettings context;

			private Int32 rowAddressFrom;
			private Int32 rowAddressTo;
			private Int32 rowCount;
			/// <summary>
			/// Index of the waypoint being edited, or -1. OnFragmentResume reads it to decide
			/// whether to prune empty waypoints, then resets it.
			/// </summary>
			public Int32 editWaypointIdx;

			public MyListAdapter(TrajectSettings context) {
				this.context = context;
				this.InitSource();
			}

			private Log log {
				get {
					return this.context.log;
				}
			}
			private Traject traject {
				get {
					return this.context.traject;
				}
			}

			private void InitSource() {
				this.rowAddressFrom = 0;
				// With two waypoints: start at 0, stops at 1 to 3 (the third empty), end at 4,
				// count 5. With none: start at 0, empty stop at 1, end at 2, count 3.
				this.rowAddressTo = 2 + this.traject.WayPoints.Count;
				this.rowCount = 3 + this.traject.WayPoints.Count;
			}

			public void ReloadList() {
				this.InitSource();
				this.NotifyDataSetChanged();
			}

			public override Int32 Count {
				get {
					return this.rowCount;
				}
			}
			public override Java.Lang.Object GetItem(Int32 position) {
				return null;
			}
			public override Int64 GetItemId(Int32 position) {
				return position;
			}
			
			public override View GetView(Int32 position, View convertView, ViewGroup parent) {

				if (position.Equals(this.rowAddressFrom)) {
					var view = GARDEVIK.ListItems.Action.Load(this.context.Activity, convertView);
					view.SetTitle(Resource.String.route_navigation_settings_from_title);
					view.SetValue(this.traject.StartPoint.Address);
					return view;
				} else if (position.Equals(this.rowAddressTo)) {
					var view = GARDEVIK.ListItems.Action.Load(this.context.Activity, convertView);
					view.SetTitle(Resource.String.route_navigation_settings_to_title);
					view.SetValue(this.traject.EndPoint.Address);
					return view;
				} else if (position < this.rowAddressTo && position > this.rowAddressFrom) {
					// Position 1 maps to waypoint 0. The trailing stop row yields an index equal
					// to the waypoint count and shows only its title.
					var waypointIdx = position - this.rowAddressFrom - 1;
					var view = GARDEVIK.ListItems.Action.Load(this.context.Activity, convertView);
					view.SetTitle(Resource.String.route_navigation_settings_stop_title);
					if (waypointIdx < this.traject.WayPoints.Count) {
						view.SetValue(this.traject.WayPoints[waypointIdx].Address);
					}
					return view;
				}
				return new LinearLayout(this.context.Activity);
			}

			public void OnListItemClick(Object sender, AdapterView.ItemClickEventArgs e) {
				log.Debug("OnListItemClick() Position={0}", e.Position);
                this.context.CloseKeyboard();
                // Cleared on every click, so only a stop-row edit triggers pruning on return.
                this.editWaypointIdx = -1;
                
				if (e.Position == this.rowAddressFrom)	{
					this.context.OpenAddressSelect(this.traject.StartPoint);
				} else if (e.Position == this.rowAddressTo) {
					this.context.OpenAddressSelect(this.traject.EndPoint);
				} else if (e.Position < this.rowAddressTo && e.Position > this.rowAddressFrom) {
					this.editWaypointIdx = (e.Position - this.rowAddressFrom) - 1;
					// Only the trailing empty row can reach this. Its index equals Count, so
					// adding one Location makes the index valid.
					if (editWaypointIdx >= this.traject.WayPoints.Count) {
						this.traject.WayPoints.Add(new Location());
					}
					this.context.OpenAddressSelect(this.traject.WayPoints[editWaypointIdx]);
				}
			}
		}

	}

}
