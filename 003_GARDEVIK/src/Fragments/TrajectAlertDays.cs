/*
 * Lets the user choose the weekdays on which a TrajectAlert applies. A nested adapter lists seven
 * days, Monday through Sunday, each as a checkbox row checked from the alert's Days flags. Tapping
 * a row flips that day's flag directly on the alert given to the constructor, then redraws the
 * list so the checkboxes match.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using GARDEVIK.MyData;

namespace GARDEVIK.Fragments
{
	public class TrajectAlertDays : Base
	{
		private const string TAG = "Fragments.TrajectAlertDays";
		private Log log;

		private Views.Routes activityRoutes;

		private MyData.TrajectAlert alert;
		private ListView listView;
		private ListAdapter listAdapter;

		public TrajectAlertDays (MyData.TrajectAlert alert) : base()
		{
			log = new Log (TAG);
			this.alert = alert;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.trajectalert_days, container, false);
			return view;
		}

		public override void OnViewCreated (View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			
			listView = view.FindViewById<ListView>(Resource.Id.listView);
			listView.Adapter = listAdapter = new ListAdapter (this);

			listView.ItemClick += listAdapter.ListItemClicked;
		}

		private class ListAdapter : BaseAdapter
		{
			private TrajectAlertDays context;
			/// <summary>
			/// Each entry pairs a day's flag value with a lowercase name, which is used to build
			/// the string resource key.
			/// </summary>
			List<KeyValuePair<int, string>> days;

			public ListAdapter (TrajectAlertDays context)
			{
				this.context = context;
				days = new List<KeyValuePair<int, string>>();
				days.Add(new KeyValuePair<int, string>((int) MyData.Days.Monday, "monday"));
				days.Add(new KeyValuePair<int, string>((int) MyData.Days.Tuesday, "tuesday"));
				days.Add(new KeyValuePair<int, string>((int) MyData.Days.Wednesday, "wednesday"));
				days.Add(new KeyValuePair<int, string>((int) MyData.Days.Thursday, "thursday"));
				days.Add(new KeyValuePair<int, string>((int) MyData.Days.Friday, "friday"));
				days.Add(new KeyValuePair<int, string>((int) MyData.Days.Saturday, "saturday"));
				days.Add(new KeyValuePair<int, string>((int) MyData.Days.Sunday, "sunday"));
			}

			private Log log
			{
				get { return context.log; }
			}

			private MyData.TrajectAlert alert
			{
				get { return context.alert; }
			}

			public override int Count
			{
				get { return days.Count; }
			}

			public override Java.Lang.Object GetItem(int position)
			{
				// No item object is provided; rows are built from position and the days list.
				return null;
			}

			public override long GetItemId(int position)
			{
				return position;
			}

			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				// Passing convertView lets a recycled row be reused instead of inflating a new
				// one.
				ListItems.CheckBox view = ListItems.CheckBox.Load(context.Activity, convertView);

				int dayFlag = days[position].Key;
				string dayName = days[position].Value;


				// For example, "tuesday" gives the key "trajectalert_days_tuesday". GetIdentifier
				// returns 0 when no string resource has that name.
				int res = context.Resources.GetIdentifier(string.Format("trajectalert_days_{0}", dayName), "string", context.Activity.PackageName);
				if (res != 0)
				{
					view.SetTitle(res);
				}
				else
				{
					view.SetTitle("[missing translation]");
				}


				// HasFlag is true only when every bit of this day's flag is set in alert.Days.
				view.SetChecked(alert.Days.HasFlag((MyData.Days)dayFlag));



				return view;
			}

			public void ListItemClicked (object sender, ListView.ItemClickEventArgs e)
			{
				MyData.Days dayFlag = (MyData.Days) (days[e.Position].Key);
				// Worked example: if Days is Monday|Friday and Friday is tapped, the AND with
				// ~Friday clears that bit and leaves Monday. Tapping Tuesday then ORs in its bit.
				if (alert.Days.HasFlag(dayFlag))
				{
					alert.Days &= ~dayFlag;
				}
				else
				{
					alert.Days |= dayFlag;
				}

				// Makes the list call GetView again so the checkboxes show the changed flags.
				NotifyDataSetChanged();
			}

		}
	}
}
