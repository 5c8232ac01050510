/*
 * A list row that shows a message's title and text. Load reuses a recycled row when the list
 * passes back one of this type, and inflates a new one otherwise. Set then fills the two labels.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;


using GARDEVIK.MyData;

namespace GARDEVIK.ListItems
{
    class OVMessage : LinearLayout
    {
        private const string TAG = "ListItems.OVMessage";

        private TextView lblTitle;
        private TextView lblDescription;

        public OVMessage(Activity context) : base(context)
        {
            // Inflates into this LinearLayout as the root, so the layout's views become its
            // children and FindViewById can find them.
            context.LayoutInflater.Inflate(Resource.Layout.ListItem_OVMessage, this);

            lblTitle = FindViewById<TextView>(Resource.Id.lblTitle);
            lblDescription = FindViewById<TextView>(Resource.Id.lblDescription);
        }

        public static OVMessage Load(Activity context, View convertView)
        {
            // The as cast gives null for a null convertView or a row of another type, and either
            // case creates a new row.
            OVMessage view = convertView as OVMessage;

            if (view == null)
            {
                view = new OVMessage(context);
            }

            return view;
        }

        public void Set(MyData.OVMessage ovMessage)
        {
            lblTitle.Text = ovMessage.Title;
            lblDescription.Text = ovMessage.Text;
        }
    }
}
