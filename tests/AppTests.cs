/*
 * Drives the app end to end through a Device: each test boots one, sends it text commands (tap,
 * type, item, dialog, gps, wait, tab, menu, map, push) and checks the text that the "screen"
 * command prints. Helpers set state up either through the app's own screens or straight at the web
 * service. NewUser and AddRoute seed accounts, settings and routes over HTTP. LogIn goes through
 * the app's log-in screen, and Service posts JSON under the session the app currently holds. Every
 * test calls Start first, because the app keeps static state that a device earlier in the same
 * process would otherwise leave behind.
 */
using System;
using System.IO;
using System.Net.Http;
using Android.App;
using Xunit;

namespace GARDEVIK.Tests
{
	/// <summary>
	/// The app's jobs, run on the stand-in device as a user would, against the stand-in server.
	/// </summary>
	[Collection("App")]
	public class AppTests
	{
		/// <summary>
		/// Route end points used both for routes seeded at the service and in the first-version
		/// settings file; the new-route test expects the Coolsingel text back on screen, so
		/// changing it changes that expectation too.
		/// </summary>
		private const string Damrak = "Damrak 1, Amsterdam", Coolsingel = "Coolsingel 40, Rotterdam";

		/// <summary>
		/// A fresh device. The app's static state of an earlier device in this process (session, routes, cameras, database
		/// connections) is cleared first, as a new process on a phone would start without it.
		/// </summary>
		private static Device Start(string data = null)
		{
			// A non-null DB.Settings shows that a device already ran in this process; before the
			// first test nothing needs clearing.
			if (DB.Settings != null)
			{
				// Logging out here lets the next device start logged out, which the start and
				// migration tests depend on.
				GARDEVIK.MyData.User.Logout();
				// The camera list is static and would otherwise still be filled on the next
				// device; the map test reboots without Start precisely to keep it.
				GARDEVIK.MyData.Cameras.List.Clear();
				// Closes the earlier device's database connections before a new data folder is
				// used.
				DB.CloseConnections();
			}
			// Without a given folder, each device gets a new folder under the temp path, named by
			// a GUID, so no settings file carries over between tests.
			return Device.Boot(typeof(GARDEVIK.MainApp).Assembly, data ?? Path.Combine(Path.GetTempPath(), "gardevik-test-" + Guid.NewGuid().ToString("N")));
		}

		/// <summary>
		/// First launch: Routes is the selected tab, the user is logged out, an ad view shows and
		/// the settings file is already written; then each tab's activity, and the exit menu item
		/// ending the app.
		/// </summary>
		[Fact]
		public void StartShowsTheFourTabsAndAfsluitenCloses()
		{
			Device device = Start();
			string screen = device.Run("screen");
			Assert.Contains("activity GARDEVIK.MainActivity", screen);
			Assert.Contains("*[0] Routes  [1] Kaart  [2] Meldingen  [3] Instellingen", screen);
			Assert.Contains("Je bent niet ingelogd.", screen);
			Assert.Contains("AdView", screen);
			Assert.True(File.Exists(Path.Combine(device.DataDir, "sett.dat")));
			Assert.Equal(1, AppSettings.AppVersion);

			device.Run("tab 1");
			Assert.Contains("tab activity GARDEVIK.Views.MapView", device.Run("screen"));
			device.Run("tab 2");
			Assert.Contains("tab activity GARDEVIK.Views.GardevikMessages", device.Run("screen"));
			device.Run("tab 3");
			screen = device.Run("screen");
			Assert.Contains("tab activity GARDEVIK.Views.Settings", screen);
			Assert.Contains("Reclamevrij kopen", screen);

			device.Run("menu \"Afsluiten\"");
			Assert.Contains("no activity", device.Run("screen"));
		}

		/// <summary>
		/// Runs the commands in order and returns what they printed.
		/// </summary>
		private static string Do(Device device, params string[] commands)
		{
			// Output is concatenated in command order; most callers discard it and read the screen
			// afterwards instead.
			string printed = "";
			foreach (string command in commands)
			{
				printed += device.Run(command);
			}
			return printed;
		}

