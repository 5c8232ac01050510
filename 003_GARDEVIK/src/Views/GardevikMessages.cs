using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace GARDEVIK.Views
{
	/// <summary>
	/// The messages tab: the traffic messages on the trajects of the user's routes, each message
	/// once. A tap opens it in a popup, from where it can be shown on the map tab.
	/// </summary>
	[Activity(Label = "GardevikMessages")]
	public class GardevikMessages : Activity
	{
		private const string TAG = "Views.GardevikMessages";
		private Log log;

		private ProgressBar progressBar;
		private ListView listView;
		private ListAdapter listAdapter;

		private List<MyData.GardevikMessage> messages = new List<MyData.GardevikMessage>();

		public GardevikMessages()
		{
			log = new Log(TAG);
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.activity_vidmessages);

			progressBar = FindViewById<ProgressBar>(Resource.Id.progressBar);
			listView = FindViewById<ListView>(Resource.Id.listView);

			listView.Adapter = listAdapter = new ListAdapter(this);
			listView.ItemClick += OnListItemClick;
		}

		protected override void OnResume()
		{
			base.OnResume();

			RefreshList();

			// Without a session, or within a minute of the last update, the routes are not fetched again.
			if (!MyData.Routes.ShouldUpdate(false))
			{
				return;
			}

			progressBar.Visibility = ViewStates.Visible;
			MyData.Routes.UpdateFromServiceAsync(false).ContinueWith(t =>
			{
				RunOnUiThread(() =>
				{
					progressBar.Visibility = ViewStates.Gone;
					RefreshList();

					if (!t.Result.Success)
					{
						Toast.MakeText(this, Resource.String.vidmessages_load_failed, ToastLength.Short).Show();
					}
				});
			});
		}

		private void RefreshList()
		{
			log.Trace("RefreshList()");
			progressBar.Visibility = MyData.Routes.IsUpdating ? ViewStates.Visible : ViewStates.Gone;

			messages.Clear();
			if (!String.IsNullOrWhiteSpace(AppSettings.SessionId))
			{
				foreach (MyData.Route route in MyData.Routes.List)
				{
					foreach (MyData.Traject traject in route.Trajects)
					{
						foreach (MyData.GardevikMessage message in traject.GardevikMessages)
						{
							// A message on more than one traject is listed once.
							if (!messages.Exists(m => m.DoMatch(message)))
							{
								messages.Add(message);
							}
						}
					}
				}
			}
			listAdapter.NotifyDataSetChanged();
		}

		private void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			// With no messages the list shows a single message row.
			if (messages.Count.Equals(0))
			{
				return;
			}

			MyData.GardevikMessage message = messages[e.Position];
			Alert.Create(this, message.Title, message.FullMessage)
				.PositiveButton(Resource.String.vidmessages_popup_show_map, (a, c) =>
				{
					MapView.GARDEVIKMessageOnMap = message;
					((MainActivity)Parent).OpenTab_MapView();
				})
				.NegativeButton(Resource.String.vidmessages_popup_close)
				.Show();
		}

		/// <summary>
		/// Adapter over the collected messages; with none it shows one message row instead.
		/// </summary>
		private class ListAdapter : BaseAdapter
		{
			private GardevikMessages context;

			public ListAdapter(GardevikMessages context) : base()
			{
				this.context = context;
			}

			public override int Count
			{
				get { return Math.Max(context.messages.Count, 1); }
			}

			public override Java.Lang.Object GetItem(int position)
			{
				return null;
			}

			public override long GetItemId(int position)
			{
				return position;
			}

			public override int ViewTypeCount
			{
				get { return 2; }
			}

			public override int GetItemViewType(int position)
			{
				return context.messages.Count.Equals(0) ? 1 : 0;
			}

			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				if (context.messages.Count.Equals(0))
				{
					ListItems.Message item = ListItems.Message.Load(context, convertView);
					string text = string.Empty;

					// As on the routes tab, the not-logged-in text comes in front of the "none" text.
					if (string.IsNullOrWhiteSpace(AppSettings.SessionId)) { text += context.GetString(Resource.String.NotLoggedInCaption); }

					text += context.GetString(Resource.String.vidmessages_none);

					item.SetText(text);
					return item;
				}

				ListItems.GardevikMessage row = ListItems.GardevikMessage.Load(context, convertView);
				row.Set(context.messages[position]);
				return row;
			}
		}
	}
}
