/*
 * Shows the signed-in user's saved routes in a list, above a three-colour bar that reflects the
 * delay on the favourite traject of the route flagged as home-work. Each resume redraws the list
 * from the shared GARDEVIK.MyData.Routes.List. For a signed-in user it then calls ReloadRoutes,
 * which may first run or repair an upgrade of older stored routes and then fetches routes from the
 * service. Completed tasks call back into RefreshRoutesList and UpdateHomeWorkAdviser, and both
 * post their view work to the UI thread. Tapping a row opens its details through the host
 * activity, and a large delay can lead to a prompt to subscribe to delay alerts.
 */
using System;
using System.Collections.Generic;

using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using DalroDex.GARDEVIKOnderweg;
using GARDEVIK.ListItems;
using GARDEVIK.MyData;
using GARDEVIK.Views;

using Android.Content;
using Android.Net;

namespace GARDEVIK.Fragments {
	/// <summary>
	/// Needs a GARDEVIK.Views.Routes host, because opening a route and the login prompt go through
	/// activityRoutes.
	/// </summary>
	public class Routes : GARDEVIK.Fragments.Base {
		private const string TAG = "Fragments.Routes";
		private Log log;
		
		private GARDEVIK.Views.Routes activityRoutes = null;
		
		private ProgressBar progressBarGreen;
		private ProgressBar progressBarYellow;
		private ProgressBar progressBarRed;
		private ImageButton imgBtnThuiswerkAdviesInfo;
		private TextView lblDelayTimeHalf;
		private TextView lblDelayTimeFull;
		private ListView listView;
		private MyListAdapter listAdapter;
		/// <summary>
		/// Set when the user answers No to the delay-alert prompt or subscribes successfully.
		/// Starting at MinValue lets the first reload ask, and later prompts wait until 15 minutes
		/// have passed since it was set.
		/// </summary>
		private DateTime lastAskForHomeWorkDelayAlert = DateTime.MinValue;
		
		public Routes() : base() {
			log = new Log(Routes.TAG);
		}
		
		public override void OnAttach(Android.App.Activity activity) {
			base.OnAttach(activity);
			
			// The as cast leaves this null when the host is another activity type.
			this.activityRoutes = activity as GARDEVIK.Views.Routes;
		}
		
		public override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate(savedInstanceState);
		}
		
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			View view = inflater.Inflate(Resource.Layout.routes, container, false);
			