		/// <summary>
		/// Registers a new user with a unique e-mail at the service; with a route, logs in there too and adds the route
		/// "Werk" from Damrak 1 to Coolsingel 40, as a user who set it up before, and sets the user's maximum delay.
		/// </summary>
		private static string NewUser(bool route = false, bool homeWork = false, int maxDelay = 20)
		{
			// The GUID e-mail keeps registration from colliding with accounts that the same server
			// holds from earlier tests. The same JSON, with its password geheim1, is reused for
			// the log-in below, and LogIn types that same password.
			string email = Guid.NewGuid().ToString("N") + "@example.nl", user = "{\"gardevik\":{\"gebruiker\":{\"naam\":\"Jan\",\"email\":\"" + email + "\",\"wachtwoord\":\"geheim1\"}}}";
			Assert.Contains("\"OK\"", Service("user/register", user));
			if (route)
			{
				// Logs in at the service directly, not through the app, only to get a session id
				// for seeding settings and the route.
				string session = Newtonsoft.Json.Linq.JObject.Parse(Service("user/login", user)).SelectToken("gardevik.gebruiker.sessie_id").ToString();
				// Sets the user's maximum delay; the routes test passes 10 and then expects "+10"
				// on the route row.
				Service("user/settings", "{\"gardevik\":{\"instellingen\":{\"max_vertraging\":" + maxDelay + "}}}", session);
				AddRoute("Werk", homeWork, session);
			}
			// Only the e-mail is returned; the app must still log in itself to get a session of
			// its own.
			return email;
		}

		/// <summary>
		/// Adds a route from Damrak 1 to Coolsingel 40 at the service.
		/// </summary>
		private static void AddRoute(string name, bool homeWork, string session)
		{
			// Doubled braces are literal braces for string.Format; coordinates are passed as
			// strings, so the decimal point does not depend on the machine's culture.
			string point = "{{\"lat\":{0},\"lng\":{1},\"adres\":\"{2}\"}}";
			// The route holds one traject of type standaard with the route's own name;
			// is_woon_werk marks it home-to-work, which the routes test needs for its delay
			// question.
			Assert.Contains("\"OK\"", Service("routes/edit", "{\"gardevik\":{\"profiel\":{\"route\":{\"naam\":\"" + name + "\",\"is_woon_werk\":" + (homeWork ? "true" : "false")
				+ ",\"traject\":{\"naam\":\"" + name + "\",\"type\":\"standaard\",\"startpoint\":" + string.Format(point, "52.3766", "4.8981", Damrak)
				+ ",\"endpoint\":" + string.Format(point, "51.9227", "4.4777", Coolsingel) + "}}}}}", session));
		}

		/// <summary>
		/// Logs in through the app (a new user when none is given); open is the step that brings up the log-in screen.
		/// </summary>
		private static string LogIn(Device device, string email = null, string open = "tap imgBtnTopLeft")
		{
			// With no e-mail given, a new account is registered at the service first.
			email = email ?? NewUser();
			// The open step lets the migration test reach the log-in screen by confirming its
			// conversion dialog instead of tapping the top-left button.
			Do(device, open, "type edit_text_useremail " + email, "type edit_text_userpassword geheim1", "tap button_login");
			Assert.Contains("Je bent ingelogd.", device.Run("screen"));
			// Dismisses the success dialog, so callers start from the screen behind it.
			device.Run("dialog OK");
			return email;
		}

