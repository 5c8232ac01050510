/*
 * Shows one route and lets the user edit it through a list whose inner ListAdapter puts a map of
 * the favorite traject on top, one row per traject, then a home-work checkbox, an add-traject
 * button and a delete button. Row taps and the traject rows' button callbacks lead either to an
 * async route operation (save, delete, favorite, home-work switch) or to another fragment opened
 * through the Views.Routes activity. Each async operation completes off the UI thread and hops
 * back to it, where success reloads the list or shows a toast and failure shows an alert whose
 * retry calls the same method again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using GARDEVIK.GoogleAPI;
using GARDEVIK.ListItems;
using GARDEVIK.MyData;
using Android.Content.Res;

namespace GARDEVIK.Fragments
{
	public class RouteDetails : Base
	{
		const string TAG = "Fragments.RouteDetails";
		Log log;

		Views.Routes activityRoutes;

		// Views
		EditText tbRouteName;
		ListView listView;

		// Members
		ListAdapter listAdapter;
		MyData.Route route;

		public RouteDetails(MyData.Route route) : base()
		{
			this.log = new Log(TAG);
			this.route = route;
		}

		public override void OnAttach(Activity activity)
		{
			base.OnAttach(activity);

			this.activityRoutes = activity as Views.Routes;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.FragmentRouteDetails, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			this.listView = view.FindViewById<ListView>(Resource.Id.listView);
			this.tbRouteName = view.FindViewById<EditText>(Resource.Id.tbRouteName);

			this.listView.Adapter = this.listAdapter = new ListAdapter(this);
			// The adapter handles row taps itself, as only it knows which position holds which row
			// type.
			this.listView.ItemClick += this.listAdapter.OnListItemClick;

			// Seeded from the route so the later comparisons only save when the user actually
			// changed the name.
			this.tbRouteName.Text = this.route.Name;
			this.tbRouteName.KeyPress += (sender, e) =>
			{
				log.Debug("tbRouteName:KeyPress() key={0}, event={1}", e.KeyCode, e.Event.Action);
				// Enter and Back both act as commit keys, and only on key-up, so one press saves
				// once rather than on both down and up.
				if (e.KeyCode == Keycode.Enter || e.KeyCode == Keycode.Back)
				{
					if (e.Event.Action == KeyEventActions.Up)
					{
						// Trimmed text must differ from the stored name and be non-empty; e.g.
						// "Work " against a stored "Work" does not save.
						if (!this.tbRouteName.Text.Trim().Equals(this.route.Name) && this.tbRouteName.Text.Trim().Length > 0)
						{
							this.SaveRouteSettings(false);
						}
					}
				}
				// Left unhandled so the key still reaches the text box and Back still does its
				// normal navigation.
				e.Handled = false;
			};

			// Computes the row positions from the route's trajects; until this runs every position
			// field is 0 and the count is 0.
			this.listAdapter.ReloadList();
		}

		public override void OnFragmentResume()
		{
			base.OnFragmentResume();
			// Catches a name edited without pressing Enter or Back; it is saved without alerts.
			if (!this.tbRouteName.Text.Trim().Equals(this.route.Name) && this.tbRouteName.Text.Trim().Length > 0)
			{
				this.SaveRouteSettings(false);
			}
		}

		void Delete()
		{
			// The wait overlay stays up until the delete task completes, on success or failure.
			Hud.ShowPleaseWait(this.Activity);
			this.route.DeleteAsync().ContinueWith((t) =>
			{
				this.Activity.RunOnUiThread(() =>
				{
					Hud.Hide(this.Activity);

					if (t.Result.IsSucceeded)
					{
						// On success this fragment is left through the activity's PopFragment.
						activityRoutes.PopFragment(null);
					}
					else
					{
						Alert
							.Create(this.Activity, GetString(Resource.String.AlertError), !String.IsNullOrWhiteSpace(t.Result.ErrorMessage) ? t.Result.ErrorMessage : GetString(Resource.String.AlertErrorOccured))
							.PositiveButton(Resource.String.AlertRetry, (a, c) =>
							{
								this.Delete();
							})
							.NegativeButton(Resource.String.AlertCancel)
							.Show();
					}
				});
			});
		}

		void SwitchHomeWorkSetting()
		{
			this.route.SwitchHomeWorkSettingAsync().ContinueWith((t) =>
			{
				this.Activity.RunOnUiThread(() =>
				{
					if (t.Result.IsSucceeded)
					{
						Toast.MakeText(this.Activity, Resource.String.AlertSettingsWereSaved, ToastLength.Short).Show();
						this.listAdapter.ReloadList();
					}
					else
					{
						// On failure the flag is inverted and the list reloaded, so the checkbox
						// row shows route.IsHomeWork as it now stands.
						route.IsHomeWork = !route.IsHomeWork;
						this.listAdapter.ReloadList();
						Alert
							.Create(this.Activity, GetString(Resource.String.AlertError), !String.IsNullOrWhiteSpace(t.Result.ErrorMessage) ? t.Result.ErrorMessage : GetString(Resource.String.AlertCompletedAndFailed))
							.PositiveButton(Resource.String.AlertRetry, (a, c) =>
							{
								this.SwitchHomeWorkSetting();
							})
							.NegativeButton(Resource.String.AlertCancel)
							.Show();
					}
				});
			});
		}

		void SwitchFavorite(MyData.Traject traject)
		{
			// Flipped before the save so SaveAsync sends the new value; the failure branch flips
			// it back.
			traject.Favorite = !traject.Favorite;
			this.route.SaveAsync(traject).ContinueWith((t) =>
			{
				this.Activity.RunOnUiThread(() =>
				{
					if (t.Result.IsSucceeded)
					{
						Toast.MakeText(this.Activity, Resource.String.AlertSettingsWereSaved, ToastLength.Short).Show();
						// All is used only to visit every traject: the lambda clears Favorite and
						// returns true so no element stops the walk; then the chosen traject is
						// set, leaving exactly one favorite.
						this.route.Trajects.All(tr =>
						{
							tr.Favorite = false;
							return true;
						});
						traject.Favorite = true;
						this.listAdapter.ReloadList();
					}
					else
					{
						// Restores the value from before the click, so the retry starts from the
						// same state.
						traject.Favorite = !traject.Favorite;
						Alert
							.Create(this.Activity, GetString(Resource.String.AlertError), !String.IsNullOrWhiteSpace(t.Result.ErrorMessage) ? t.Result.ErrorMessage : GetString(Resource.String.AlertCompletedAndFailed))
							.PositiveButton(Resource.String.AlertRetry, (a, c) =>
							{
								this.SwitchFavorite(traject);
							})
							.NegativeButton(Resource.String.AlertCancel)
							.Show();
					}
				});
			});
		}

		void CheckAndSave()
		{
			// An empty or whitespace-only name is refused with an alert instead of being saved.
			if (this.tbRouteName.Text.Trim().Length.Equals(0))
			{
				Alert
					.Create(this.Activity, Resource.String.AlertMissingValue, Resource.String.AlertRouteNameRequired)
					.NeutralButton(Resource.String.AlertClose)
					.Show();
			}
			else
			{
				this.SaveRouteSettings(true);
			}
		}

		void SaveRouteSettings(bool showAlertIfError = true)
		{
			// A blank box leaves the stored name as it is; the rest of the route is still saved.
			if (this.tbRouteName.Text.Trim().Length > 0)
			{
				this.route.Name = this.tbRouteName.Text.Trim();
			}

			this.route.SaveWithoutTrajectsAsync().ContinueWith((t) =>
			{
				// Silent saves stop here, before the UI thread, so they show neither the success
				// toast nor the failure alert.
				if (!showAlertIfError) return;

				this.Activity.RunOnUiThread(() =>
				{
                    if (t.Result.IsSucceeded)
                    {
                        Toast.MakeText(this.Activity, Resource.String.AlertSettingsWereSaved, ToastLength.Short).Show();
                    }
                    else
                    {
                        Alert
                            .Create(this.Activity, GetString(Resource.String.AlertError), !String.IsNullOrWhiteSpace(t.Result.ErrorMessage) ? t.Result.ErrorMessage : GetString(Resource.String.AlertCompletedAndFailed))
                            .PositiveButton(Resource.String.AlertRetry, (a, c) =>
                            {
                                // The retry keeps the same flag, which is always true here, since
                                // only non-silent saves reach this branch.
                                this.SaveRouteSettings(showAlertIfError);
                            })
                            .NegativeButton(Resource.String.AlertCancel)
                            .Show();
                    }
                });
			});
		}
		
		/// <summary>
		/// Maps list positions to row types; ReloadList fixes the positions with the map row first,
		/// trajects next, then the three fixed rows.
		/// </summary>
		class ListAdapter : BaseAdapter
		{
			RouteDetails context;

			int rowMapView;
			int rowHomeWorkAdvice;
			int rowButtonAddTraject;
			int rowButtonDelete;
			int rowCount;
			/// <summary>
			/// Stays true once ReloadList has run and is passed to the map row so it redraws the
			/// favorite traject's polyline.
			/// </summary>
			bool forceDrawPolyline;
			
			public ListAdapter(RouteDetails context) : base()
			{
				this.context = context;
			}

			Log log
			{
				get
				{
					return this.context.log;
				}
			}

			MyData.Route route
			{
				get
				{
					return this.context.route;
				}
			}

			public void ReloadList()
			{
				// Trace with 2 trajects: map 0, trajects 1 and 2, home-work 3, add 4, delete 5,
				// count 6. With none, the fixed rows take 1, 2 and 3.
				this.rowCount = 0;
				this.rowMapView = 0; this.rowCount++;
			
				this.forceDrawPolyline = true;

				this.rowCount += route.Trajects.Count;

				this.rowHomeWorkAdvice = rowCount; this.rowCount++;
				this.rowButtonAddTraject = rowCount; this.rowCount++;
				this.rowButtonDelete = rowCount; this.rowCount++;

				this.NotifyDataSetChanged();
			}
			
			public override int Count {
				get
				{
					return this.rowCount;
				}
			}

			public override Java.Lang.Object GetItem(int position)
			{
				return null;
			}

			public override long GetItemId(int position)
			{
				return position;
			}

			public override int ViewTypeCount {
				get
				{
					// Types 0 to 4: trajects share 0 and the map and three fixed rows take 1 to 4,
					// matching GetItemViewType, so recycled views are only handed to rows of the
					// same kind.
					return 5;
				}
			}

			public override int GetItemViewType(int position)
			{
				if (position.Equals(rowMapView)) return 1;
				if (position.Equals(rowHomeWorkAdvice)) return 2;
				if (position.Equals(rowButtonAddTraject)) return 3;
				if (position.Equals(rowButtonDelete)) return 4;
				return 0;
			}

			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				if (position.Equals(rowMapView))
				{
					ListItems.MapView row = ListItems.MapView.Load(this.context.Activity, convertView);
					// The map always shows the favorite traject's polyline, whichever traject rows
					// follow.
					row.SetPolyline(context.Activity, forceDrawPolyline, route.GetFavoriteTraject().Polyline);
					return row;
				}
				else if (position.Equals(rowHomeWorkAdvice))
				{
					ListItems.CheckBox row = ListItems.CheckBox.Load(this.context.Activity, convertView);
					row.SetTitle("Is huis-naar-werk route");
					row.SetChecked(route.IsHomeWork);
					return row;
				}
				else if (position.Equals(rowButtonAddTraject))
				{
					ListItems.Button row = ListItems.Button.Load(this.context.Activity, convertView);
					row.SetTitle("Alternatieve route toevoegen");
					row.SetTopMargin(10);
					return row;
				}
				else if (position.Equals(rowButtonDelete))
				{
					ListItems.Button row = ListItems.Button.Load(this.context.Activity, convertView);
					row.SetTitle("Verwijderen");
					row.SetTopMargin(10);
					row.SetBottomMargin(20);
					row.Set_BackgroundColor(Resource.Color.list_item_delete_button_background);
					row.SetTextColor(Resource.Color.list_item_delete_button_text);
					return row;
				}
				else
				{

					// Don't forget position starting at 1
					int trajectIndex = position - 1;

					// Position 1 maps to Trajects[0]; e.g. with 2 trajects, positions 1 and 2 give
					// indexes 0 and 1.
					MyData.Traject traject = route.Trajects[trajectIndex];

					ListItems.Traject row = ListItems.Traject.Load(this.context.Activity, convertView);
					row.Set(traject);
					// Callbacks are reassigned on every bind, since a recycled row may have been
					// bound to another traject before.
					row.OnFavoriteClick = this.OnFavoriteClick;
					row.OnAlertSettingsClick = this.OnAlertSettingsClick;
					row.OnSettingsClick = this.OnSettingsClick;
					row.OnTripStartClick = this.OnTripStartClick;
					return row;
				}
			}

			public void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
			{
				this.log.Debug("OnListItemClick() Position={0}", e.Position);

				// Traject rows are not handled here; their buttons report through the callbacks
				// set in GetView.
				if (e.Position.Equals(this.rowHomeWorkAdvice))
				{
					// Turning the flag off needs no check; turning it on first looks for another
					// route that already has it and asks before switching.
					if (route.IsHomeWork)
					{
						context.SwitchHomeWorkSetting();
					}
					else
					{
						MyData.Route otherRoute = MyData.Routes.List.Find(r => r.IsHomeWork);
						if (otherRoute == null)
						{
							this.context.SwitchHomeWorkSetting();
						}
						else
						{
							Alert
								.Create(this.context.Activity, this.context.GetString(Resource.String.AlertSetHomeWorkRoute), String.Format(this.context.GetString(Resource.String.AlertHomeWorkRouteAlreadyExists), otherRoute.Name))
								.PositiveButton(Resource.String.AlertYes, (a, c) =>
								{
									this.context.SwitchHomeWorkSetting();
								})
								.NegativeButton(Resource.String.AlertCancel)
								.Show();
						}
					}
				}
				else if (e.Position.Equals(this.rowButtonAddTraject))
				{
					MyData.Traject newTraject = new MyData.Traject();
					newTraject.Route = this.route;
					// The new traject starts and ends where the favorite traject does, and is only
					// opened in TrajectSettings here, not saved.
					newTraject.StartPoint.Update(this.route.GetFavoriteTraject().StartPoint);
					newTraject.EndPoint.Update(this.route.GetFavoriteTraject().EndPoint);
					context.activityRoutes.OpenFragment(new Fragments.TrajectSettings(newTraject), "traject_settings");
				}
				else if (e.Position.Equals(this.rowButtonDelete))
				{
					Alert
						.Create(this.context.Activity, Resource.String.AlertToBeSureTitle, Resource.String.AlertRouteDeleteMessage)
						.PositiveButton(Resource.String.AlertYes, (a, c) =>
						{
							this.context.Delete();
						})
						.NegativeButton(Resource.String.AlertCancel)
						.Show();
				}
			}
		
			void OnFavoriteClick(MyData.Traject traject)
			{
				this.log.Debug("OnFavoriteClick() Traject name={0}", traject.Name);

				// Tapping the current favorite only explains that it already is one.
				if (traject.Favorite)
				{
					Alert
						.Create(this.context.Activity, Resource.String.AlertAlreadyDefaultRouteTitle, Resource.String.AlertAlreadyDefaultRouteMessage)
						.NeutralButton(Resource.String.AlertClose)
						.Show();
				}
				else
				{
					// A confirmation is asked only when another traject already holds the favorite
					// flag.
					MyData.Traject tr = route.Trajects.Find(t => t.Favorite);
					if (tr == null)
					{
						context.SwitchFavorite(traject);
					}
					else
					{
						Alert
							.Create(this.context.Activity, Resource.String.AlertChangeMyRouteTitle, Resource.String.AlertChangeMyRouteMessage)
							.PositiveButton(Resource.String.AlertYes, (a, c) =>
							{
								context.SwitchFavorite(traject);
							})
							.NegativeButton(Resource.String.AlertCancel)
							.Show();
					}
				}
			}
					
			void OnAlertSettingsClick(MyData.Traject traject)
			{
				this.log.Debug("OnAlertSettingsClick() Traject name={0}", traject.Name);
				
				MyData.TrajectAlert alertSet;
				// Only the first alert set is edited; a traject without one gets a new set tied to
				// it.
				if (traject.Alerts.Count > 0)
				{
					alertSet = traject.Alerts[0];
				}
				else
				{
					alertSet = new MyData.TrajectAlert();
					alertSet.Traject = traject;
				}

				context.activityRoutes.OpenFragment(new Fragments.TrajectAlertSettings(alertSet), "traject_alert_settings");
			}

			void OnSettingsClick(MyData.Traject traject)
			{
				this.log.Debug("OnSettingsClick() Traject name={0}", traject.Name);
				context.activityRoutes.OpenFragment(new Fragments.TrajectSettings(traject), "traject_settings");
			}

			void OnTripStartClick(MyData.Traject traject)
			{
				// The traject is handed to MainActivity's OpenOnRoute, reached by casting the
				// Views.Routes activity's Parent.
				this.log.Debug("OnTripStartClick() Traject name={0}", traject.Name);
				((MainActivity)context.activityRoutes.Parent).OpenOnRoute(traject);
			}
		}
	}
}
