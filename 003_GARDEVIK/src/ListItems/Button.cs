/*
 * A list row showing a title on a colored background whose margins, background color and text
 * color callers adjust after Load.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace GARDEVIK.ListItems {

	class Button : LinearLayout {

		private const String TAG = "Listitems.Button";
		private Log log;

		private LinearLayout layoutBackground;
		private TextView lblTitle;

		public Button(Activity context) : base(context) {	
			this.log = new Log(TAG);
			context.LayoutInflater.Inflate(Resource.Layout.item_button, this);
		
			this.layoutBackground = base.FindViewById<LinearLayout>(Resource.Id.layoutBackground);
			this.lblTitle = base.FindViewById<TextView>(Resource.Id.lblMessageText);
		}

		/// <summary>
		/// Unlike Action.Load, the reused row keeps its previous title and colors, so callers set
		/// them on every call.
		/// </summary>
		public static Button Load(Activity context, View convertView) {
			var item = convertView as Button;
			if(item == null) {
				item = new Button(context);
			}
			return item;
		}

		public void SetTitle(String title) {
			this.lblTitle.Text = title;
		}

		public void SetTitle(Int32 titleResId) {
			this.lblTitle.SetText(titleResId);
		}

		public void SetTopMargin(Int32 margin) {
			// Assumes the background's parent is a LinearLayout; the cast throws otherwise. The
			// margin is in dp: at density 2.0, 8 becomes 16 pixels, and 1.5 times 5 gives 7.5,
			// which rounds to 8.
			var p = (LinearLayout.LayoutParams) this.layoutBackground.LayoutParameters;
			p.TopMargin = (Int32) Math.Round(this.Resources.DisplayMetrics.Density * margin);
			// Reassigning the params makes the view pick up the new margin.
			this.layoutBackground.LayoutParameters = p;
		}

		public void SetBottomMargin(Int32 margin) {
			var p = (LinearLayout.LayoutParams) this.layoutBackground.LayoutParameters;
			p.BottomMargin = (Int32) Math.Round(this.Resources.DisplayMetrics.Density * margin);
			this.layoutBackground.LayoutParameters = p;
		}

		public void Set_BackgroundColor(Int32 resId) {
			this.layoutBackground.SetBackgroundColor(this.Resources.GetColor(resId));
			this.lblTitle.SetBackgroundColor(this.Resources.GetColor(resId));
		}

		public void SetTextColor(Int32 resId) {
			this.lblTitle.SetTextColor(this.Resources.GetColor(resId));
		}
	}

}
