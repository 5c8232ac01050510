/*
 * Lists OV departures grouped by location: each OV location's name is a header row, followed by
 * one row per destination, and a close button pops this screen off the back stack. The nested
 * adapter flattens OnRoute.OVLocations into positions once, at construction, and records the
 * header positions. It resolves each position back to a location and destination with the same
 * arithmetic the evaluation list uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using GARDEVIK.ListItems;
using GARDEVIK.MyData;
using Button = Android.Widget.Button;

namespace GARDEVIK.Fragments
{
    public class OnRouteOvInformation : OnRouteBase
    {
        private const string TAG = "Fragments.OnRouteOvInformation";
        readonly Log log;

        // Views
        ListView listView;
        Button btnClose;


        // PUBLIC
        public OnRouteOvInformation() : base()
        {
            this.log = new Log(TAG);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Init
            this.SetTitle("OV Informatie");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.OnRouteOvInformation, container, false);
        }


        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Get refs to controls
            this.listView = view.FindViewById<ListView>(Resource.Id.listView);
            this.btnClose = view.FindViewById<Button>(Resource.Id.btnClose);

            // Listview
            listView.Adapter = new ListAdapter(this);

            // Setup events
            this.btnClose.Click += (a, b) =>  
            {
                // The summary added this fragment with AddToBackStack, so popping returns to the
                // summary.
                this.Activity.SupportFragmentManager.PopBackStack();
            };
            
        }

        /// <summary>
        /// Restores this screen's title when the back stack changes, because other fragments of
        /// this flow set their own.
        /// </summary>
        public override void OnBackStackChanged()
        {
            // Set title
            this.SetTitle("OV Informatie");
        }


        class ListAdapter : BaseAdapter
        {
            OnRouteOvInformation context;
            /// <summary>
            /// Ascending positions of the header rows; entry n belongs to ovLocations[n].
            /// </summary>
            List<int> rowHeaders;
            /// <summary>
            /// Total rows, counting one header per location plus one row per destination.
            /// </summary>
            int rowCount;

            public ListAdapter(OnRouteOvInformation context)
            {
                this.context = context;
                this.rowHeaders = new List<int>();
                this.InitSource();
            }


            // FIELDS
            private Log log
            {
                get { return this.context.log; }
            }

            private List<OVLocation> ovLocations
            {
                // Read live on each access, while the row positions are computed only once in
                // InitSource.
                get { return this.context.OnRoute.OVLocations; }
            }

            // PRIVATE METHODS
            private void InitSource()
            {
                // Counters are reset first; with no locations the method returns early, leaving
                // Count at 0 and an empty list.
                rowCount = 0;
                this.rowHeaders.Clear();

                if (this.ovLocations.Count.Equals(0))
                {
                    return;
                }

                // Example: locations with 1 and 2 destinations give rowHeaders [0, 2] and rowCount
                // 5.
                foreach (var ovLocation in this.ovLocations)
                {
                    // Add new header
                    this.rowHeaders.Add(rowCount);
                    // Increment row count
                    this.rowCount++;

                    // Add destination count
                    this.rowCount += ovLocation.Destinations.Count;
                }
            }


            // METHODS
            public override int Count
            {
                get { return this.rowCount; }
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
                // Check if location is header
                if (this.rowHeaders.Contains(position))
                {
                    // The index of the requested row
                    int rowIndex = this.rowHeaders.IndexOf(position);

                    // Get OV Location by rowIndex
                    var ovLocation = this.ovLocations[rowIndex];

                    // Init an ovLocationHeader item and return
                    OvLocationHeader item = OvLocationHeader.Load(this.context.Activity, convertView);
                    // A header position maps to a location by its order in rowHeaders, not by its
                    // row number.
                    item.SetText(ovLocation.Name);
                    return item;
                }
                else
                {
                    // Get header row index from last known rowHeaders
                    int headerRowIndex = this.rowHeaders.FindLast(h => position > h);
                    // The matching ovLocation index
                    int ovLocationIndex = this.rowHeaders.IndexOf(headerRowIndex);
                    // Item index for request OVDestination
                    int destinationIndex = position - headerRowIndex - 1;

                    // Get the OVDestination
                    OVDestination destination = this.ovLocations[ovLocationIndex].Destinations[destinationIndex];


                    // Init and return ovDestination item layout
                    OvLocationDestination item = OvLocationDestination.Load(this.context.Activity, convertView);
                    // Example with rowHeaders [0, 2]: position 4 finds header 2 via FindLast(h =>
                    // 4 > h), location index 1 and destination index 4 - 2 - 1 = 1.
                    item.Set(destination);
                    return item;
                }
            }
        }
    }
}
