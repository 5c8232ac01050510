/*
 * Sets whether the trip is evaluated and starts it. Each button sets EvaluateTrip on the shared
 * trip object before BeginOnRoute calls StartAsync behind a please-wait overlay. On success the
 * body container switches to OnRouteTrip; on failure an alert offers a retry.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

using Android.Widget;

using GARDEVIK.MyData;

using Android.Locations;
using Newtonsoft.Json.Linq;

namespace GARDEVIK.Fragments
{
	/// <summary>
	/// Starting fragment of the trip flow; the Yes and No buttons start the trip with or without
	/// evaluation.
	/// </summary>
	public class OnRouteWelcome : OnRouteBase
	{
		private const string TAG = "Fragments.OnRouteWelcome";
		private Log log;

		private Button btnYes;
		private Button btnNo;

		public OnRouteWelcome () : base()
		{
			log = new Log (TAG);
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// OnRouteActivity is assigned in OnAttach, which runs before OnCreate, so the host is
			// known here when it is an OnRoute activity.
			OnRouteActivity.SetTopBarVisibility(true);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.onroute_welcome, container, false);
			return view;
		}

		public override void OnViewCreated (View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			btnNo = view.FindViewById<Button>(Resource.Id.btnNo);
			btnYes = view.FindViewById<Button>(Resource.Id.btnYes);

			btnNo.Click += (a, args) => {
				log.Debug("Button: No Clicked");

				// EvaluateTrip must be set before BeginOnRoute, because StartAsync reads the trip
				// as it is at that moment.
				OnRoute.EvaluateTrip = false;
				BeginOnRoute();
			};

			btnYes.Click += (a, args) => {
				log.Debug("Button: Yes Clicked");

				OnRoute.EvaluateTrip = true;
				BeginOnRoute();
			};
		}

		private void BeginOnRoute()
		{
			Hud.ShowPleaseWait(Activity);

			OnRoute.StartAsync()
				.ContinueWith(t => Activity.RunOnUiThread(() => {
						
						Hud.Hide(Activity);

						if (t.Result.Success)
						{
							// The "onroute_trip" tag lets the new fragment be found again by tag.
							Activity.SupportFragmentManager
								.BeginTransaction()
									.Replace(Resource.Id.container_body, new OnRouteTrip(), "onroute_trip")
								.Commit();
						}
						else
						{
							Alert.Create(Activity, Resource.String.generic_fout, Resource.String.onroute_routefailed)
								.PositiveButton(Resource.String.alert_retry, (a, args) => {
									// A retry calls BeginOnRoute again, which shows the overlay
									// and starts the trip once more.
									BeginOnRoute();
								})
								.NegativeButton(Resource.String.alert_no)
								.Show();
						}

				}));


		}



	}
}
