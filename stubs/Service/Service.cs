// Part of the stand-in server (see Program.cs): the app's web service on BASEURL
// http://app.traffic-info.example:8080/service/v2 (users, routes, routes/edit, traject alerts, ontrip, evaluatie,
// camera, device), with users, sessions, profiles, trips and devices kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;
using static ServiceStandIn.J;

namespace ServiceStandIn
{
	class User
	{
		public int Id, MaxVertraging = 20, Versie = 1;
		public string Naam, Wachtwoord, Regio = "Geen Regio";
		public List<RouteItem> Routes = new List<RouteItem>();
	}

	class RouteItem
	{
		public int Id;
		public string Naam;
		public bool WoonWerk;
		public List<TrajectItem> Trajecten = new List<TrajectItem>();
	}

	class TrajectItem
	{
		public int Id;
		public string Naam, Type;
		public JsonNode Start, End, Waypoints;
		public List<P> Points;
		public JsonObject Alert;
		public bool Advies;
	}

	class Trip
	{
		public int Id, RouteId;
		public User User;
		public string Status;
		public JsonNode Evaluatie;
	}

	static class Service
	{
		const double SPEED = 25; // m/s (90 km/h) on the straight legs between a traject's points
		const double NEAR_INCIDENT = 2000, NEAR_CAMERA = 1500, NEAR_STATION = 10000;
		const string NO_SESSION = "Niet ingelogd of sessie verlopen.";
		static readonly string[] DAYS = { "maandag", "dinsdag", "woensdag", "donderdag", "vrijdag", "zaterdag", "zondag" };
		static readonly object Lock = new object();
		static readonly Dictionary<string, User> Users = new Dictionary<string, User>();
		static readonly Dictionary<string, User> Sessions = new Dictionary<string, User>();
		static readonly Dictionary<int, Trip> Trips = new Dictionary<int, Trip>();
		static readonly Dictionary<string, string> PushTokens = new Dictionary<string, string>();
		static int lastUser, lastRoute, lastTraject, lastTrip;

		public static JsonObject Handle(string path, HttpRequest req, JsonNode body, out int status)
		{
			status = 200;
			JsonNode g = G(body, "gardevik");
			lock (Lock)
			{
				switch (path)
				{
					case "user/register": return Register(G(g, "gebruiker"));
					case "user/login": return Login(G(g, "gebruiker"));
					case "camera": return new JsonObject { ["body"] = new JsonObject { ["camera"] = Array(Data.Cameras.Select(CameraJson)) }, ["$status"] = "OK" };
					case "device": return Device(req.Headers["device_uid"], body);
				}
				string[] needUser = { "user/settings", "routes", "routes/edit", "traject/alerts/settings", "traject/alerts/homeworkadvice", "ontrip", "evaluatie" };
				if (!needUser.Contains(path))
				{
					status = 404;
					return A("Onbekende aanvraag: " + path);
				}
				string sid = req.Headers["session_id"], uid = req.Headers["user_id"];
				User u;
				if (sid == null || !Sessions.TryGetValue(sid, out u) || (!string.IsNullOrEmpty(uid) && uid != u.Id.ToString()))
				{
					return A(NO_SESSION);
				}
				switch (path)
				{
					case "user/settings": return Settings(u, G(g, "instellingen"));
					case "routes": return Routes(u, req.Headers["profiel_versie_nr"] == u.Versie.ToString());
					case "routes/edit": return Edit(u, G(G(g, "profiel"), "route"));
					case "traject/alerts/settings": return Alerts(u, g);
					case "traject/alerts/homeworkadvice": return HomeWorkAdvice(u, g);
					case "ontrip": return OnTrip(u, g);
					default: return Evaluatie(u, g);
				}
			}
		}

		/// <summary>
		/// Envelope A: {"gardevik":{"result":{"status":"OK"|"ERROR","error_message":...}, ...payload}}.
		/// </summary>
		static JsonObject A(string error, JsonObject payload = null)
		{
			JsonObject result = new JsonObject { ["status"] = error == null ? "OK" : "ERROR" };
			if (error != null)
			{
				result["error_message"] = error;
			}
			JsonObject g = new JsonObject { ["result"] = result };
			foreach (KeyValuePair<string, JsonNode> kv in payload?.ToList() ?? new List<KeyValuePair<string, JsonNode>>())
			{
				payload.Remove(kv.Key);
				g[kv.Key] = kv.Value;
			}
			return new JsonObject { ["gardevik"] = g };
		}

