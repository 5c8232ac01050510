/*
 * A list row view for one route. It shows the favourite traject's name, travel time and delay
 * text, plus a second block for the traject that GetFastestTraject returns for the favourite.
 * Adapters call Load with the recycled view, which reuses it or inflates a new row, and then call
 * Set to fill it from a MyData.Route. The background of each travel time and its description text
 * depend on whether MyData.Routes has finished loading and on the traject's delay.
 */
using System;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MyData = GARDEVIK.MyData;

namespace GARDEVIK.ListItems
{
    public class Route : LinearLayout
    {
        private LinearLayout layoutFavorite;
        private LinearLayout layoutAlternative;
        private TextView lblRouteName;
        private TextView lblRouteTravelTime;
        private TextView lblRouteDescription;
        private TextView lblAlternativeName;
        private TextView lblAlternativeTravelTime;
        private TextView lblAlternativeDescription;

        public Route(Activity context)
            : base(context)
        {
            // Inflating with this as the root attaches the layout's views under this LinearLayout,
            // which is why the FindViewById calls below find them on this.
            Inflate(context,Resource.Layout.RouteListItem, this);

            layoutFavorite = FindViewById<LinearLayout>(Resource.Id.layoutFavoriteTraject);
            layoutAlternative = FindViewById<LinearLayout>(Resource.Id.layoutAlternativeTraject);

            lblRouteName = FindViewById<TextView>(Resource.Id.lblRouteName);
            lblRouteTravelTime = FindViewById<TextView>(Resource.Id.lblRouteTravelTime);
            lblRouteDescription = FindViewById<TextView>(Resource.Id.lblRouteDescription);

            lblAlternativeName = FindViewById<TextView>(Resource.Id.lblAlternativeName);
            lblAlternativeTravelTime = FindViewById<TextView>(Resource.Id.lblAlternativeTravelTime);
            lblAlternativeDescription = FindViewById<TextView>(Resource.Id.lblAlternativeDescription);
        }

        public static Route Load(Activity context, View convertView)
        {
            // A recycled view is reused only if it is a Route; any other view type, or null on
            // first use, gives a freshly inflated row.
            var itemView = convertView as Route;
            if (itemView == null)
            {
                itemView = new Route(context);
            }

            return itemView;
        }

        public void Set(MyData.Route route)
        {
            lblRouteName.Text = route.Name;
            lblRouteTravelTime.Text = route.GetFavoriteTraject().GetTravelTime();

            // Until the routes are loaded, delay data is ignored: the time gets the blue-bordered
            // shape and the description is cleared, because a recycled row may still show text
            // from another route.
            if (!MyData.Routes.Loaded)
            {
                lblRouteTravelTime.SetBackgroundResource(Resource.Drawable.ShapeGeldGabWithBorderBlue);
                lblRouteDescription.Text = string.Empty;
            }
            else
            {
                // The delay is truncated to whole minutes. A delay of 90 seconds becomes 1 and
                // shows the delay text with 1, while 45 seconds becomes 0 and counts as no delay,
                // as does any negative delay.
                if ((int)route.GetFavoriteTraject().TravelDelayTime.TotalMinutes > 0)
                {
                    lblRouteTravelTime.SetBackgroundResource(Resource.Drawable.ShapeGeldGabWitBorder);
                    lblRouteDescription.Text = string.Format(Resources.GetString(Resource.String.delay_in_min), (int)route.GetFavoriteTraject().TravelDelayTime.TotalMinutes);
                }
                else
                {
                    lblRouteTravelTime.SetBackgroundResource(Resource.Drawable.RoundedBlue);
                    lblRouteDescription.Text = Resources.GetString(Resource.String.no_delay_and_ignore);
                }
            }

            MyData.Traject alternative = route.GetFastestTraject(route.GetFavoriteTraject());
            // Visibility is set in both branches because a recycled row may still carry the state
            // of the route it showed before.
            if (alternative == null)
            {
                layoutAlternative.Visibility = ViewStates.Gone;
            }
            else
            {
                layoutAlternative.Visibility = ViewStates.Visible;
                lblAlternativeName.Text = alternative.Name;
                lblAlternativeTravelTime.Text = alternative.GetTravelTime();

                if (!MyData.Routes.Loaded)
                {
                    lblAlternativeTravelTime.SetBackgroundResource(Resource.Drawable.ShapeGeldGabWithBorderBlue);
                    lblAlternativeDescription.Text = string.Empty;
                }
                else
                {
                    if ((int)alternative.TravelDelayTime.TotalMinutes > 0)
                    {
                        lblAlternativeTravelTime.SetBackgroundResource(Resource.Drawable.ShapeGeldGabWitBorder);
                        lblAlternativeDescription.Text = string.Format(Resources.GetString(Resource.String.delay_in_min), (int)alternative.TravelDelayTime.TotalMinutes);
                    }
                    else
                    {
                        lblAlternativeTravelTime.SetBackgroundResource(Resource.Drawable.RoundedBlue);
                        lblAlternativeDescription.Text = Resources.GetString(Resource.String.no_delay_and_ignore);
                    }
                }
            }
        }


    }
}
