using System;

namespace GARDEVIK
{
	/// <summary>
	/// Process-wide settings, kept in the shared preferences through SettingsHandler so they
	/// survive restarts.
	/// </summary>
	public static class AppSettings
	{
		private static readonly object sync = new object();

		/// <summary>
		/// Made once on first read and kept from then on.
		/// </summary>
		public static string DeviceUid
		{
			get
			{
				lock (sync)
				{
					string uid = SettingsHandler.GetString("device_uid", null);
					if (string.IsNullOrWhiteSpace(uid))
					{
						uid = Guid.NewGuid().ToString("N");
						SettingsHandler.PutString("device_uid", uid);
					}
					return uid;
				}
			}
		}

		public static string UserUid
		{
			get { return SettingsHandler.GetString("user_uid", null); }
			set { SettingsHandler.PutString("user_uid", value); }
		}

		public static string SessionId
		{
			get { return SettingsHandler.GetString("session_id", null); }
			set { SettingsHandler.PutString("session_id", value); }
		}

		public static int ProfileVersion
		{
			get { return SettingsHandler.GetInt("profile_version", 0); }
			set { SettingsHandler.PutInt("profile_version", value); }
		}

		public static int AppVersion
		{
			get { return SettingsHandler.GetInt("app_version", 0); }
			set { SettingsHandler.PutInt("app_version", value); }
		}

		public static string AppVersionString
		{
			get { return SettingsHandler.GetString("app_version_string", null); }
			set { SettingsHandler.PutString("app_version_string", value); }
		}

		public static string PushToken
		{
			get { return SettingsHandler.GetString("push_token", null); }
			set { SettingsHandler.PutString("push_token", value); }
		}

		public static bool BoughtExtra1
		{
			get { return SettingsHandler.GetBool("bought_extra1", false); }
			set { SettingsHandler.PutBool("bought_extra1", value); }
		}

		/// <summary>
		/// The delay the user accepts, in minutes; above 0, since the routes tab divides by it.
		/// </summary>
		public static int UserMaxDelayMinutes
		{
			get { return SettingsHandler.GetInt("user_max_delay_minutes", 20); }
			set { SettingsHandler.PutInt("user_max_delay_minutes", value); }
		}
	}
}
