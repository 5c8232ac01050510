using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using GARDEVIK.MyData;

namespace GARDEVIK.Fragments
{
	/// <summary>
	/// Edits the delay alert of one traject: on/off, the time window, the days, the minimum delay
	/// and the sound. The days are changed on the alert itself by TrajectAlertDays; the rest is
	/// read from the fields when saving.
	/// </summary>
	public class TrajectAlertSettings : Base
	{
		private const string TAG = "Fragments.TrajectAlertSettings";
		private Log log;

		private Views.Routes activityRoutes;

		private MyData.TrajectAlert alert;

		private Android.Widget.CheckBox checkBoxActive;
		private EditText editTextTimeFrom;
		private EditText editTextTimeTo;
		private EditText editTextMaxDelay;
		private TextView textViewDaysValue;
		private TextView textViewSoundValue;

		public TrajectAlertSettings(MyData.TrajectAlert alert) : base()
		{
			this.log = new Log(TAG);
			this.alert = alert;
		}

		public override void OnAttach(Activity activity)
		{
			base.OnAttach(activity);
			this.activityRoutes = activity as Views.Routes;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.fragment_traject_alert_settings, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			this.checkBoxActive = view.FindViewById<Android.Widget.CheckBox>(Resource.Id.checkBoxActive);
			this.editTextTimeFrom = view.FindViewById<EditText>(Resource.Id.editTextTimeFrom);
			this.editTextTimeTo = view.FindViewById<EditText>(Resource.Id.editTextTimeTo);
			this.editTextMaxDelay = view.FindViewById<EditText>(Resource.Id.editTextMaxDelay);
			this.textViewDaysValue = view.FindViewById<TextView>(Resource.Id.textViewDaysValue);
			this.textViewSoundValue = view.FindViewById<TextView>(Resource.Id.textViewSoundValue);

			this.checkBoxActive.Checked = this.alert.Enabled;
			this.editTextTimeFrom.Text = this.alert.StartTime.ToString("HH:mm");
			this.editTextTimeTo.Text = this.alert.EndTime.ToString("HH:mm");
			this.editTextMaxDelay.Text = this.alert.MaxDelayMinutes.ToString();
			this.ShowDaysAndSound();

			view.FindViewById<LinearLayout>(Resource.Id.linearLayoutDays).Click += (s, e) =>
			{
				// The fields are kept on the alert, since this screen is built again on return.
				this.ReadFields();
				this.activityRoutes.OpenFragment(new TrajectAlertDays(this.alert), "traject_alert_days");
			};
			view.FindViewById<LinearLayout>(Resource.Id.linearLayoutSound).Click += (s, e) =>
			{
				// Each tap picks the next sound of the list, after the last one the first again.
				List<string> sounds = TrajectAlertSound.GetList();
				this.alert.Sound = sounds[(sounds.IndexOf(this.alert.Sound) + 1) % sounds.Count];
				this.ShowDaysAndSound();
			};
			view.FindViewById<Button>(Resource.Id.buttonSave).Click += (s, e) => this.CheckAndSave();
		}

		public override void OnFragmentResume()
		{
			base.OnFragmentResume();
			this.ShowDaysAndSound();
		}

		private void ShowDaysAndSound()
		{
			// Short day names ("ma, di") of the checked days, looked up by name like TrajectAlertDays does.
			var days = new List<string>();
			foreach (MyData.Days day in new[] { MyData.Days.Monday, MyData.Days.Tuesday, MyData.Days.Wednesday, MyData.Days.Thursday, MyData.Days.Friday, MyData.Days.Saturday, MyData.Days.Sunday })
			{
				if (this.alert.Days.HasFlag(day))
				{
					days.Add(this.GetString(this.GetStringId("trajectalert_days_" + day.ToString().ToLower() + "_short")));
				}
			}
			this.textViewDaysValue.Text = days.Count > 0 ? String.Join(", ", days) : this.GetString(Resource.String.trajectalert_days_none);

			int soundRes = this.GetStringId("trajectalert_sound_" + this.alert.Sound);
			this.textViewSoundValue.Text = soundRes != 0 ? this.GetString(soundRes) : this.alert.Sound;
		}

		private int GetStringId(string name)
		{
			return this.Resources.GetIdentifier(name, "string", this.Activity.PackageName);
		}

		/// <summary>
		/// Copies the fields onto the alert; returns 0, or the string id of the first invalid field
		/// (fields after it are left as they were).
		/// </summary>
		private int ReadFields()
		{
			DateTime start, end;
			int delay;

			this.alert.Enabled = this.checkBoxActive.Checked;

			if (!DateTime.TryParseExact(this.editTextTimeFrom.Text.Trim(), "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out start)
				|| !DateTime.TryParseExact(this.editTextTimeTo.Text.Trim(), "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out end))
			{
				return Resource.String.trajectalert_invalid_time;
			}
			// Same fixed date as the constructor and ParseJson use, so only the clock time counts.
			this.alert.StartTime = new DateTime(1970, 1, 1, start.Hour, start.Minute, 0);
			this.alert.EndTime = new DateTime(1970, 1, 1, end.Hour, end.Minute, 0);
			if (this.alert.EndTime <= this.alert.StartTime)
			{
				return Resource.String.trajectalert_invalid_endtime;
			}

			if (!int.TryParse(this.editTextMaxDelay.Text.Trim(), out delay) || delay <= 0)
			{
				return Resource.String.trajectalert_invalid_delay;
			}
			this.alert.MaxDelayMinutes = delay;

			return 0;
		}

		private void CheckAndSave()
		{
			this.CloseKeyboard();

			int error = this.ReadFields();
			if (error != 0)
			{
				Alert.Create(this.Activity, Resource.String.trajectalert_title, error)
					.NeutralButton(Resource.String.ok)
					.Show();
				return;
			}

			this.Save();
		}

		private void Save()
		{
			log.Debug("Save() Traject={0}, Enabled={1}", this.alert.Traject.Id, this.alert.Enabled);
			Hud.ShowPleaseWait(this.Activity);

			this.alert.SaveAsync().ContinueWith(t =>
			{
				this.Activity.RunOnUiThread(() =>
				{
					Hud.Hide(this.Activity);

					if (t.Result.Success)
					{
						// A new alert (RouteDetails opens one when the traject has none) joins the traject's list.
						if (!this.alert.Traject.Alerts.Contains(this.alert))
						{
							this.alert.Traject.Alerts.Add(this.alert);
						}
						Toast.MakeText(this.Activity, Resource.String.trajectalert_save_success, ToastLength.Short).Show();
						this.activityRoutes.CloseCurrentFragment();
					}
					else
					{
						Alert.Create(this.Activity, this.GetString(Resource.String.trajectalert_title), !String.IsNullOrWhiteSpace(t.Result.ErrorMessage) ? t.Result.ErrorMessage : this.GetString(Resource.String.trajectalert_save_failed))
							.PositiveButton(Resource.String.retry, (a, c) => { this.Save(); })
							.NegativeButton(Resource.String.cancel)
							.Show();
					}
				});
			});
		}
	}
}
