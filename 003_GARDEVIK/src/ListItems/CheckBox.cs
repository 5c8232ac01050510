/*
 * A list row view that combines a check box and a title label, built from the listitem_checkbox
 * layout. Adapters call Load with the recycled convertView and then set the title and the check
 * state for each row.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace GARDEVIK.ListItems {

	/// <summary>
	/// List row with a check box and a title; the list's ItemClick toggles what it stands for.
	/// </summary>
	class CheckBox : LinearLayout {

		private const String TAG = "ListItems.CheckBox";
		private Log log;

		private Android.Widget.CheckBox checkbox;
		private TextView lblTitle;

		public CheckBox(Activity context) : base(context) {
			this.log = new Log(TAG);
			// Inflating with this as root makes the layout's views children of the row, so
			// FindViewById finds them.
			context.LayoutInflater.Inflate(Resource.Layout.listitem_checkbox, this);

			this.checkbox = base.FindViewById<Android.Widget.CheckBox>(Resource.Id.checkbox);
			this.lblTitle = base.FindViewById<TextView>(Resource.Id.textViewTitle);
		}

		public static CheckBox Load(Activity context, View convertView) {
			// A recycled view of another row type fails the cast, and a new row is built instead.
			var item = convertView as CheckBox;
			if(item == null) {
				item = new CheckBox(context);
			}
			return item;
		}

		public void SetTitle(String title) {
			this.lblTitle.Text = title;
		}

		public void SetTitle(Int32 titleResId) {
			this.lblTitle.SetText(titleResId);
		}

		public void SetChecked(Boolean isChecked) {
			this.checkbox.Checked = isChecked;
		}

	}
}
