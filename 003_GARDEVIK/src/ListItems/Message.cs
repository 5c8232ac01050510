/*
 * A list row holding a single text label, reused through Load and filled from either a string or a
 * string resource.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace GARDEVIK.ListItems {

	class Message : LinearLayout {

		private const String TAG = "ListItems.Message";
		private Log log;

		private TextView lblMessageText;

		public Message(Activity context) : base(context) {
			this.log = new Log(TAG);
			// Inflating with this as root attaches the layout's views to this row, so FindViewById
			// below finds the label.
			Inflate(context, Resource.Layout.item_message, this);
			this.lblMessageText = FindViewById<TextView>(Resource.Id.lblMessageText);
		}

		public static Message Load(Activity context, View convertView) {
			var item = convertView as Message;
			if(item == null) {
				item = new Message(context);
			}
			return item;
		}

		public void SetText(String text) {
			this.lblMessageText.Text = text;
		}

		public void SetText(Int32 resourceId) {
			this.lblMessageText.SetText(resourceId);
		}

	}

}