		/// <summary>
		/// Envelope B of device: "$statuscode" and "$status" as text, errors in "$errormsg" and "$errorMsg".
		/// </summary>
		static JsonObject EnvelopeB(string error)
		{
			string status = error == null ? "OK" : "ERROR";
			JsonObject b = new JsonObject { ["$statuscode"] = status, ["$status"] = status, ["body"] = new JsonObject() };
			if (error != null)
			{
				b["$errormsg"] = error;
				b["$errorMsg"] = error;
			}
			return b;
		}

		static JsonObject Register(JsonNode j)
		{
			string naam = S(j, "naam")?.Trim(), email = S(j, "email")?.Trim().ToLowerInvariant(), wachtwoord = S(j, "wachtwoord");
			if (string.IsNullOrEmpty(naam) || string.IsNullOrEmpty(email) || string.IsNullOrEmpty(wachtwoord))
			{
				return A("Vul naam, e-mailadres en wachtwoord in.");
			}
			if (wachtwoord.Length < 6)
			{
				return A("Het wachtwoord moet minstens 6 tekens hebben.");
			}
			if (Users.ContainsKey(email))
			{
				return A("Dit e-mailadres is al geregistreerd.");
			}
			Users[email] = new User { Id = ++lastUser, Naam = naam, Wachtwoord = wachtwoord };
			return A(null);
		}

		static JsonObject Login(JsonNode j)
		{
			User u;
			if (!Users.TryGetValue(S(j, "email")?.Trim().ToLowerInvariant() ?? "", out u))
			{
				return A("Onbekend e-mailadres.");
			}
			if (S(j, "wachtwoord") != u.Wachtwoord)
			{
				return A("Wachtwoord onjuist.");
			}
			string sid = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
			Sessions[sid] = u;
			return A(null, new JsonObject { ["gebruiker"] = new JsonObject { ["id"] = u.Id.ToString(), ["sessie_id"] = sid, ["naam"] = u.Naam,
				["regio"] = u.Regio, ["max_vertraging"] = u.MaxVertraging } });
		}

		static JsonObject Settings(User u, JsonNode s)
		{
			u.Regio = S(s, "regio") ?? u.Regio;
			if (G(s, "max_vertraging") != null)
			{
				u.MaxVertraging = I(s, "max_vertraging");
			}
			return A(null);
		}

		/// <summary>
		/// The profile; when the client already has this versie (header profiel_versie_nr) each traject carries only its
		/// travel info (id, reistijd, vertragingstijd, meldingen, cameras).
		/// </summary>
		static JsonObject Routes(User u, bool travelInfoOnly)
		{
			return A(null, new JsonObject { ["profiel"] = new JsonObject { ["versie"] = u.Versie, ["route"] = Array(u.Routes.Select(r => (JsonNode)new JsonObject {
				["id"] = r.Id, ["naam"] = r.Naam, ["is_woon_werk"] = r.WoonWerk, ["traject"] = Array(r.Trajecten.Select(t => TrajectJson(t, travelInfoOnly))) })) } });
		}

		static List<Incident> Near(List<P> line)
		{
			return Data.Incidents.Where(i => Geo.DistToLine(i.Pos, line) < NEAR_INCIDENT).ToList();
		}

		/// <summary>
		/// Seconds from the traject's point nearest to from (its start when from is not set) to its end: the straight legs
		/// at SPEED plus the delays of the incidents on that part.
		/// </summary>
		static int TravelTime(TrajectItem t, P from = default(P))
		{
			List<P> rest = from.Valid ? Geo.Rest(from, t.Points) : t.Points;
			return (int)Math.Round(Geo.Length(rest) / SPEED) + Near(rest).Sum(i => i.Minuten) * 60;
		}

