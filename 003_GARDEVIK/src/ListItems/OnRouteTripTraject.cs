/*
 * Provides the recyclable row for one alternative traject on the trip screen, showing the
 * traject's name, travel time and delay.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace GARDEVIK.ListItems
{
    class OnRouteTripTraject : LinearLayout
    {
        private const string TAG = "ListItems.OnRouteTripTraject";
        readonly Log log;

        TextView lblName;
        TextView lblTravelTime;
        TextView lblDelayTime;

        public OnRouteTripTraject(Activity context) : base(context)
        {
            context.LayoutInflater.Inflate(Resource.Layout.OnRouteTripTraject, this);

            this.lblName = base.FindViewById<TextView>(Resource.Id.lblName);
            this.lblTravelTime = base.FindViewById<TextView>(Resource.Id.lblTravelTime);
            this.lblDelayTime = base.FindViewById<TextView>(Resource.Id.lblDelayTime);
        }


        /// <summary>
        /// Reuses convertView when it is already this row type; any other view, or null, leads to a
        /// freshly inflated row.
        /// </summary>
        public static OnRouteTripTraject Load(Activity context, View convertView)
        {
            var item = convertView as OnRouteTripTraject;
            if (item == null)
            {
                item = new OnRouteTripTraject(context);
            }
            return item;
        }

        public void Set(MyData.Traject traject)
        {
            this.lblName.Text = traject.Name;
            this.lblTravelTime.Text = traject.GetTravelTime();
            // The delay is rounded to whole minutes with a leading plus; for example, 12.4 minutes
            // gives "+12 min".
            this.lblDelayTime.Text = string.Format("+{0} min", Math.Round(traject.TravelDelayTime.TotalMinutes, 0));
        }
    }
}
