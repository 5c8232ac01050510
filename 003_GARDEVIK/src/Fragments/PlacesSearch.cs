/*
 * Runs a live place search. Each change in the search box sends the whole text to the Places text
 * search, and when the call ends the list redraws from Places.ResultList. The adapter keeps no
 * copy of the results; it reads them from the Places object on every call, so a refresh is only
 * NotifyDataSetChanged. A tap puts that place's coordinates and display text into the Location
 * given to the constructor and pops the "address_select" fragment through the Routes host.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using GARDEVIK.GoogleAPI;
using GARDEVIK.MyData;
using GARDEVIK.Views;

namespace GARDEVIK.Fragments
{
    public class PlacesSearch : Base
    {
        private const string TAG = "Fragments.PlacesSearch";
        private Log log;

        /// <summary>
        /// Stays null unless the host activity is a Views.Routes.
        /// </summary>
        private Views.Routes activityRoutes;

        private ListView listView;
        private EditText tbSearch;
        private ProgressBar progressBar;

        private ListAdapter listAdapter;

        private Places googlePlaces;
        private MyData.Location location;

        public PlacesSearch(MyData.Location location)
        {
            log = new Log(TAG);
            this.location = location;

            googlePlaces = new Places();
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);

            if (activity is Views.Routes)
            {
                activityRoutes = (Views.Routes)activity;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.PlacesSearch, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // AdjustResize shrinks the window when the keyboard opens, so the result list stays
            // above it.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

            listView = view.FindViewById<ListView>(Resource.Id.listView);
            tbSearch = view.FindViewById<EditText>(Resource.Id.tbSearch);
            progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);

            listView.Adapter = listAdapter = new ListAdapter(this);

            //Event Handlers
            tbSearch.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) => {
                Search(tbSearch.Text);
            };

            listView.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) => {
                CloseKeyboard();

                // Does nothing while there are no results. e.Position indexes the same ResultList
                // the adapter drew its rows from.
                if (googlePlaces.ResultList.Count > 0)
                {
                    Place place = googlePlaces.ResultList[e.Position];
                    // The Location passed to the constructor is kept and given the new values
                    // through Update.
                    this.location.Update(new MyData.Location(place.Latitude, place.Longitude, place.ToStringForDisplay()));

                    activityRoutes.PopFragment("address_select");
                }
            };

            // Hidden until the first search starts.
            progressBar.Visibility = ViewStates.Gone;

            // Focus and keyboard are opened at once so the user can start typing straight away.
            tbSearch.RequestFocus();
            ShowKeyboard(tbSearch);
        }

        public override void OnFragmentResume()
        {
            log.Trace("OnResume()");
            base.OnFragmentResume();
        }

        private void Search(string searchString)
        {
            progressBar.Visibility = ViewStates.Visible;

            // The continuation runs off the UI thread, so every branch posts its view changes with
            // RunOnUiThread.
            googlePlaces.TextSearchAsync(searchString).ContinueWith(t => {
                if(t.Result.IsSucceeded)
                {
                    Activity.RunOnUiThread(() => {
                        progressBar.Visibility = ViewStates.Gone;
                        listAdapter.NotifyDataSetChanged();
                    });
                }
                else if(t.Result.Status == StatusCodes.OverQueryLimit || t.Result.Status == StatusCodes.RequestDenied)
                {
                    Activity.RunOnUiThread(() => {
                        progressBar.Visibility = ViewStates.Gone;
                        Toast.MakeText(Activity, "Zoeken is momenteel niet beschikbaar. Probeer het later opnieuw.", ToastLength.Short).Show();
                    });
                }
                else
                {
                    // Any other status, e.g. an emptied search field, ends the search too.
                    Activity.RunOnUiThread(() => {
                        progressBar.Visibility = ViewStates.Gone;
                        listAdapter.NotifyDataSetChanged();
                    });
                }
            });
        }


        // INNER TYPES
        private class ListAdapter : BaseAdapter
        {
            private PlacesSearch context;

            public ListAdapter(PlacesSearch context)
            {
                this.context = context;
            }

            private Log log
            {
                get { return context.log; }
            }

            private Places googlePlaces
            {
                get { return context.googlePlaces; }
            }

            public override int Count
            {
                get
                {
                    // Follows ResultList directly with no copy of its own, so the row count is
                    // whatever the Places object holds at the time.
                    return googlePlaces.ResultList.Count;
                }
            }

            public override Java.Lang.Object GetItem(int position)
            {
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
                    ListItems.AddressSearch view = ListItems.AddressSearch.Load(context.Activity, convertView);
                    view.SetPlace(googlePlaces.ResultList[position]);
                    return view;
                }
                catch
                {
                    // If building a row fails, for example because the position is past the end of
                    // the current results, an empty layout is returned instead.
                    return new LinearLayout(context.Activity);
                }
            }
        }
    }
}
