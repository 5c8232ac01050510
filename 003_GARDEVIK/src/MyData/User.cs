/*
 * Handles the user's account on the service: registering, logging in and saving profile settings.
 * All three go through PostAsync, which wraps the content in a gardevik envelope and checks the
 * result status. A successful login stores the session and user id in AppSettings and takes over
 * the profile's region and delay. Logging out clears these and the locally kept routes. Region
 * lives in shared preferences.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GARDEVIK.WebService;

namespace GARDEVIK.MyData
{
	/// <summary>
	/// The user's account (register, log in) and profile settings on the service.
	/// </summary>
	public class User
	{
		private const string TAG = "MyData.User";

		public User()
		{
		}

		public string Name { get; set; }

		/// <summary>
		/// The e-mail address.
		/// </summary>
		public string Username { get; set; }

		public string Password { get; set; }

		/// <summary>
		/// A province name or "Geen Regio".
		/// </summary>
		public static string Region
		{
			get { return SettingsHandler.GetString("user_region", "Geen Regio"); }
			set { SettingsHandler.PutString("user_region", value); }
		}

		public static bool IsValidUsername(string username)
		{
			return username != null && EmailValidator.IsValidAddress(username.Trim().ToLower());
		}

		public static bool IsValidPassword(string password)
		{
			// Only length counts: "abc123" passes and "abc12" does not.
			return password != null && password.Length >= 6;
		}

		public Task<UserResult> RegisterAsync()
		{
			JObject user = new JObject();
			user["naam"] = Name;
			user["email"] = Username;
			user["wachtwoord"] = Password;
			// Registering keeps no session or user id; only LoginAsync stores those.
			return PostAsync("user/register", new JProperty("gebruiker", user), null);
		}

		/// <summary>
		/// On success keeps the session and user id for the requests that follow, and the profile's
		/// region and delay.
		/// </summary>
		public Task<UserResult> LoginAsync()
		{
			JObject user = new JObject();
			user["email"] = Username;
			user["wachtwoord"] = Password;
			return PostAsync("user/login", new JProperty("gebruiker", user), gardevik =>
			{
				// This runs inside PostAsync before Success is set; an exception here, for example
				// from a missing gebruiker node, ends in its catch, and the login reports failure.
				JToken profile = gardevik["gebruiker"];
				AppSettings.SessionId = profile.Value<string>("sessie_id");
				AppSettings.UserUid = profile.Value<string>("id");
				// Region and delay are taken over only when the profile has them, and a delay of 0
				// or less is ignored, so UserMaxDelayMinutes stays above 0.
				if (profile.Value<string>("regio") != null)
				{
					Region = profile.Value<string>("regio");
				}
				if ((profile.Value<int?>("max_vertraging") ?? 0) > 0)
				{
					AppSettings.UserMaxDelayMinutes = profile.Value<int>("max_vertraging");
				}
				Routes.ResetLastUpdateTime();
			});
		}

		public static Task<UserResult> SaveSettingsAsync()
		{
			JObject settings = new JObject();
			settings["regio"] = Region;
			settings["max_vertraging"] = AppSettings.UserMaxDelayMinutes;
			return PostAsync("user/settings", new JProperty("instellingen", settings), null);
		}

		/// <summary>
		/// Log-out is client-side: forget the session and the local routes.
		/// </summary>
		public static void Logout()
		{
			Log.info(TAG, "Logout()");
			AppSettings.SessionId = null;
			AppSettings.UserUid = null;
			AppSettings.ProfileVersion = 0;
			Routes.CancelUpdateFromService();
			Routes.DeleteAllFromDB();
			Routes.List.Clear();
			Routes.ResetLastUpdateTime();
		}

		/// <summary>
		/// Posts {"gardevik":{content}} and reads gardevik.result; onSuccess gets the gardevik node.
		/// </summary>
		private static async Task<UserResult> PostAsync(string path, JProperty content, Action<JToken> onSuccess)
		{
			UserResult result = new UserResult();
			try
			{
				using (JsonRequest request = new JsonRequest(HttpMethod.Post, path))
				{
					// Example body for a login:
					// {"gardevik":{"gebruiker":{"email":...,"wachtwoord":...}}}.
					request.SetData(new JObject(new JProperty("gardevik", new JObject(content))).ToString(Formatting.None), false);
					JsonRequestResult response = await request.SendAsync();
					JToken gardevik = response.Json == null ? null : response.Json["gardevik"];
					JToken status = gardevik == null ? null : gardevik["result"];
					// A missing envelope or result is only logged; Success stays false and
					// ErrorMessage stays null.
					if (status == null)
					{
						Log.error(TAG, "{0}: no result in the response", path);
					}
					else if (status.Value<string>("status").ParseServiceStatusCode() == ServiceStatusCode.OK)
					{
						if (onSuccess != null)
						{
							onSuccess(gardevik);
						}
						result.Success = true;
					}
					else
					{
						// Any status other than OK returns the service's error_message, which may
						// be null.
						result.ErrorMessage = status.Value<string>("error_message");
					}
				}
			}
			catch (Exception ex)
			{
				Log.exception(TAG, ex, "{0} Exception: {1}", path, ex.Message);
				result.Success = false;
			}
			return result;
		}
	}
}
