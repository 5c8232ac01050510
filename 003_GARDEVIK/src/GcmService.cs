/*
 * Receives push registration and message callbacks from the Gcm.Client base service and turns
 * incoming messages into system notifications. RegisterAsync checks the device and manifest and
 * starts registration. The OnRegistered callback that follows sends the token to the backend,
 * stores it in AppSettings and, on success, sets the static PushTokenSentToBackend flag, which
 * makes later RegisterAsync calls return at once. OnMessage collects the message extras and hands
 * them to createNotification, which picks the sound and posts the notification.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Gcm.Client;
using Android.Support.V4.App;
using System.Threading.Tasks;
using GARDEVIK.MyData;

using Android.Net;

namespace GARDEVIK
{
    [Service] //Must use the service tag
	public class GcmService : GcmServiceBase
	{
		private const string TAG = "GcmService";
		private Log log;
        /// <summary>
        /// Static, so the static RegisterAsync can read it and its value outlives service
        /// instances; only OnRegistered sets it, and only to true.
        /// </summary>
        private static bool PushTokenSentToBackend;

        public GcmService() : base(GcmBroadcastReceiver.SENDER_IDS) 
		{
            log = new Log(TAG);
		}

		protected override void OnRegistered(Context context, string registrationId)
		{
			log.Info("OnRegistered() RegistrationId={0}", registrationId);

			// register push token to GARDEVIK...
            GARDEVIK.MyData.Device.RegisterPushToken(registrationId).ContinueWith(t =>
			{
				AppSettings.PushToken = registrationId;

				Ping.RunAsync(true);

                if (t.Result.Success)
                {
                    PushTokenSentToBackend = true;
                }

				return;
			});
		}

        protected override void OnUnRegistered(Context context, string registrationId)
		{
			log.Info("OnUnRegistered() RegistrationId={0}", registrationId);
		}

		protected override void OnMessage(Context context, Intent intent)
		{
			log.Info("OnMessage()");

			// Falls back to 1 when no "id" extra is sent, so such messages replace one another.
			int notificationId = 1;
			string notificationTitle = null;
			string notificationDesc = null;
			string notificationSound = null;
			string notificationExtra = null;

			if (intent != null && intent.Extras != null)
			{
				// Keys are compared after ToLower, so "Title" and "TITLE" both match; other keys
				// are ignored, and a missing key leaves its value null.
				foreach (string key in intent.Extras.KeySet())
				{
					if (key.ToLower().Equals("message"))
					{
						notificationDesc = intent.Extras.Get(key).ToString();
					}
					else if (key.ToLower().Equals("sound"))
					{
						notificationSound = intent.Extras.Get(key).ToString();
					}
					else if (key.ToLower().Equals("extra"))
					{
						notificationExtra = intent.Extras.Get(key).ToString();
					}
					else if (key.ToLower().Equals("title"))
					{
						notificationTitle = intent.Extras.Get(key).ToString();
					}
					else if (key.ToLower().Equals("id"))
					{
						// TryParse writes 0 when the value is not a number, so a non-numeric "id"
						// gives id 0 rather than the fallback 1.
						Int32.TryParse(intent.Extras.Get(key).ToString(), out notificationId);
					}
				}
			}

			//Show a notification
			createNotification(notificationId, notificationTitle, notificationDesc, notificationSound, notificationExtra);
		}

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            log.Debug("OnStartCommand()");
            return base.OnStartCommand(intent, flags, startId);
        }

        public override void OnStart(Intent intent, int startId)
        {
            log.Debug("OnStart()");
            base.OnStart(intent, startId);
        }

        protected override bool OnRecoverableError(Context context, string errorId)
		{
			//Some recoverable error happened
            log.Warning("OnRecoverableError() ErrorId={0}", errorId);
			return base.OnRecoverableError(context, errorId);
		}

		protected override void OnError(Context context, string errorId)
		{
			//Some more serious error happened
            log.Error("OnError() ErrorId={0}", errorId);
		}

		/// <summary>
		/// Tapping the notification opens MainActivity and cancels it; desc serves as both the
		/// short text and the expanded big text.
		/// </summary>
		private void createNotification(int id, string title, string desc, string sound = null, string extra = null)
		{
			var intent = new Intent(this, typeof(MainActivity));

			var builder = new NotificationCompat.Builder(this)
					  .SetContentTitle(title)
					  .SetContentText(desc)
					  .SetSmallIcon(Resource.Drawable.icon)
					  .SetStyle(new NotificationCompat.BigTextStyle().BigText(desc))
					  .SetDefaults((int)NotificationDefaults.Vibrate)
					  .SetAutoCancel(true)
					  .SetContentIntent(
							PendingIntent.GetActivity(
								this, 0, intent, 0
							)
					  );


		    if (sound != null)
		    {
		        Android.Net.Uri play_sound = null;

		        // "default" widens the defaults to vibration plus the system sound; the other
		        // known names point at a bundled raw resource, and any other name leaves
		        // play_sound null, so the notification only vibrates.
		        if (sound.Equals("default"))
		        {
		           builder.SetDefaults((int) NotificationDefaults.Vibrate | (int) NotificationDefaults.Sound);
		        }
		        else if (sound.Equals("car_horn_twice"))
		        {
		           play_sound = Android.Net.Uri.Parse("android.resource://" + this.PackageName + "/" + Resource.Raw.car_horn_twice);
		        }
                else if (sound.Equals("gardevik_tune"))
                {
                    play_sound = Android.Net.Uri.Parse("android.resource://" + this.PackageName + "/" + Resource.Raw.gardevik_tune);
                }
                else if (sound.Equals("car_brake"))
                {
                    play_sound = Android.Net.Uri.Parse("android.resource://" + this.PackageName + "/" + Resource.Raw.car_brake);
                }
                else if (sound.Equals("passing_car"))
                {
                    play_sound = Android.Net.Uri.Parse("android.resource://" + this.PackageName + "/" + Resource.Raw.passing_car);
                }

		        if (play_sound != null)
		        {
                    builder.SetSound(play_sound);
		        }
		    }

	        //Get the notification manager
			var notificationManager =
				GetSystemService(Context.NotificationService) as NotificationManager;

            //Display the notification
            if (string.IsNullOrWhiteSpace(extra))
            {
                notificationManager.Notify(id, builder.Build());
            }
            else
            {
                notificationManager.Notify(extra, id, builder.Build());
            }
		}

        /// <summary>
        /// async void: callers cannot await it, so an exception from the checks is logged here.
        /// </summary>
        public static async void RegisterAsync(Context context)
        {
            if (PushTokenSentToBackend)
            {
                return;
            }

            try
            {
                // The two checks and Register run in order on a pool thread; if a check throws,
                // Register is skipped and the exception is logged below.
                await Task.Factory.StartNew(() =>
                {
                    GcmClient.CheckDevice(context);
                    GcmClient.CheckManifest(context);
                    GcmClient.Register(context, GcmBroadcastReceiver.SENDER_IDS);
                });
            }
            catch (Exception ex)
            {
                Log.exception(TAG, ex, "RegisterAsync() Exception: {0}", ex.Message);
            }
        }
    }
}
