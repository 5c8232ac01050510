/*
 * A list row wrapping one EditText whose content is read and written through Text.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace GARDEVIK.ListItems {

	class Textfield : LinearLayout {

		private const String TAG = "ListItems.Textfield";
		private Log log;

		private EditText tbText;

		public Textfield(Activity context) : base(context) {	
			context.LayoutInflater.Inflate(Resource.Layout.item_textfield, this);
			this.tbText = base.FindViewById<EditText>(Resource.Id.tbText);
		}

		public String Text {
			get {
				return this.tbText.Text;
			}
			set {
				this.tbText.Text = value;
			}
		}

        /// <summary>
        /// A reused row keeps whatever text it held, since Load does not reset it; callers set Text
        /// to show their own value.
        /// </summary>
        public static Textfield Load(Activity context, View convertView)
        {
            var item = convertView as Textfield;
            if (item == null)
            {
                item = new Textfield(context);
            }
            return item;
		}
	}
}
