/*
 * Lets the user look up an address by typing: every text change starts a geocoding search, and the
 * list shows the results held in the shared GeoCoding object's ResultList. The inner ListAdapter
 * reads that same ResultList through the fragment, so refreshing the adapter after each search is
 * enough to redraw the rows. Tapping a row writes the chosen coordinates and display text into the
 * Location given to the constructor, then pops the fragment, so the caller sees the choice through
 * that object.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using GARDEVIK.GoogleAPI;
using Android.Views.InputMethods;
using Android.Content;
using Android.Text;

namespace GARDEVIK.Fragments
{
	public class AddressSearch : Base
	{
		const string TAG = "Fragments.AddressSearch";
		Log log;

		/// <summary>
		/// Set only when the host activity is a Views.Routes; used to pop this fragment after a
		/// selection.
		/// </summary>
		Views.Routes activityRoutes;

		// Views
		ListView listView;
		EditText tbSearch;
		ProgressBar progressBar;

		// Members
		ListAdapter listAdapter;
		GeoCoding geoCoding;
		MyData.Location location;

		public AddressSearch(MyData.Location location) : base()
		{
			this.log = new Log(TAG);
			// Kept by reference: the selection is written into this object with Update rather than
			// returned.
			this.location = location;
			this.geoCoding = new GeoCoding();
		}

		public override void OnAttach(Activity activity)
		{
			base.OnAttach(activity);
			if (activity is Views.Routes)
			{
				this.activityRoutes = (Views.Routes)activity;
			}
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.FragmentAddressSearch, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			// AdjustResize shrinks the window when the keyboard opens, so the result list stays
			// visible above it.
			this.Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

			this.listView = view.FindViewById<ListView>(Resource.Id.listView);
			this.tbSearch = view.FindViewById<EditText>(Resource.Id.tbSearch);
			this.progressBar = view.FindViewById<ProgressBar>(Resource.Id.pb);

			this.listView.Adapter = this.listAdapter = new ListAdapter(this);

			this.tbSearch.TextChanged += (sender, e) =>
			{
				this.Search(this.tbSearch.Text);
			};

			this.listView.ItemClick += (sender, e) =>
			{
				this.CloseKeyboard();
				// e.Position indexes ResultList directly, since the adapter shows one row per
				// result in the same order.
				if (this.geoCoding.ResultList.Count > 0)
				{
					GeoCodingAddress selectedResult = this.geoCoding.ResultList[e.Position];
					location.Update(new MyData.Location(selectedResult.Latitude, selectedResult.Longitude, selectedResult.ToStringForDisplay()));
					activityRoutes.PopFragment("address_select");
				}
			};


			this.progressBar.Visibility = ViewStates.Gone;

			this.tbSearch.RequestFocus();
			this.ShowKeyboard(tbSearch);
		}

		public override void OnFragmentResume()
		{
			log.Trace("OnResume()");
			base.OnFragmentResume();
		}

		void Search(string searchString)
		{
			this.progressBar.Visibility = ViewStates.Visible;
			// Success or not, the search ends: the progress bar goes and the list shows ResultList.
			this.geoCoding.SearchAsync(searchString, false).ContinueWith((t) =>
			{
				this.Activity.RunOnUiThread(() =>
				{
					this.progressBar.Visibility = ViewStates.Gone;
					this.listAdapter.NotifyDataSetChanged();
				});
			});
		}

		class ListAdapter : BaseAdapter
		{
			AddressSearch context;

			public ListAdapter(AddressSearch context) : base()
			{
				this.context = context;
			}

			Log log
			{
				get
				{
					return this.context.log;
				}
			}

			GeoCoding geoCoding
			{
				get
				{
					return this.context.geoCoding;
				}
			}

			public override int Count {
				get
				{
					return this.geoCoding.ResultList.Count;
				}
			}

			public override Java.Lang.Object GetItem(int position)
			{
				// Rows are built from ResultList by position, so no item object is exposed, and
				// GetItemId is the position itself.
				return null;
			}

			public override long GetItemId(int position)
			{
				return position;
			}

			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				try
				{
					ListItems.AddressSearch row = ListItems.AddressSearch.Load(context.Activity, convertView);
					row.SetAddress(this.geoCoding.ResultList[position]);
					return row;
				}
				catch (Exception ex)
				{
					// A row that fails to build shows as an empty layout instead of stopping the
					// list.
					return new LinearLayout(context.Activity);
				}
			}
		}

	}
}
