// Stand-in server. Stands in for the app's web service (http://app.traffic-info.example:8080/service/v2), Google's
// web APIs (http://maps.googleapis.com/maps/api/: directions, geocode, place text search) and the camera picture
// host (http://cameras.traffic-info.example). One Kestrel program bound to 127.0.0.1 with --urls; the app reaches it
// through http_proxy=http://127.0.0.1:PORT, so requests arrive in absolute form and are routed by Host and path.
// State is kept in memory for the life of the process; every answer is computed from the request, that state and
// the files in data/ (places, cameras, incidents, stations, questions). Not served: https://service.example/api/ping
// (an https tunnel would need a certificate the app trusts).
//
// Paths and keys that the app's code does not fix (the app reads the same):
// BASEURL http://app.traffic-info.example:8080/service/v2
// Envelope A: {"gardevik":{"result":{"status":"OK"|"ERROR","error_message":"..."}, ...payload}}
// LOC (startpoint, endpoint, waypoints[], ontrip location): {"lat":52.3738,"lng":4.891,"adres":"Damrak 1, Amsterdam"};
//   unset: {"lat":0,"lng":0,"adres":null}. Numbers are JSON numbers (invariant culture).
// POLY: a traject's "polyline" is a Google-encoded polyline string.
// MELDING (traject.meldingen[]): {"id":"m12","weg":"A2","type":"file","titel":"A2 Amsterdam richting Utrecht",
//   "subtitel":"Tussen Vinkeveen en Abcoude","bericht":"full text ...","locatie_begin":LOC}. Types: file, incident,
//   ongevallen, strookbeperkingen, rijbaanafsluitingen, wegwerkzaamheden, wegwerkzaamheden_actueel,
//   wegwerkzaamheden_verwacht, verkeersmanagement_info, spookrijders, gesloten_verklaringen, omrij_adviezen, evenementen.
// OV_STATION (ontrip ov.stations[]): {"naam":"Utrecht Centraal",
//   "vertrekken":[{"tijd":"17:42","vertraagd":false,"bestemming":"Amersfoort","locatie":"Spoor 5"}]}
// POST user/register {"gardevik":{"gebruiker":{"naam":"Jan","email":"jan@example.nl","wachtwoord":"geheim1"}}}
//   -> OK, or ERROR "Dit e-mailadres is al geregistreerd." / "Vul naam, e-mailadres en wachtwoord in." /
//   "Het wachtwoord moet minstens 6 tekens hebben." (a valid password has at least 6 characters)
// POST user/login {"gardevik":{"gebruiker":{"email":"jan@example.nl","wachtwoord":"geheim1"}}}
//   -> {"gardevik":{"result":{"status":"OK"},"gebruiker":{"id":"7","sessie_id":"<random hex>","naam":"Jan",
//   "regio":"Geen Regio","max_vertraging":20}}}, or ERROR "Onbekend e-mailadres." / "Wachtwoord onjuist."
// POST user/settings (headers session_id, user_id) {"gardevik":{"instellingen":{"regio":"Utrecht","max_vertraging":20}}} -> OK
// user/settings, routes, routes/edit, traject/alerts/*, ontrip and evaluatie need the session_id header of a log-in
//   (and user_id, when sent, must be its user); otherwise ERROR "Niet ingelogd of sessie verlopen."
// POST traject/alerts/settings: {"gardevik":{"traject":{"id":T}}} loads, with "alert_settings":{...} it saves. The answer
//   has directly under gardevik: "notificatie":false,"min_vertraging":20,"geluid_filename":"gardevik_tune",
//   "periode":{"start_tijdstip":"0700","eind_tijdstip":"0900","maandag":true,...,"zondag":false} (these until saved).
// GET routes with header profiel_versie_nr equal to the current versie: each traject carries only its travel info
//   (id, reistijd, vertragingstijd, meldingen, cameras); otherwise the full traject.
// Camera pictures: each camera's url is http://cameras.traffic-info.example/<id>.png, a small PNG made per camera.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ServiceStandIn
{
	public static class Program
	{
		public const string SERVICE_HOST = "app.traffic-info.example", GOOGLE_HOST = "maps.googleapis.com", CAMERA_HOST = "cameras.traffic-info.example";

		static readonly JsonSerializerOptions JSON = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static void Main(string[] args)
		{
			WebApplication app = Start(args);
			Console.WriteLine("Stand-in server listening on {0}; point http_proxy at it.", string.Join(", ", app.Urls));
			app.WaitForShutdown();
		}

		/// <summary>
		/// Builds and starts the server with the given command line (--urls; default http://127.0.0.1:5080). Port 0
		/// picks a free port; app.Urls then holds the real address.
		/// </summary>
		public static WebApplication Start(params string[] args)
		{
			WebApplicationBuilder builder = WebApplication.CreateSlimBuilder(args);
			builder.Logging.SetMinimumLevel(LogLevel.Warning);
			if (string.IsNullOrEmpty(builder.Configuration["urls"]))
			{
				builder.WebHost.UseUrls("http://127.0.0.1:5080");
			}
			WebApplication app = builder.Build();
			app.Run(Handle);
			app.Start();
			return app;
		}

		static async Task Handle(HttpContext ctx)
		{
			HttpRequest req = ctx.Request;
			string host = req.Host.Host.ToLowerInvariant(), path = req.Path.Value ?? "";
			string text = await new StreamReader(req.Body).ReadToEndAsync();
			JsonNode body = null;
			try
			{
				body = text.Trim().Length > 0 ? JsonNode.Parse(text) : null;
			}
			catch (JsonException)
			{
			}
			int status = 200;
			JsonObject answer;
			if (host == SERVICE_HOST && path.StartsWith("/service/v2/"))
			{
				answer = Service.Handle(path.Substring(12).Trim('/'), req, body, out status);
			}
			else if (host == GOOGLE_HOST)
			{
				answer = Google.Handle(path, req.Query, out status);
			}
			else if (host == CAMERA_HOST)
			{
				Camera camera = Data.Cameras.Find(c => "/" + c.Id + ".png" == path);
				ctx.Response.StatusCode = camera == null ? 404 : 200;
				ctx.Response.ContentType = camera == null ? "text/plain" : "image/png";
				await ctx.Response.Body.WriteAsync(camera == null ? System.Text.Encoding.UTF8.GetBytes("Geen camera: " + path) : Geo.Png(camera, DateTime.Now));
				return;
			}
			else
			{
				status = 404;
				answer = new JsonObject { ["error"] = "Onbekende host of pad: " + req.Method + " " + host + path };
			}
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = "application/json; charset=utf-8";
			await ctx.Response.WriteAsync(answer.ToJsonString(JSON));
		}
	}

	/// <summary>
	/// Tolerant readers for request JSON: a missing key or a value of another type gives null, 0 or false.
	/// </summary>
	static class J
	{
		public static JsonNode G(JsonNode n, string key)
		{
			return n is JsonObject o && o.TryGetPropertyValue(key, out JsonNode v) ? v : null;
		}

		public static string S(JsonNode n, string key)
		{
			return G(n, key) is JsonValue v ? (v.TryGetValue(out string s) ? s : v.ToJsonString()) : null;
		}

		public static double D(JsonNode n, params string[] keys)
		{
			foreach (string key in keys)
			{
				if (G(n, key) is JsonValue v)
				{
					double d;
					if (v.TryGetValue(out d) || (v.TryGetValue(out string s) && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)))
					{
						return d;
					}
				}
			}
			return 0;
		}

		public static int I(JsonNode n, string key)
		{
			return (int)Math.Round(D(n, key));
		}

		public static bool B(JsonNode n, string key)
		{
			return G(n, key) is JsonValue v && ((v.TryGetValue(out bool b) && b) || S(n, key) == "true");
		}

		public static P Loc(JsonNode n)
		{
			return new P(D(n, "lat", "latitude"), D(n, "lng", "lon", "longitude"));
		}

		public static JsonObject LatLng(P p)
		{
			return new JsonObject { ["lat"] = Math.Round(p.Lat, 6), ["lng"] = Math.Round(p.Lng, 6) };
		}

		public static JsonArray Array(IEnumerable<JsonNode> items)
		{
			return new JsonArray(items.ToArray());
		}
	}
}
