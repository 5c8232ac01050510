/*
 * A reusable list row with a title, a value and an arrow accessory image, filled by list adapters
 * through Load, SetTitle and SetValue.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace GARDEVIK.ListItems {

	public class Action : LinearLayout {

        private const String TAG = "ListItems.Action";
        private Log log;

        private TextView lblTitle;
        private TextView lblValue;
        private ImageView imgAccessory;
        
        public Action(Activity context) : base(context) {	
			this.log = new Log(TAG);
			context.LayoutInflater.Inflate(Resource.Layout.item_action, this);

			this.lblTitle = base.FindViewById<TextView>(Resource.Id.lblTitle);
			this.lblValue = base.FindViewById<TextView>(Resource.Id.lblValue);
			this.imgAccessory = base.FindViewById<ImageView>(Resource.Id.imgAccessory);

			this.imgAccessory.SetImageResource(Resource.Drawable.arrow); // standaard accessory image
        }

        /// <summary>
        /// Reuses convertView when it is already an Action, else inflates one. Both labels are
        /// blanked because reused rows keep old text. The empty stop row in TrajectSettings sets no
        /// value and would otherwise show another row's address.
        /// </summary>
        public static Action Load(Activity context, View convertView) {
			var actionItem = convertView as Action;
			if(actionItem == null) {
				actionItem = new Action(context);
			}
			actionItem.lblTitle.Text = String.Empty;
			actionItem.lblValue.Text = String.Empty;

			return actionItem;
		}

        public void SetTitle(String title) {
			this.lblTitle.Text = title;
		}
        public void SetTitle(Int32 titleResId) {
            this.lblTitle.SetText(titleResId);
        }

		public void SetValue(String text) {
			this.lblValue.Text = text;
		}

	}
}
