/*
 * Stores key-value settings in one private shared-preferences file. The file is opened on first
 * use and cached in a static field that every reader and writer shares. While no context can be
 * found, the Get methods return the given default and the Put methods do nothing. Each Put commits
 * on its own, synchronously.
 */
using Android.Content;

namespace GARDEVIK
{
	/// <summary>
	/// Backing store of AppSettings: the app's shared preferences, opened through the application
	/// context. SetContext may be called more than once; a new context reopens the preferences.
	/// </summary>
	public static class SettingsHandler
	{
		private const string PREFERENCES_NAME = "gardevik_settings";

		private static readonly object sync = new object();
		private static Context context;
		private static ISharedPreferences preferences;

		public static void SetContext(Context context)
		{
			lock (sync)
			{
				// A null or unchanged context keeps the cached preferences; only a different
				// context clears them, so the next read reopens the file through it.
				if (context != null && context != SettingsHandler.context)
				{
					SettingsHandler.context = context;
					preferences = null;
				}
			}
		}

		private static ISharedPreferences Preferences
		{
			get
			{
				// The lock covers both the null check and the open, so two threads cannot open the
				// file at once; the reads and writes that use the result run outside it.
				lock (sync)
				{
					if (preferences == null)
					{
						// Read before SetContext: fall back on the application's own context
						Context ctx = context ?? Android.App.Application.Context;
						if (ctx != null)
						{
							preferences = ctx.GetSharedPreferences(PREFERENCES_NAME, FileCreationMode.Private);
						}
					}
					return preferences;
				}
			}
		}

		internal static string GetString(string key, string defaultValue)
		{
			var prefs = Preferences;
			return prefs == null ? defaultValue : prefs.GetString(key, defaultValue);
		}

		internal static int GetInt(string key, int defaultValue)
		{
			var prefs = Preferences;
			return prefs == null ? defaultValue : prefs.GetInt(key, defaultValue);
		}

		internal static bool GetBool(string key, bool defaultValue)
		{
			var prefs = Preferences;
			return prefs == null ? defaultValue : prefs.GetBoolean(key, defaultValue);
		}

		internal static void PutString(string key, string value)
		{
			var prefs = Preferences;
			if (prefs != null)
			{
				// Commit writes to storage before it returns, unlike Apply; each Put opens its own
				// editor, so two Puts are two separate writes.
				prefs.Edit().PutString(key, value).Commit();
			}
		}

		internal static void PutInt(string key, int value)
		{
			var prefs = Preferences;
			if (prefs != null)
			{
				prefs.Edit().PutInt(key, value).Commit();
			}
		}

		internal static void PutBool(string key, bool value)
		{
			var prefs = Preferences;
			if (prefs != null)
			{
				prefs.Edit().PutBoolean(key, value).Commit();
			}
		}
	}
}
