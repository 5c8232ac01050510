/*
 * A list row showing a place in up to two text lines, filled from a geocoded address, a Place or a
 * contact.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using GARDEVIK.GoogleAPI;
using Android.App;
using Android.Views;

namespace GARDEVIK.ListItems
{
	class AddressSearch : LinearLayout
	{
		const string TAG = "ListItems.AddressSearch";
		Log log;

		TextView lblText1;
		TextView lblText2;

		public AddressSearch(Activity context) : base(context)
		{
			log = new Log(TAG);
			context.LayoutInflater.Inflate(Resource.Layout.ListItemAddressSearch, this);

			this.lblText1 = this.FindViewById<TextView>(Resource.Id.lblText1);
			this.lblText2 = this.FindViewById<TextView>(Resource.Id.lblText2);
		}

		public static AddressSearch Load(Activity context, View convertView)
		{
			// Reuses the recycled view when it is one of these rows; any other view is replaced by
			// a new one.
			AddressSearch row = convertView as AddressSearch;
			if (row == null)
			{
				row = new AddressSearch(context);
			}
			return row;
		}

		public void SetAddress(GeoCodingAddress location)
		{
			// Without a street the postal code and city move to the first line and the second is
			// hidden; e.g. an empty PostalCode and City "Oslo" give " Oslo", trimmed to "Oslo".
			if (String.IsNullOrWhiteSpace(location.Street))
			{
				this.lblText1.Text = String.Format("{0} {1}", location.PostalCode, location.City).Trim();
				this.lblText2.Visibility = ViewStates.Gone;
			}
			else
			{
				this.lblText1.Text = String.Format("{0} {1}", location.Street, location.StreetNumber).Trim();
				this.lblText2.Visibility = ViewStates.Visible;
				this.lblText2.Text = String.Format("{0} {1}", location.PostalCode, location.City).Trim();
			}
		}

		public void SetPlace(Place place)
		{
			this.lblText1.Text = place.Name;
			// Visible again, as a recycled row may have been hidden by SetContact or SetAddress.
			this.lblText2.Visibility = ViewStates.Visible;
			this.lblText2.Text = place.GetCleanedFormattedAddress();
		}

		public void SetContact(Xamarin.Contacts.Contact contact)
		{
			this.lblText1.Text = String.Format("{0} {1}", contact.FirstName, contact.LastName).Trim();
			// A contact has a name only, so the second line is hidden.
			this.lblText2.Visibility = ViewStates.Gone;
		}
	}
}
