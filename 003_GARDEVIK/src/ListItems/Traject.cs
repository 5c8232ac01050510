/*
 * A list row for one traject: it shows name, travel time, delay and distance, plus icons for
 * favorite and alert state. Its four buttons report taps through public callback fields that the
 * owning adapter assigns, each passing the traject last given to Set.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.Views;
using Android.OS;
using GARDEVIK.MyData;
using Android.Locations;

namespace GARDEVIK.ListItems
{
	class Traject : LinearLayout
	{
		const string TAG = "ListItems.Traject";
		Log log;

		GARDEVIK.MyData.Traject traject;

		TextView lblName;
		TextView lblTravelTimeValue;
		TextView lblDelayValue;
		TextView lblDistanceValue;
		ImageButton btnFavorite;
		ImageButton btnAlertSettings;
		ImageButton btnSettings;
		ImageButton btnTripStart;

		/// <summary>
		/// Left null until assigned; a tap with no callback does nothing.
		/// </summary>
		public System.Action<MyData.Traject> OnFavoriteClick;
		public System.Action<MyData.Traject> OnAlertSettingsClick;
		public System.Action<MyData.Traject> OnSettingsClick;
		public System.Action<MyData.Traject> OnTripStartClick;

		public Traject(Activity context) : base(context)
		{
			log = new Log(TAG);
			context.LayoutInflater.Inflate(Resource.Layout.ListItemTraject, this);

			this.lblName = this.FindViewById<TextView>(Resource.Id.lblName);
			this.lblTravelTimeValue = this.FindViewById<TextView>(Resource.Id.lblTravelTimeValue);
			this.lblDelayValue = this.FindViewById<TextView>(Resource.Id.lblDelayValue);
			this.lblDistanceValue = this.FindViewById<TextView>(Resource.Id.lblDistanceValue);
			this.btnFavorite = this.FindViewById<ImageButton>(Resource.Id.btnFavorite);
			this.btnAlertSettings = this.FindViewById<ImageButton>(Resource.Id.btnAlertSettings);
			this.btnSettings = this.FindViewById<ImageButton>(Resource.Id.btnSettings);
			this.btnTripStart = this.FindViewById<ImageButton>(Resource.Id.btnTripStart);

			this.btnFavorite.Click += (a, c) =>
			{
				// Reads this.traject at tap time, so a recycled row reports the traject of its
				// latest Set call, not the one it was built for.
				if (OnFavoriteClick != null) OnFavoriteClick(this.traject);
			};

			this.btnAlertSettings.Click += (a, c) =>
			{
				if (OnAlertSettingsClick != null) OnAlertSettingsClick(this.traject);
			};

			this.btnSettings.Click += (a, c) =>
			{
				if (OnSettingsClick != null) OnSettingsClick(this.traject);
			};

			this.btnTripStart.Click += (a, c) =>
			{
				if (OnTripStartClick != null) OnTripStartClick(this.traject);
			};

			// These two icons never change; the favorite and alert icons are chosen per traject in
			// Set.
			this.btnSettings.SetImageResource(Resource.Drawable.settings_32);
			this.btnTripStart.SetImageResource(Resource.Drawable.play_32);
		}

		public static Traject Load(Activity context, View convertView)
		{
			// Reuses the recycled view when it is a Traject row, else builds a new one.
			Traject row = convertView as Traject;
			if (row == null)
			{
				row = new Traject(context);
			}
			return row;
		}

		public void Set(MyData.Traject traject)
		{
			this.traject = traject;
			this.lblName.Text = traject.Name;
			this.lblTravelTimeValue.Text = traject.GetTravelTime();
			this.lblDelayValue.Text = traject.GetDelayTime();
			// The distance value gets "km" appended with no space between.
			this.lblDistanceValue.Text = string.Format("{0}km", traject.DistanceInKm);
			this.btnFavorite.SetImageResource(traject.Favorite ? Resource.Drawable.favorite_18 : Resource.Drawable.favorite_18_empty);
			// The alert icon is on when at least one alert has Enabled true, and off when there
			// are none or all are disabled.
			this.btnAlertSettings.SetImageResource(traject.Alerts.FindAll(a => a.Enabled == true).Count.Equals(0) ? Resource.Drawable.alert_18_off : Resource.Drawable.alert_on_18);
		}
	}
}
