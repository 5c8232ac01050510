/*
 * A list row with a sign image and a pin indicator. Like the other list items, it is reused
 * through Load. Callers set the sign by resource id and switch the indicator on or off.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using GARDEVIK.MyData;

namespace GARDEVIK.ListItems
{
    public class OnRouteGardevikMessage : LinearLayout
    {
        const string TAG = "ListItems.OnRouteGardevikMessage";
        private Log log;

        private ImageView imgSign;
        private ImageView imgIndicator;

        public OnRouteGardevikMessage(Activity context) : base(context)
        {
            log = new Log(TAG);

            // View.Inflate with this as the root attaches the layout's views to this row.
            Inflate(context, Resource.Layout.ListItem_OnRouteGardevikMessage, this);

            imgSign = FindViewById<ImageView>(Resource.Id.imgSign);
            imgIndicator = FindViewById<ImageView>(Resource.Id.imgIndicator);

            // The pin image is set once here; after that, only its visibility changes.
            imgIndicator.SetImageResource(Resource.Drawable.pin);
        }

        public static OnRouteGardevikMessage Load(Activity context, View convertView)
        {
            OnRouteGardevikMessage view = convertView as OnRouteGardevikMessage;

            if (view == null)
            {
                view = new OnRouteGardevikMessage(context);
            }

            return view;
        }

        public void SetImage(int resId)
        {
            imgSign.SetImageResource(resId);
        }

        public void SetIndicatorVisibility(bool visible)
        {
            // Invisible rather than Gone keeps the indicator's space, so rows with and without the
            // pin stay aligned.
            imgIndicator.Visibility = visible ? ViewStates.Visible : ViewStates.Invisible;
        }
    }
}