			return view;
		}
		
		public override void OnViewCreated(View view, Bundle savedInstanceState) {
			base.OnViewCreated(view, savedInstanceState);

			progressBarGreen = view.FindViewById<ProgressBar>(Resource.Id.progressBarGreen);
			progressBarYellow = view.FindViewById<ProgressBar>(Resource.Id.progressBarYellow);
			progressBarRed = view.FindViewById<ProgressBar>(Resource.Id.progressBarRed);
			imgBtnThuiswerkAdviesInfo = view.FindViewById<ImageButton>(Resource.Id.image_button_traject_list);
			lblDelayTimeHalf = view.FindViewById<TextView>(Resource.Id.lblDelayTimeHalf);
			lblDelayTimeFull = view.FindViewById<TextView>(Resource.Id.lblDelayTimeFull);
			listView = view.FindViewById<ListView>(Resource.Id.listView);

			// Start with a near-empty green bar until UpdateHomeWorkAdviser has a delay to show;
			// only one of the three bars is visible at a time.
			progressBarGreen.Progress = 1;
			progressBarGreen.Visibility = ViewStates.Visible;
			progressBarYellow.Visibility = ViewStates.Gone;
			progressBarRed.Visibility = ViewStates.Gone;
			
			// The adapter reads GARDEVIK.MyData.Routes.List directly, so after that list changes
			// only NotifyDataSetChanged is needed to redraw.
			listView.Adapter = listAdapter = new MyListAdapter(this);
			
			listView.ItemClick += OnListViewItemClick;
			listView.ItemLongClick += OnListViewItemLongClick;

			imgBtnThuiswerkAdviesInfo.SetBackgroundColor(Color.Transparent);
			imgBtnThuiswerkAdviesInfo.SetImageResource(GARDEVIK.Resource.Drawable.woningiconfinal800x800transparantvoorflats);
			// Opens the URI from the constant with a view intent, letting the system choose an app
			// that handles it.
			imgBtnThuiswerkAdviesInfo.Click += (object a, EventArgs c) => {
				Intent youtubeIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(DalroDex.GARDEVIKOnderweg.Constants.youtubeThuiswerkAdvies));
				this.StartActivity(youtubeIntent);
			};
		}
		
		public override void OnFragmentResume() {
			this.log.Trace("OnResume()");
			
			base.OnFragmentResume();
			
			// Redraw from the routes already in memory first, so the list shows before any reload
			// finishes.
			this.listAdapter.NotifyDataSetChanged();

			if (!string.IsNullOrWhiteSpace(AppSettings.UserUid)) {
				// Force the reload only when no routes are held yet; otherwise ShouldUpdate
				// decides whether a fetch is due.
				this.ReloadRoutes(GARDEVIK.MyData.Routes.List.Count.Equals(0));
			}
			else {
				// Without a user id, stored routes that still need the old-format upgrade lead to
				// a prompt whose OK button opens the login screen.
				if (GARDEVIK.MyData.Routes.RequiresV1Upgrade()) {
					GARDEVIK.Alert.Create(this.Activity, Resource.String.ChangesDetectedCaption, Resource.String.RevokeV1RequestCaption).NeutralButton(Resource.String.OkCaption, delegate (Object a, DialogClickEventArgs c) {
						this.activityRoutes.OpenUserLogin();
					}).Show();
				}
			}
		}
		
		private void OnListViewItemClick(object sender, AdapterView.ItemClickEventArgs e) {
			// With no routes the adapter shows one message row (see Count), so a tap on it has no
			// route to open.
			if (GARDEVIK.MyData.Routes.List.Count.Equals(0)) {
				return;
			}

			int position = e.Position;
			GARDEVIK.MyData.Route route = GARDEVIK.MyData.Routes.List[position];
			
			OpenRoute(route);
		}
		
		private void OnListViewItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e) {
			// Same guard as for a tap: the message row has no route behind it.
			if (GARDEVIK.MyData.Routes.List.Count.Equals(0)) {
				return;
			}
			
			int position = e.Position;
			GARDEVIK.MyData.Route route = GARDEVIK.MyData.Routes.List[position];
			
			ShowRouteOptionsPopup(route);
		}
		
		private void OpenRoute(GARDEVIK.MyData.Route route) {
			this.log.Trace("OpenRoute() Name={0}", route.Name);
			
			activityRoutes.OpenFragment(new RouteDetails(route), "route_details");
		}
		
		private void ShowRouteOptionsPopup(GARDEVIK.MyData.Route route) {
			this.log.Trace("ShowRouteOptionsPopup() Name={0}", route.Name);
	
		}

		/// <summary>
		/// Called from task continuations, so all view work is posted to the UI thread; any
		/// exception is logged and leaves the bars as they were.
		/// </summary>
		private void UpdateHomeWorkAdviser() {

			Activity.RunOnUiThread(() => {
				try {
					int progress = 1;

					// Integer division: a maximum of 15 labels the midpoint +7 and the end +15.
					lblDelayTimeHalf.Text = "+" + (AppSettings.UserMaxDelayMinutes/2).ToString();
					lblDelayTimeFull.Text = "+" + (AppSettings.UserMaxDelayMinutes).ToString();
					
					GARDEVIK.MyData.Route hwRoute = GARDEVIK.MyData.Routes.List.Find((GARDEVIK.MyData.Route r) => { return r.IsHomeWork; });
					GARDEVIK.MyData.Traject hwTraject = (hwRoute != null) ? hwRoute.GetFavoriteTraject() : null;
					
					// No home-work route, or one without a favourite traject, resets to the
					// near-empty green bar.
					if (hwRoute == null || hwTraject == null) {
						progressBarGreen.Visibility = ViewStates.Visible;
						progressBarYellow.Visibility = ViewStates.Gone;
						progressBarRed.Visibility = ViewStates.Gone;
						
						progressBarGreen.Progress = progress;
					}
					else {
						// The user's maximum delay maps to 80. With UserMaxDelayMinutes 20 each
						// minute is worth 4, so 5 minutes gives 20 (green), 10 gives 40 (yellow
						// from 30), and 20 or more gives 80 or more (red).
						double progressPerDelayMinute = (100 - 20) / (double)AppSettings.UserMaxDelayMinutes;
						progress = (int)System.Math.Round(hwTraject.TravelDelayTime.TotalMinutes * progressPerDelayMinute);
						
						// Hide all three first so exactly one ends up visible.
						progressBarGreen.Visibility = ViewStates.Gone;
						progressBarYellow.Visibility = ViewStates.Gone;
						progressBarRed.Visibility = ViewStates.Gone;
						
						if (progress >= 80) {
							progressBarRed.Progress = progress;
							progressBarRed.Visibility = ViewStates.Visible;
						}
						else if (progress >= 30) {
							progressBarYellow.Progress = progress;
							progressBarYellow.Visibility = ViewStates.Visible;
						}
						else {
							progressBarGreen.Progress = progress;
							progressBarGreen.Visibility = ViewStates.Visible;
						}
					}
				}
				catch (System.Exception e) {
					log.Exception(e, "UpdateHomeWorkAdviser() Exception: {0}", e.Message);
				}
			});
		}

		/// <summary>
		/// Redraws the route list, fetching from the service only when ShouldUpdate(force) says so.
		/// Before a fetch, a pending repair of the old-route backup is offered; otherwise old
		/// routes are saved to the service, and the fetch starts only after that save completes.
		/// Every retry in the failure dialogs calls this again with force true.
		/// </summary>
		public void ReloadRoutes(bool force) {
			this.log.Trace("UpdateRoutesList() Force={0}", force);
			
			// Nothing to fetch: just redraw from what is held.
			if (!GARDEVIK.MyData.Routes.ShouldUpdate(force)) {
				this.RefreshRoutesList();
				this.UpdateHomeWorkAdviser();
				return;
			}

			// The repair question is asked only when no old-format upgrade is pending but the
			// backup needs repair. The dialog can't be cancelled and 'later' does nothing, so the
			// list isn't reloaded this time.
			if (GARDEVIK.MyData.Routes.RequiresV1Upgrade() == false && GARDEVIK.MyData.Routes.RequiresV1BackupRepair()) {
				GARDEVIK.Alert.Create(this.Activity, "Settings upgrade", "Het upgraden van je oude routes is in de vorige versie van de app mogelijk niet helemaal goed gegaan. Wil je het upgraden opnieuw uitvoeren? Let op, je huidige routes en wijzigingen hieraan gaan hierbij verloren.").PositiveButton("Herstellen", (object a, DialogClickEventArgs c) => {
					// Reload with force, on the UI thread, only if preparing the fix reported
					// true.
					GARDEVIK.MyData.Routes.PrepareV1UpgradeFix().ContinueWith((t) => {
						if (t.Result) {
							Activity.RunOnUiThread(() => {
								this.ReloadRoutes(true);
							});
						}
					});
				}).NegativeButton("Overslaan", (object a, DialogClickEventArgs c) => {
					GARDEVIK.MyData.Routes.RenameV1BackupFile();
					this.ReloadRoutes(true);
				}).NeutralButton("Vraag later", (object a, DialogClickEventArgs c) => {
				}).SetCancelable(false).ShowInUIThread();
			}
			else {
				Hud.ShowPleaseWait(this.Activity);
				
				// A null result means the save failed. A list holds routes that may not have
				// converted correctly, and an empty list means none need checking.
				GARDEVIK.MyData.Routes.SaveV1RoutesToService(false, false).ContinueWith((u) => {
					if (u.Result == null) {
						GARDEVIK.Alert.Create(this.Activity, "Upgrade mislukt", "Het upgraden is (gedeeltelijk) mislukt. WIl je de upgrade opnieuw starten?").PositiveButton(Resource.String.YesCaption, (object a, DialogClickEventArgs c) => {
							this.ReloadRoutes(true);
						}).NegativeButton(Resource.String.NoCaption).SetCancelable(false).ShowInUIThread();
						
						Hud.Hide(this.Activity);
						return;
					}
					
					if (u.Result.Count > 0) {
						string s = "De volgende routes konden mogelijk niet helemaal correct worden omgezet, controleer deze handmatig:\n";
						
						foreach(GARDEVIK.MyData.Route route in u.Result) {
							s += '\n' + route.Name;
						}
						
						GARDEVIK.Alert.Create(this.Activity, "Controleer routes", s).PositiveButton(GARDEVIK.Resource.String.OkCaption).ShowInUIThread();
					}
					
					// Fetch with the caller's force flag. The list and bar are redrawn and the
					// wait indicator hidden whether or not the fetch succeeded, before any error
					// is shown.
					GARDEVIK.MyData.Routes.UpdateFromServiceAsync(force, true).ContinueWith((t) => {
						GARDEVIK.MyData.RoutesResult result = t.Result;

						RefreshRoutesList();
						UpdateHomeWorkAdviser();

						Hud.Hide(this.Activity);

						// Ask about delay alerts only if 15 minutes have passed since the last No
						// or subscription. A prompt dismissed another way leaves the timestamp
						// unchanged.
						if (DateTime.Now.AddMinutes(-15) > lastAskForHomeWorkDelayAlert) {
							GARDEVIK.MyData.Route hwRoute = GARDEVIK.MyData.Routes.List.Find((GARDEVIK.MyData.Route r) => { return r.IsHomeWork; });
							
							// A home-work route without trajects has no favourite traject, as in
							// UpdateHomeWorkAdviser.
							if (hwRoute != null && hwRoute.GetFavoriteTraject() != null) {
								double delayMinutes = hwRoute.GetFavoriteTraject().TravelDelayTime.TotalMinutes;
								
								// Ask when the favourite traject's delay reaches the user's
								// maximum; the message shows whole minutes, so 23.7 becomes 23.
								if (delayMinutes >= AppSettings.UserMaxDelayMinutes) {
									GARDEVIK.Alert.Create(this.Activity, null, string.Format(this.Activity.GetString(GARDEVIK.Resource.String.ThuiswerkResultErstatus), (int)delayMinutes)).PositiveButton(GARDEVIK.Resource.String.YesCaption, (object a, DialogClickEventArgs c) => {
										this.SubscribeToDelayAlert(hwRoute.GetFavoriteTraject());
									}).NegativeButton(GARDEVIK.Resource.String.NoCaption, (object a, DialogClickEventArgs c) => {
										lastAskForHomeWorkDelayAlert = DateTime.Now;
									}).ShowInUIThread();
								}
							}
						}
						
						if (!result.Success) {
							GARDEVIK.Alert.Create(this.Activity, GARDEVIK.Resource.String.ErrorCaption, (!string.IsNullOrWhiteSpace(result.ErrorMessage)) ? result.ErrorMessage : this.GetString(GARDEVIK.Resource.String.UnknownErrorCaption)).PositiveButton(GARDEVIK.Resource.String.RetryCaption, (object a, DialogClickEventArgs c) => {
								this.ReloadRoutes(true);
							}).NegativeButton(GARDEVIK.Resource.String.AbortCaption).ShowInUIThread();
						}
					});
				});
			}
		}

		/// <summary>
		/// Posts the notify to the UI thread so task continuations can call this. When called off
		/// that thread, the logged runtime covers only the posting.
		/// </summary>
		public void RefreshRoutesList() {
			this.log.Trace("RefreshRoutesList() BEGIN");
			
			DateTime stamp = DateTime.Now;
			
			Activity.RunOnUiThread(() => {
				this.listAdapter.NotifyDataSetChanged();
			});
			
			this.log.Trace("RefreshRoutesList() END, runtime={0}ms", (DateTime.Now - stamp).TotalMilliseconds);
		}

		/// <summary>
		/// Subscribes the traject to delay alerts behind a wait indicator. Success stamps
		/// lastAskForHomeWorkDelayAlert, holding back the reload prompt for 15 minutes. On failure
		/// the message prefers the service's text, and retry calls this again with the same
		/// traject.
		/// </summary>
		public void SubscribeToDelayAlert(GARDEVIK.MyData.Traject traject) {
			GARDEVIK.Hud.ShowPleaseWait(this.Activity);
			 
			traject.SubscribeForDelayAlertAsync().ContinueWith((t) => {
				Activity.RunOnUiThread(() => {
					Hud.Hide(this.Activity);
								
					if (t.Result.Success) {
						this.lastAskForHomeWorkDelayAlert = DateTime.Now;
						
						GARDEVIK.Alert.Create(this.Activity, GARDEVIK.Resource.String.MessageCaption, GARDEVIK.Resource.String.TrajectDelayAlertSubscriptionSucces).PositiveButton(GARDEVIK.Resource.String.OkCaption).Show();
					}
					else {
						if (!string.IsNullOrWhiteSpace(t.Result.ErrorMessage)) {
							GARDEVIK.Alert.Create(this.Activity, GARDEVIK.Resource.String.ErrorCaption, t.Result.ErrorMessage).PositiveButton(GARDEVIK.Resource.String.RetryCaption, (object a, DialogClickEventArgs c) => {
								SubscribeToDelayAlert(traject);
							}).NegativeButton(GARDEVIK.Resource.String.NoCaption).Show();
						}
						else {
							GARDEVIK.Alert.Create(this.Activity, GARDEVIK.Resource.String.ErrorCaption, GARDEVIK.Resource.String.TrajectDelayAlertSubscriptionFailed).PositiveButton(GARDEVIK.Resource.String.RetryCaption, (object a, DialogClickEventArgs c) => {
								SubscribeToDelayAlert(traject);
							}).NegativeButton(GARDEVIK.Resource.String.NoCaption).Show();
						}
					}
				});
			});
		}

		/// <summary>
		/// Draws rows straight from GARDEVIK.MyData.Routes.List. With no routes it shows one
		/// message row instead, which is why Count never returns zero.
		/// </summary>
		private class MyListAdapter : BaseAdapter {
			private GARDEVIK.Fragments.Routes context;
			
			public MyListAdapter(GARDEVIK.Fragments.Routes context) : base() {
				this.context = context;
			}
			
			private Log log {
				get { return this.context.log; }
			}
			
			public override int Count {
				get {
					// For example, 0 routes gives 1 (the message row), and 3 routes gives 3.
					int count = GARDEVIK.MyData.Routes.List.Count; if (count.Equals(0)) { count += 1; }; return count;
				}
			}
			
			public override Java.Lang.Object GetItem(int position) {
				// Rows are built from the route list by position, so no item object is returned.
				return null;
			}
			
			public override long GetItemId(int position) {
				return position;
			}
			
			public override int ViewTypeCount {
				get { return 1; }
			}

			public override View GetView(int position, View convertView, ViewGroup parent) {
				int itemCount = GARDEVIK.MyData.Routes.List.Count;

				if (itemCount.Equals(0)) {
					// When there is no session id, the message row puts the not-logged-in text
					// before the no-routes text.
					GARDEVIK.ListItems.Message item = GARDEVIK.ListItems.Message.Load(this.context.Activity, convertView);
					string text = string.Empty;
					
					if (string.IsNullOrWhiteSpace(AppSettings.SessionId)) { text += item.Context.GetString(GARDEVIK.Resource.String.NotLoggedInCaption); }
					
					text += item.Context.GetString(GARDEVIK.Resource.String.RoutesNotFound);

					item.SetText(text);
					
					return item;
				}
				else {
					// Reuses convertView where Load allows; a failure to fill it is logged and the
					// row is returned as it is.
					GARDEVIK.ListItems.Route item = GARDEVIK.ListItems.Route.Load(this.context.Activity, convertView);
					
					try {
						GARDEVIK.MyData.Route itemValue = GARDEVIK.MyData.Routes.List[position];
						
						item.Set(itemValue);
					}
					catch(System.Exception e) {
						this.log.Exception(e, "MyListAdapter:GetView() Exception: {0}", e.Message);
					}
					
					return item;
				}
			}
		}
		
	}
}