		static JsonNode TrajectJson(TrajectItem t, bool travelInfoOnly, P from = default(P))
		{
			List<Incident> near = Near(t.Points);
			JsonObject json = new JsonObject { ["id"] = t.Id, ["naam"] = t.Naam, ["afstand"] = Geo.Length(t.Points), ["polyline"] = Geo.Encode(t.Points), ["type"] = t.Type,
				["startpoint"] = t.Start.DeepClone(), ["endpoint"] = t.End.DeepClone(), ["waypoints"] = t.Waypoints.DeepClone(),
				["cameras"] = Array(Data.Cameras.Where(c => Geo.DistToLine(c.Pos, t.Points) < NEAR_CAMERA).Select(CameraJson)),
				["reistijd"] = TravelTime(t, from), ["vertragingstijd"] = near.Sum(i => i.Minuten) * 60,
				["meldingen"] = Array(near.Select(i => (JsonNode)new JsonObject { ["id"] = i.Id, ["weg"] = i.Weg, ["type"] = i.Type, ["titel"] = i.Titel,
					["subtitel"] = i.Subtitel, ["bericht"] = i.Bericht, ["locatie_begin"] = new JsonObject { ["lat"] = i.Pos.Lat, ["lng"] = i.Pos.Lng, ["adres"] = i.Subtitel } })) };
			foreach (string key in travelInfoOnly ? new[] { "naam", "afstand", "polyline", "type", "startpoint", "endpoint", "waypoints" } : new string[0])
			{
				json.Remove(key);
			}
			return json;
		}

		static JsonNode CameraJson(Camera c)
		{
			return new JsonObject { ["naam"] = c.Naam, ["url"] = "http://" + Program.CAMERA_HOST + "/" + c.Id + ".png", ["beschrijving"] = c.Beschrijving,
				["locatie"] = c.Locatie, ["coordinates"] = new JsonArray(c.Pos.Lat, c.Pos.Lng) };
		}

		/// <summary>
		/// routes/edit: a route with id 0 is new; a traject with id 0 is added, one with only its id is deleted, any other
		/// is updated. Nothing changes unless the whole edit is valid; each accepted edit raises versie by one.
		/// </summary>
		static JsonObject Edit(User u, JsonNode r)
		{
			if (!(r is JsonObject))
			{
				return A("Geen route in de aanvraag.");
			}
			int rid = I(r, "id");
			RouteItem route = rid == 0 ? new RouteItem() : u.Routes.Find(x => x.Id == rid);
			if (route == null)
			{
				return A("Onbekende route.");
			}
			JsonNode tn = G(r, "traject");
			List<JsonObject> trajecten = tn is JsonArray arr ? arr.OfType<JsonObject>().ToList() : tn is JsonObject o ? new List<JsonObject> { o } : new List<JsonObject>();
			if (rid == 0 && trajecten.Count == 0)
			{
				return A("Een nieuwe route heeft een traject nodig.");
			}
			foreach (JsonObject t in trajecten)
			{
				int tid = I(t, "id");
				if (tid != 0 && route.Trajecten.Find(x => x.Id == tid) == null)
				{
					return A("Onbekend traject.");
				}
				if (!IsDelete(t) && !(Loc(G(t, "startpoint")).Valid && Loc(G(t, "endpoint")).Valid))
				{
					return A("Vul een begin- en eindpunt in.");
				}
			}
			if (rid == 0)
			{
				route.Id = ++lastRoute;
				u.Routes.Add(route);
			}
			route.Naam = S(r, "naam") ?? route.Naam;
			route.WoonWerk = G(r, "is_woon_werk") != null ? B(r, "is_woon_werk") : route.WoonWerk;
			foreach (JsonObject t in trajecten)
			{
				TrajectItem item = route.Trajecten.Find(x => x.Id == I(t, "id"));
				if (IsDelete(t))
				{
					route.Trajecten.Remove(item);
					continue;
				}
				if (item == null)
				{
					item = new TrajectItem { Id = ++lastTraject, Type = "alternatief" };
					route.Trajecten.Add(item);
				}
				item.Naam = S(t, "naam") ?? item.Naam ?? route.Naam;
				item.Type = S(t, "type") == null ? item.Type : S(t, "type") == "standaard" ? "standaard" : "alternatief";
				if (item.Type == "standaard")
				{
					route.Trajecten.ForEach(x => x.Type = x == item ? "standaard" : "alternatief");
				}
				item.Start = G(t, "startpoint").DeepClone();
				item.End = G(t, "endpoint").DeepClone();
				item.Waypoints = G(t, "waypoints") is JsonArray w ? w.DeepClone() : new JsonArray();
				item.Points = new[] { item.Start }.Concat(item.Waypoints.AsArray()).Concat(new[] { item.End }).Select(Loc).Where(p => p.Valid).ToList();
			}
			route.Naam = route.Naam ?? "Route " + route.Id;
			route.Trajecten.ForEach(x => x.Naam = x.Naam ?? route.Naam);
			if (route.Trajecten.Count == 0)
			{
				u.Routes.Remove(route);
			}
			else if (!route.Trajecten.Any(x => x.Type == "standaard"))
			{
				route.Trajecten[0].Type = "standaard";
			}
			if (route.WoonWerk && route.Trajecten.Count > 0)
			{
				u.Routes.ForEach(x => x.WoonWerk = x == route);
			}
			u.Versie++;
			return A(null);
		}

