/*
 * Provides the recyclable row for one OV destination, showing departure time, name and location.
 * Delayed departures get a highlighted time background, and on-time ones get a transparent
 * background.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using GARDEVIK.ListItems;
using GARDEVIK.MyData;

namespace GARDEVIK.ListItems
{
    class OvLocationDestination : LinearLayout
    {
        private const string TAG = "ListItems.OvLocationDestination";
        readonly Log log;

        TextView lblTime;
        TextView lblName;
        TextView lblLocation;

        public OvLocationDestination(Activity context) : base(context)
        {
            context.LayoutInflater.Inflate(Resource.Layout.OvLocationDestination, this);

            this.lblTime = base.FindViewById<TextView>(Resource.Id.lblTime);
            this.lblName = base.FindViewById<TextView>(Resource.Id.lblName);
            this.lblLocation = base.FindViewById<TextView>(Resource.Id.lblLocation);

            
        }

        /// <summary>
        /// Reuses convertView only when it is an OvLocationDestination; header rows from the same
        /// list fail the cast, and a new row is inflated.
        /// </summary>
        public static OvLocationDestination Load(Activity context, View convertView)
        {
            var item = convertView as OvLocationDestination;
            if (item == null)
            {
                item = new OvLocationDestination(context);
            }

            return item;
        }

        // METHODS
        public void Set(OVDestination destination)
        {
            this.lblTime.Text = destination.DepartureTime;
            // The background is set in both cases because rows are recycled: a row that showed a
            // delayed departure must go back to transparent when reused for an on-time one.
            this.lblTime.SetBackgroundColor(!destination.Delayed ? Color.Transparent : this.Resources.GetColor(Resource.Color.onroutetrip_ovinformation_delayed));
            
            this.lblName.Text = destination.Name;
            this.lblLocation.Text = destination.Location;
        }
    }
}
