/*
 * Renders one message in a list as a row with an optional road label, a title, a subtitle and a
 * type-based sign icon. Adapters obtain rows through Load and fill them with Set.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace GARDEVIK.ListItems {

	class GardevikMessage : LinearLayout {

		private const String TAG = "ListItems.GardevikMessage";
		private Log log;

		private TextView lblRoad;
		private TextView lblTitle;
		private TextView lblSubtitle;

		private LinearLayout layoutSign;
		private ImageView imgSign;

		/// <summary>
		/// Inflates the row layout into this view and keeps its child views for Set.
		/// </summary>
		public GardevikMessage(Activity context) : base(context) {
			context.LayoutInflater.Inflate(Resource.Layout.item_gardevik_message, this);

			this.lblRoad = base.FindViewById<TextView>(Resource.Id.lblRoad);
			this.lblTitle = base.FindViewById<TextView>(Resource.Id.lblTitle);
			this.lblSubtitle = base.FindViewById<TextView>(Resource.Id.lblSubTitle);
			this.layoutSign = FindViewById<LinearLayout>(Resource.Id.layoutSign);
			this.imgSign = FindViewById<ImageView>(Resource.Id.imgSign);
		}

		/// <summary>
		/// Reuses convertView only when it already is a GardevikMessage; otherwise inflates a new
		/// row.
		/// </summary>
		public static GardevikMessage Load(Activity context, View convertView) {
			var item = convertView as GardevikMessage;
			if(item == null) {
				item = new GardevikMessage(context);
			}
			return item;
		}

        /// <summary>
        /// Displays a vidmessage.
        /// </summary>
        /// <param name="gardevikMessage"></param>
		public void Set(MyData.GardevikMessage gardevikMessage) {

			// A blank road hides the label, so a reused row never shows the previous message's
			// road.
			if (String.IsNullOrWhiteSpace(gardevikMessage.Road)) {
				this.lblRoad.Visibility = ViewStates.Gone;
			} else {
				this.lblRoad.Visibility = ViewStates.Visible;
				this.lblRoad.Text = gardevikMessage.Road;
				// Roads starting with N, case-insensitively, get orange and all others violet:
				// n201 becomes N201 and is orange, while A2 is violet.
				this.lblRoad.SetBackgroundColor(!gardevikMessage.Road.ToUpper().StartsWith("N")
				                                ? this.Resources.GetColor(Resource.Color.base_violet)
				                                : this.Resources.GetColor(Resource.Color.base_orange));
			}

			this.lblTitle.Text = gardevikMessage.Title;

			this.lblSubtitle.Text = gardevikMessage.Subtitle;
			
			// Title, subtitle and icon are overwritten on every call, so Load needs no reset.
			this.imgSign.SetImageResource(GardevikMessageIcon.GetResourceFromString(this.Context, gardevikMessage.Type));
		}
	}

}
