/*
 * Provides the recyclable header row that names one OV location in the OV information list. Load
 * reuses a recycled OvLocationHeader and otherwise inflates a new one, because destination rows
 * share the same list.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace GARDEVIK.ListItems
{
    class OvLocationHeader : LinearLayout
    {
        TextView lblText;

        public OvLocationHeader(Activity context) : base(context)
        {
            context.LayoutInflater.Inflate(Resource.Layout.OvLocationHeader, this);

            this.lblText = base.FindViewById<TextView>(Resource.Id.lblText);
        }

        public static OvLocationHeader Load(Activity context, View convertView)
        {
            var item = convertView as OvLocationHeader;
            if (item == null)
            {
                item = new OvLocationHeader(context);
            }
            
            return item;
        }


        public void SetText(string text)
        {
            this.lblText.Text = text;
        }
    }
}