		/// <summary>
		/// Posts to the app's web service, with the given session or else the one of the device's log-in, and returns
		/// the answer.
		/// </summary>
		private static string Service(string path, string json, string session = null)
		{
			// Uses the real host name; the request reaches the test server only through the
			// process-wide proxy that ServerFixture sets.
			using (HttpClient client = new HttpClient())
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "http://app.traffic-info.example:8080/service/v2/" + path))
			{
				// After a log-in through the app, AppSettings.SessionId holds that session, so
				// calls made without a session act as the app's user.
				session = session ?? AppSettings.SessionId;
				if (session != null)
				{
					// The header is left out when neither a session is given nor the app holds
					// one.
					request.Headers.Add("session_id", session);
				}
				request.Content = new StringContent(json);
				// Blocks on the task; the body is returned whatever the HTTP status, and callers
				// check its text.
				return client.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
			}
		}

		/// <summary>
		/// Registration rejects a second e-mail that differs, then unchecked terms; each error
		/// dialog is dismissed before the next try.
		/// </summary>
		[Fact]
		public void AccountRegistersWithItsChecksAndLogsIn()
		{
			Device device = Start();
			Do(device, "tap imgBtnTopLeft", "tap button_register", "tap button_viewagreement");
			Assert.Contains("Algemene voorwaarden GARDEVIK", device.Run("screen"));
			device.Run("tap btnAccept");

			string email = Guid.NewGuid().ToString("N") + "@example.nl";
			Do(device, "type edit_text_username Jan", "type edit_text_useremail1 " + email, "type edit_text_useremail2 ander@example.nl",
				"type edit_text_userpassword1 geheim1", "type edit_text_userpassword2 geheim1", "tap button_register");
			Assert.Contains("Vul een geldig e-mailadres in en herhaal het ter controle.", device.Run("screen"));
			Do(device, "dialog OK", "type edit_text_useremail2 " + email, "tap button_register");
			Assert.Contains("Je moet akkoord gaan met de algemene voorwaarden.", device.Run("screen"));
			Do(device, "dialog OK", "check check_box_termsandconditions", "tap button_register");
			Assert.Contains("Je account is aangemaakt.", device.Run("screen"));

			device.Run("dialog OK");
			Assert.Contains("#button_login", device.Run("screen"));
			// The forgot-password tap answers with a browser intent, read from the tap's own
			// output rather than from the screen.
			Assert.Contains("intent: android.intent.action.VIEW http://www.routeservice.example/account/resetpass", device.Run("tap button_passwordforget"));
			// With the e-mail in upper case the account is still found: the error is about the
			// password, and after Afbreken only the password is typed again.
			Do(device, "type edit_text_useremail " + email.ToUpper(), "type edit_text_userpassword fout123", "tap button_login");
			Assert.Contains("Wachtwoord onjuist.", device.Run("screen"));
			Do(device, "dialog Afbreken", "type edit_text_userpassword geheim1", "tap button_login");
			Assert.Contains("Je bent ingelogd.", device.Run("screen"));
			device.Run("dialog OK");
			string screen = device.Run("screen");
			Assert.Contains("Er zijn nog geen routes ingesteld.", screen);
			Assert.DoesNotContain("Je bent niet ingelogd.", screen);
			Assert.False(string.IsNullOrEmpty(AppSettings.SessionId));
			// The push token goes to the service once per process, after the first log-in.
			Assert.True(GARDEVIK.MyData.Device.IsRegisteredInCurrentSession);
		}

		/// <summary>
		/// The seeded route is home-to-work with a maximum delay of 10; the service reports 12
		/// minutes, which exceeds it, so the app asks about the delay alert.
		/// </summary>
		[Fact]
		public void RoutesListShowsTimesDelayBarAndAsksForTheDelayAlert()
		{
			Device device = Start();
			LogIn(device, NewUser(true, true, 10));
			string screen = device.Run("screen");
			Assert.Contains("TextView#lblRouteTravelTime \"0:51\"", screen);
			Assert.Contains("+12 min vertraging", screen);
			Assert.Contains("TextView#lblDelayTimeFull \"+10\"", screen);
			Assert.Contains("ProgressBar#progressBarRed progress=96", screen);
			Assert.Contains("Er staat 12 minuten vertraging op je huis-naar-werk route.", screen);
			device.Run("dialog Ja");
			Assert.Contains("Je krijgt een melding zodra de vertraging voorbij is.", device.Run("screen"));

			// A second route is added at the service after the app has loaded its list; it appears
			// only after the OK and the refresh tap.
			AddRoute("Vrije tijd", false, AppSettings.SessionId);
			Do(device, "dialog OK", "tap imgBtnTopRight");
			screen = device.Run("screen");
			Assert.Contains("TextView#lblRouteName \"Vrije tijd\"", screen);
			// After the refresh the delay question is not asked again.
			Assert.DoesNotContain("Er staat 12 minuten vertraging", screen);
			Assert.Contains("intent: android.intent.action.VIEW http://www.youtube.com/", device.Run("tap image_button_traject_list"));
		}

		/// <summary>
		/// Builds a route through the editor, sets a traject's alert, adds a second traject,
		/// changes the favourite, then deletes the route with one failed attempt first.
		/// </summary>
		[Fact]
		public void NewRouteWithTrajectsAndItsDetails()
		{
			Device device = Start();
			LogIn(device);
			// A GPS fix is set before the editor opens; the saved route later shows the Coolsingel
			// address, which belongs to these coordinates.
			Do(device, "gps 51.9227 4.4777", "tap imgBtnTopLeft", "type tbName Werk", "item listview 0", "item listview 0", "type tbSearch Damrak 1", "item listView 0",
				"item listview 1", "item listview 1", "type tbSearch Utrecht", "type tbSearch ");
			// An emptied search field ends the search: no progress bar, no rows of the earlier text.
			string screen = device.Run("screen");
			Assert.Contains("ListView#listView 0 rows", screen);
			Assert.DoesNotContain("ProgressBar#progressBar", screen);
			// Picking the search result as destination this way is refused; choosing list row 3
			// twice instead is accepted.
			Do(device, "type tbSearch Utrecht Centraal", "item listView 0", "tap btnSave");
			Assert.Contains("Kies een geldige bestemming.", device.Run("screen"));
			Do(device, "dialog OK", "item listview 3", "item listview 3", "tap btnSave");
			screen = device.Run("screen");
			Assert.Contains("\"Utrecht Centraal, Stationsplein 1, 3511 ED Utrecht\"", screen);
			Assert.Contains("\"" + Coolsingel + "\"", screen);
			Assert.Contains("De route is opgeslagen.", screen);

			// The trailing \n reaches the device as the two characters backslash and n. Picking
			// day row 5 is expected to leave zaterdag on and zondag off.
			Do(device, "dialog OK", "item listView 0", "type tbRouteName Woon-werk\\n", "item listView 2", "tap btnAlertSettings", "check checkBoxActive",
				"type editTextTimeFrom 17:00", "type editTextTimeTo 18:30", "tap linearLayoutDays", "item listView 5", "back", "tap linearLayoutSound",
				"type editTextMaxDelay 15", "tap buttonSave");
			screen = device.Run("screen");
			Assert.Contains("CheckBox#checkbox [x]", screen);
			Assert.Contains("toast \"Instellingen opgeslagen\"", screen);
			Assert.Contains("De meldingsinstellingen zijn opgeslagen.", screen);
			Assert.Contains("btnAlertSettings image=alert_on_18", screen);
			// The check reads back at the service the id of the first traject that the app itself
			// holds in memory; the times 17:00 and 18:30 come back as "1700" and "1830".
			string alert = Service("traject/alerts/settings", "{\"gardevik\":{\"traject\":{\"id\":" + GARDEVIK.MyData.Routes.List[0].Trajects[0].Id + "}}}");
			Assert.Contains("\"notificatie\":true,\"min_vertraging\":15,\"geluid_filename\":\"car_horn_twice\"", alert);
			Assert.Contains("\"start_tijdstip\":\"1700\",\"eind_tijdstip\":\"1830\"", alert);
			Assert.Contains("\"zaterdag\":true,\"zondag\":false", alert);

			// The map camera is moved to Utrecht before the first save; a second save follows.
			Do(device, "item listView 3", "type tbName Via Utrecht", "item listview 1", "item listview 2", "map camera 52.0894 5.11 14", "tap btnSave", "tap btnSave");
			Assert.Contains("De route is opgeslagen.", device.Run("screen"));
			device.Run("dialog OK");
			screen = device.Run("screen");
			Assert.Contains("TextView#lblRouteName \"Woon-werk\"", screen);
			Assert.Contains("TextView#lblAlternativeName \"Via Utrecht\"", screen);
			// The favourite traject, listed first, has the full star.
			device.Run("item listView 0");
			Assert.Matches("btnFavorite image=favorite_18\\s[\\s\\S]*btnFavorite image=favorite_18_empty", device.Run("screen"));
			// The star at index 1 is made the favourite after confirming; back on the list, the
			// alternative name shown changes from Via Utrecht to Werk.
			Do(device, "tap btnFavorite@1", "dialog Ja", "back");
			Assert.Contains("TextView#lblAlternativeName \"Werk\"", device.Run("screen"));

			// A refused delete (here an expired session) shows its error without the wait HUD over it.
			string session = AppSettings.SessionId;
			// The service does not accept this session, so the delete fails; restoring the real
			// one before the retry lets the retry delete the route.
			AppSettings.SessionId = "verlopen";
			Do(device, "item listView 0", "item listView 5", "dialog Ja");
			screen = device.Run("screen");
			Assert.Contains("Niet ingelogd of sessie verlopen.", screen);
			Assert.DoesNotContain("hud \"", screen);
			AppSettings.SessionId = session;
			device.Run("dialog \"Opnieuw proberen\"");
			Assert.Contains("Er zijn nog geen routes ingesteld.", device.Run("screen"));
			Assert.Contains("\"route\":[]", Service("routes", "{}"));
		}

		/// <summary>
		/// A trip waits for a GPS fix, then shows times, the speed limit and messages, updates
		/// halfway, ends at the destination and goes through the questionnaire back to route
		/// details.
		/// </summary>
		[Fact]
		public void TripWaitsForGpsArrivesAndAsksTheQuestionnaire()
		{
			Device device = Start();
			LogIn(device, NewUser(true));
			Do(device, "item listView 0", "tap btnTripStart");
			// Before any fix the trip only shows the searching HUD.
			Assert.Contains("hud \"GPS Zoeken\"", device.Run("screen"));
			Do(device, "gps 52.3766 4.8981 10", "wait 1");
			string screen = device.Run("screen");
			Assert.Contains("fragment GARDEVIK.Fragments.OnRouteTrip", screen);
			// The remaining time equals the route list's travel time for the same seeded route.
			Assert.Contains("TextView#lblRemainingTimeValue \"0:51\"", screen);
			Assert.Contains("TextView#lblDelayTimeValue \"+12 min\"", screen);
			Assert.Contains("TextView#lblMaxSpeed \"50\"", screen);
			Assert.Contains("GridView#gridMessages 2 rows", screen);

			// The trip asks the service every 10 seconds; halfway the remaining time is less, at the end point the update
			// ends the trip.
			Do(device, "gps 52.15 4.69 10", "wait 11");
			Assert.Contains("TextView#lblRemainingTimeValue \"0:27\"", device.Run("screen"));
			// Waiting 11 seconds covers one 10-second update at the end point.
			Do(device, "gps 51.9227 4.4777 10", "wait 11");
			screen = device.Run("screen");
			Assert.Contains("\"Einde Trip\"", screen);
			Assert.Contains("TextView#lblTrajectName \"Werk\"", screen);
			device.Run("tap btnOvInformation");
			screen = device.Run("screen");
			Assert.Contains("TextView#lblText \"Rotterdam Centraal\"", screen);
			Assert.Contains("OvLocationDestination", screen);
			// Closing the public-transport view and going on leads to the questionnaire; answering
			// row 1 returns to the route details, with the trip view gone.
			Do(device, "tap btnClose", "tap btnNext");
			Assert.Contains("Hoe beoordeelt u het reisadvies?", device.Run("screen"));
			Do(device, "item listView 1", "tap btnNext");
			screen = device.Run("screen");
			Assert.Contains("fragment GARDEVIK.Fragments.RouteDetails", screen);
			Assert.DoesNotContain("GARDEVIK.Views.OnRoute", screen);
		}

		/// <summary>
		/// Cameras are shown without logging in; the map starts over the whole country at zoom 7.
		/// </summary>
		[Fact]
		public void MapShowsCountryCamerasAndACamerasPicture()
		{
			Device device = Start();
			device.Run("tab 1");
			string screen = device.Run("screen");
			Assert.Contains("map camera 52.16927,5.19324 zoom 7", screen);
			Assert.Contains("map marker \"A2 Li 32,4\" at 52.1702,5.0112 - Kijk live naar deze camera", screen);
			// Tapping the marker and then its info window opens the camera viewer with its
			// description and picture.
			Do(device, "map marker \"A2 Li 32,4\"", "map info \"A2 Li 32,4\"");
			screen = device.Run("screen");
			Assert.Contains("fragment GARDEVIK.Fragments.CameraViewer", screen);
			Assert.Contains("TextView#lblDescription \"A2 richting Amsterdam bij Breukelen\"", screen);
			Assert.Contains("ImageView#imageView image=bitmap", screen);

			// Started again in the same process, the app's new map shows the cameras loaded before.
			device.Run("menu \"Afsluiten\"");
			// Booting directly instead of through Start keeps the static camera list, which is
			// what this part checks.
			device = Device.Boot(typeof(GARDEVIK.MainApp).Assembly, device.DataDir);
			device.Run("tab 1");
			Assert.Contains("map marker \"A2 Li 32,4\"", device.Run("screen"));
		}

		/// <summary>
		/// The seeded route has two messages; the second opens a message dialog, and "Toon op
		/// kaart" switches to the map centred on it at zoom 11.
		/// </summary>
		[Fact]
		public void MessagesTabListsTheRoutesMessagesAndShowsOneOnTheMap()
		{
			Device device = Start();
			LogIn(device, NewUser(true));
			device.Run("tab 2");
			string screen = device.Run("screen");
			Assert.Contains("TextView#lblTitle \"A10 Ring West\"", screen);
			Assert.Contains("TextView#lblTitle \"A20 Hoek van Holland richting Gouda\"", screen);
			device.Run("item listView 1");
			Assert.Contains("message: Pechgeval op de vluchtstrook.", device.Run("screen"));
			device.Run("dialog \"Toon op kaart\"");
			screen = device.Run("screen");
			Assert.Contains("tab activity GARDEVIK.Views.MapView", screen);
			Assert.Contains("map camera 51.947,4.47 zoom 11", screen);
			Assert.Contains("map marker \"Pechgeval op de vluchtstrook.\" at 51.947,4.47", screen);
		}

		/// <summary>
		/// Region row 3 gives Gelderland; a maximum delay of 0 is refused and 15 is saved, which a
		/// fresh log-in at the service returns.
		/// </summary>
		[Fact]
		public void SettingsSaveRegionAndDelayBuyFailsUnpaidAndLogOut()
		{
			Device device = Start();
			string email = LogIn(device);
			Do(device, "tab 3", "tap linearLayoutRegion", "item listView 3", "type editTextMaxDelay 0", "tap buttonSave");
			string screen = device.Run("screen");
			Assert.Contains("TextView#textViewRegionValue \"Gelderland\"", screen);
			Assert.Contains("Vul een geldig aantal minuten in (groter dan 0).", screen);
			Do(device, "dialog OK", "type editTextMaxDelay 15", "tap buttonSave");
			Assert.Contains("toast \"Opgeslagen\"", device.Run("screen"));
			string login = Service("user/login", "{\"gardevik\":{\"gebruiker\":{\"email\":\"" + email + "\",\"wachtwoord\":\"geheim1\"}}}");
			Assert.Contains("\"regio\":\"Gelderland\",\"max_vertraging\":15", login);

			// Neither buying nor restoring succeeds here; the button keeps its buy text and
			// BoughtExtra1 stays false.
			Do(device, "tap btnExtensionBuy", "tap btnExtensionRestore");
			screen = device.Run("screen");
			Assert.Contains("Aankoop mislukt, probeer later opnieuw", screen);
			Assert.Contains("Geen eerdere aankoop gevonden.", screen);
			Assert.Contains("Button#btnExtensionBuy \"Reclamevrij kopen\"", screen);
			Assert.False(AppSettings.BoughtExtra1);

			// After confirming the log-out, the button disappears and the routes tab shows the
			// logged-out text.
			Do(device, "tap buttonLogout", "dialog Ja");
			screen = device.Run("screen");
			Assert.Contains("Je bent uitgelogd.", screen);
			Assert.DoesNotContain("buttonLogout", screen);
			device.Run("tab 0");
			Assert.Contains("Je bent niet ingelogd.", device.Run("screen"));
		}

		/// <summary>
		/// The notification carries the push's id, title and message; its sound URI ends with the
		/// raw resource id of the sound named in the push.
		/// </summary>
		[Fact]
		public void PushMessageShowsANotificationWithItsSound()
		{
			Device device = Start();
			device.Run("push title=\"File op A2\" message=\"12 minuten vertraging\" sound=car_horn_twice id=7");
			Assert.Contains("notification 7: \"File op A2\" \"12 minuten vertraging\" (icon icon, sound android.resource://nl.gardevik.app/"
				+ GARDEVIK.Resource.Raw.car_horn_twice + ",", device.Run("screen"));
		}

		/// <summary>
		/// Writes a first-version XML settings file into a fresh folder; after log-in its route and
		/// alternative are on the service and the file is gone.
		/// </summary>
		[Fact]
		public void FirstVersionRoutesMoveToTheServiceAfterLogIn()
		{
			string data = Path.Combine(Path.GetTempPath(), "gardevik-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(data);
			// The element name is {0}, so one template gives StartPoint, EndPoint and
			// LocationPoint elements.
			string point = "<{0}><Latitude>{1}</Latitude><Longitude>{2}</Longitude><Address>{3}</Address></{0}>";
			// Main route and alternative share the same start and end elements.
			string ends = string.Format(point, "StartPoint", "52.3766", "4.8981", Damrak) + string.Format(point, "EndPoint", "51.9227", "4.4777", Coolsingel);
			File.WriteAllText(Path.Combine(data, "AppSettings.dat"), "<?xml version=\"1.0\"?><Application><Routes><Route><Name>Woon-werk</Name><Type>HomeToWork</Type>"
				+ ends + "<WayPoints /><EncodedPolyline /><Alternatives><Route><Name>Via Utrecht</Name><Type>HomeToWork</Type>" + ends
				+ "<WayPoints>" + string.Format(point, "LocationPoint", "52.0894", "5.11", "Utrecht") + "</WayPoints></Route></Alternatives></Route></Routes></Application>");
			Device device = Start(data);
			Assert.Contains("Je routes uit de vorige versie van de app moeten worden omgezet. Log in om verder te gaan.", device.Run("screen"));
			// Confirming the conversion dialog opens the log-in screen.
			LogIn(device, null, "dialog OK");
			string screen = device.Run("screen");
			Assert.Contains("TextView#lblRouteName \"Woon-werk\"", screen);
			Assert.Contains("TextView#lblAlternativeName \"Via Utrecht\"", screen);
			Assert.False(File.Exists(Path.Combine(data, "AppSettings.dat")));
			string routes = Service("routes", "{}");
			Assert.Contains("\"naam\":\"Woon-werk\"", routes);
			Assert.Contains("\"naam\":\"Via Utrecht\"", routes);
		}
	}
}