		static bool IsDelete(JsonObject t)
		{
			return t.Count == 1 && I(t, "id") > 0;
		}

		static TrajectItem FindTraject(User u, JsonNode g)
		{
			int id = I(G(g, "traject"), "id");
			return u.Routes.SelectMany(r => r.Trajecten).FirstOrDefault(t => t.Id == id);
		}

		static JsonObject Alerts(User u, JsonNode g)
		{
			TrajectItem t = FindTraject(u, g);
			if (t == null)
			{
				return A("Onbekend traject.");
			}
			JsonNode s = G(g, "alert_settings");
			if (s != null)
			{
				JsonNode p = G(s, "periode");
				JsonObject periode = new JsonObject { ["start_tijdstip"] = S(p, "start_tijdstip"), ["eind_tijdstip"] = S(p, "eind_tijdstip") };
				foreach (string key in new[] { "start_tijdstip", "eind_tijdstip" })
				{
					if (!DateTime.TryParseExact(S(p, key), "HHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime unused))
					{
						return A("Geef de periode op in uren en minuten, zoals 0700.");
					}
				}
				foreach (string day in DAYS)
				{
					periode[day] = B(p, day);
				}
				t.Alert = new JsonObject { ["notificatie"] = B(s, "notificatie"), ["min_vertraging"] = Math.Max(0, I(s, "min_vertraging")),
					["geluid_filename"] = S(s, "geluid_filename") ?? "none", ["periode"] = periode };
			}
			if (t.Alert == null)
			{
				JsonObject periode = new JsonObject { ["start_tijdstip"] = "0700", ["eind_tijdstip"] = "0900" };
				foreach (string day in DAYS)
				{
					periode[day] = day != "zaterdag" && day != "zondag";
				}
				return A(null, new JsonObject { ["notificatie"] = false, ["min_vertraging"] = 20, ["geluid_filename"] = "gardevik_tune", ["periode"] = periode });
			}
			return A(null, (JsonObject)t.Alert.DeepClone());
		}

		static JsonObject HomeWorkAdvice(User u, JsonNode g)
		{
			TrajectItem t = FindTraject(u, g);
			if (t == null)
			{
				return A("Onbekend traject.");
			}
			t.Advies = true;
			return A(null);
		}

		/// <summary>
		/// ontrip start/ontrip/cancel/finish: the current traject is the one nearest to the position, the advised one the
		/// fastest; stations near the position with their next departures after the request's tijdstip.
		/// </summary>
		static JsonObject OnTrip(User u, JsonNode g)
		{
			string status = S(g, "status");
			RouteItem route = u.Routes.Find(r => r.Id == I(G(g, "route"), "id"));
			if (route == null)
			{
				return A("Onbekende route.");
			}
			Trip trip;
			if (!Trips.TryGetValue(I(g, "trip_id"), out trip) || trip.User != u || trip.RouteId != route.Id)
			{
				trip = null;
			}
			if (status != "start" && status != "ontrip" && status != "cancel" && status != "finish")
			{
				return A("Onbekende status: " + status + ".");
			}
			if (status == "start" && trip == null)
			{
				trip = new Trip { Id = ++lastTrip, User = u, RouteId = route.Id };
				Trips[trip.Id] = trip;
			}
			if (trip == null)
			{
				return A("Onbekende rit.");
			}
			if (status != "start" && (trip.Status == "cancel" || trip.Status == "finish"))
			{
				return A("Deze rit is al beëindigd.");
			}
			trip.Status = status;
			P pos = Loc(G(g, "location"));
			TrajectItem given = route.Trajecten.Find(t => t.Id == I(g, "huidig_traject_id")) ?? route.Trajecten.Find(t => t.Id == I(g, "start_traject_id")) ?? route.Trajecten[0];
			TrajectItem current = pos.Valid ? route.Trajecten.OrderBy(t => Geo.DistToLine(pos, t.Points)).First() : given;
			if (pos.Valid && Geo.DistToLine(pos, given.Points) < Geo.DistToLine(pos, current.Points) + 100)
			{
				current = given; // about as near: the traveller keeps the traject he is on
			}
			DateTime utc;
			if (!DateTime.TryParse(S(g, "tijdstip"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out utc))
			{
				utc = DateTime.UtcNow;
			}
			DateTime now = TimeZoneInfo.ConvertTimeFromUtc(utc, TimeZoneInfo.FindSystemTimeZoneById("Europe/Amsterdam"));
			JsonObject payload = new JsonObject { ["trip_id"] = trip.Id, ["huidig_traject_id"] = current.Id,
				["advies_traject_id"] = route.Trajecten.OrderBy(t => TravelTime(t)).First().Id, ["max_snelheid"] = pos.Valid ? SpeedLimit(pos) : 0,
				["trajecten"] = Array(route.Trajecten.Select(t => TrajectJson(t, false, pos))),
				["ov"] = new JsonObject { ["stations"] = Array(Data.Stations.Where(s => pos.Valid && Geo.Dist(s.Pos, pos) < NEAR_STATION)
					.OrderBy(s => Geo.Dist(s.Pos, pos)).Take(3).Select(s => (JsonNode)new JsonObject { ["naam"] = s.Naam, ["vertrekken"] = Departures(s, now) })) } };
			if (B(g, "evalueer_reis"))
			{
				payload["evaluaties"] = Array(Data.Questions.Select(q => (JsonNode)new JsonObject { ["vraag"] = q.Vraag,
					["opties"] = Array(q.Opties.Select(o => (JsonNode)new JsonObject { ["optie"] = o })) }));
			}
			return A(null, payload);
		}

		/// <summary>
		/// Roadworks within a kilometre: 70; else by the distance to the nearest town or street: 50, 80 or 100 km/h.
		/// </summary>
		static int SpeedLimit(P pos)
		{
			if (Data.Incidents.Any(i => i.Type.StartsWith("wegwerkzaamheden") && Geo.Dist(i.Pos, pos) < 1000))
			{
				return 70;
			}
			double town = Geo.Dist(Data.NearestPlace(pos).Pos, pos);
			return town < 1500 ? 50 : town < 5000 ? 80 : 100;
		}

		/// <summary>
		/// The next two departures per destination: every interval minutes, from an offset fixed per station and line.
		/// </summary>
		static JsonArray Departures(Station s, DateTime now)
		{
			int minute = now.Hour * 60 + now.Minute;
			List<(int, string[])> list = new List<(int, string[])>();
			for (int i = 0; i < s.Vertrekken.Length; i++)
			{
				int interval = int.Parse(s.Vertrekken[i][2]), offset = (i * 7 + s.Naam.Length) % interval;
				int next = minute + ((offset - minute) % interval + interval) % interval;
				list.Add((next, s.Vertrekken[i]));
				list.Add((next + interval, s.Vertrekken[i]));
			}
			return Array(list.OrderBy(d => d.Item1).Select(d => (JsonNode)new JsonObject { ["tijd"] = (d.Item1 / 60 % 24).ToString("00") + ":" + (d.Item1 % 60).ToString("00"),
				["vertraagd"] = (d.Item1 + s.Naam.Length) % 5 == 0, ["bestemming"] = d.Item2[0], ["locatie"] = d.Item2[1] }));
		}

		static JsonObject Evaluatie(User u, JsonNode g)
		{
			Trip trip;
			if (!Trips.TryGetValue(I(g, "trip_id"), out trip) || trip.User != u)
			{
				return A("Onbekende rit.");
			}
			if (S(g, "type") != "verstuur" && S(g, "type") != "overslaan")
			{
				return A("Onbekend type: verwacht verstuur of overslaan.");
			}
			trip.Evaluatie = g.DeepClone();
			return A(null);
		}

		static JsonObject Device(string deviceUid, JsonNode body)
		{
			string token = S(body, "token");
			if (string.IsNullOrEmpty(deviceUid) || token == null)
			{
				return EnvelopeB(string.IsNullOrEmpty(deviceUid) ? "Geen device_uid meegestuurd." : "Geen token meegestuurd.");
			}
			if (token.Length == 0)
			{
				PushTokens.Remove(deviceUid);
			}
			else
			{
				PushTokens[deviceUid] = token;
			}
			return EnvelopeB(null);
		}
	}
}
