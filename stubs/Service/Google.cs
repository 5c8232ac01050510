// Part of the stand-in server (see Program.cs): Google's web APIs on http://maps.googleapis.com/maps/api/
// (directions/json, geocode/json by address or latlng, place/textsearch/json), answered from data/places.txt with
// straight legs; status values as Google's (OK, ZERO_RESULTS, NOT_FOUND, INVALID_REQUEST, MAX_WAYPOINTS_EXCEEDED).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;
using static ServiceStandIn.J;

namespace ServiceStandIn
{
	static class Google
	{
		const double SPEED = 25; // m/s on the straight legs
		const double LAND = 30000; // farther than this from every place is "at sea": no results

		public static JsonObject Handle(string path, IQueryCollection q, out int status)
		{
			status = 200;
			switch (path)
			{
				case "/maps/api/directions/json": return Directions(q);
				case "/maps/api/geocode/json": return Geocode(q);
				// Each result carries only name, formatted_address and geometry, and at most five
				// come back because Search takes five; Google's text search also sends place_id
				// and types and gives up to 20 results per page.
				case "/maps/api/place/textsearch/json": return Results(Search(q["query"]).Select(p => (JsonNode)new JsonObject { ["name"] = p.Naam,
					["formatted_address"] = p.Address, ["geometry"] = new JsonObject { ["location"] = LatLng(p.Pos) } }), q["query"]);
			}
			status = 404;
			return Status("NOT_FOUND", "results");
		}

		static JsonObject Status(string status, string list)
		{
			return new JsonObject { [list] = new JsonArray(), ["status"] = status };
		}

		static JsonObject Results(IEnumerable<JsonNode> results, string request)
		{
			JsonArray list = Array(results);
			return string.IsNullOrWhiteSpace(request) ? Status("INVALID_REQUEST", "results") : new JsonObject { ["results"] = list, ["status"] = list.Count > 0 ? "OK" : "ZERO_RESULTS" };
		}

		/// <summary>
		/// Places whose name, street, number, postcode and town hold every word of the text.
		/// </summary>
		static List<Place> Search(string text)
		{
			string[] words = (text ?? "").ToLowerInvariant().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			return words.Length == 0 ? new List<Place>() : Data.Places.Where(p => words.All(w => p.Text.Contains(w))).Take(5).ToList();
		}

		/// <summary>
		/// "lat,lng" or a text that the places know; (0,0) when neither.
		/// </summary>
		static P Point(string text)
		{
			string[] parts = text.Split(',');
			double lat, lng;
			if (parts.Length == 2 && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
				&& double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lng))
			{
				return new P(lat, lng);
			}
			Place place = Search(text).FirstOrDefault();
			return place == null ? new P() : place.Pos;
		}

		static bool OnLand(P p)
		{
			return Geo.Dist(Data.NearestPlace(p).Pos, p) < LAND;
		}

		static JsonObject Geocode(IQueryCollection q)
		{
			string address = q["address"], latlng = q["latlng"];
			if (!string.IsNullOrWhiteSpace(address))
			{
				return Results(Search(address).Select(GeocodeJson), address);
			}
			P p = Point(latlng ?? "");
			if (string.IsNullOrWhiteSpace(latlng) || latlng.Split(',').Length != 2 || !p.Valid)
			{
				return Status("INVALID_REQUEST", "results");
			}
			return Results(Data.Places.Where(x => Geo.Dist(x.Pos, p) < LAND).OrderBy(x => Geo.Dist(x.Pos, p)).Take(3).Select(GeocodeJson), latlng);
		}

		static JsonNode GeocodeJson(Place p)
		{
			JsonArray parts = new JsonArray();
			foreach (string[] c in new[] { new[] { p.Nr, "street_number" }, new[] { p.Straat, "route" }, new[] { p.Plaats, "locality", "political" },
				new[] { "Nederland", "country", "political" }, new[] { p.Postcode, "postal_code" } })
			{
				if (c[0].Length > 0)
				{
					// Components carry long_name and types but no short_name, which Google's
					// geocoder gives for every component.
					parts.Add(new JsonObject { ["long_name"] = c[0], ["types"] = Array(c.Skip(1).Select(t => (JsonNode)t)) });
				}
			}
			return new JsonObject { ["address_components"] = parts, ["formatted_address"] = p.Address, ["geometry"] = new JsonObject { ["location"] = LatLng(p.Pos) } };
		}

		/// <summary>
		/// Straight legs from origin over the waypoints to destination ("via:" waypoints bend a leg without splitting it).
		/// With alternatives=true a second route bends its longest stretch sideways through an extra via point.
		/// </summary>
		static JsonObject Directions(IQueryCollection q)
		{
			string origin = q["origin"], destination = q["destination"];
			if (string.IsNullOrWhiteSpace(origin) || string.IsNullOrWhiteSpace(destination))
			{
				return Status("INVALID_REQUEST", "routes");
			}
			// An optimize:true entry is only dropped, so stops keep their given order and no
			// waypoint_order is answered; Google reorders the waypoints and reports the new order.
			string[] waypoints = ((string)q["waypoints"] ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries).Where(w => !w.StartsWith("optimize:")).ToArray();
			if (waypoints.Length > 23)
			{
				return Status("MAX_WAYPOINTS_EXCEEDED", "routes");
			}
			List<(P, bool)> stops = new[] { origin }.Concat(waypoints).Concat(new[] { destination })
				.Select(w => w.StartsWith("via:") ? (Point(w.Substring(4)), true) : (Point(w), false)).ToList();
			if (stops.Any(s => !s.Item1.Valid))
			{
				return Status("NOT_FOUND", "routes");
			}
			if (!stops.All(s => OnLand(s.Item1)))
			{
				return Status("ZERO_RESULTS", "routes");
			}
			JsonArray routes = new JsonArray(RouteJson(stops));
			if (q["alternatives"] == "true")
			{
				int longest = Enumerable.Range(1, stops.Count - 1).OrderByDescending(i => Geo.Dist(stops[i - 1].Item1, stops[i].Item1)).First();
				P a = stops[longest - 1].Item1, b = stops[longest].Item1;
				double k = Math.Cos(a.Lat * Math.PI / 180), dx = (b.Lng - a.Lng) * k, dy = b.Lat - a.Lat;
				stops.Insert(longest, (new P((a.Lat + b.Lat) / 2 + dx * 0.2, (a.Lng + b.Lng) / 2 - dy * 0.2 / k), true));
				routes.Add(RouteJson(stops));
			}
			return new JsonObject { ["routes"] = routes, ["status"] = "OK" };
		}

		static JsonObject RouteJson(List<(P, bool)> stops)
		{
			JsonArray legs = new JsonArray(), steps = new JsonArray(), vias = new JsonArray();
			List<P> all = new List<P> { stops[0].Item1 };
			int legMetres = 0, legSeconds = 0;
			for (int i = 1; i < stops.Count; i++)
			{
				P a = stops[i - 1].Item1, b = stops[i].Item1;
				int metres = (int)Math.Round(Geo.Dist(a, b)), seconds = (int)Math.Round(metres / SPEED);
				steps.Add(new JsonObject { ["distance"] = Value(metres), ["duration"] = Value(seconds), ["start_location"] = LatLng(a), ["end_location"] = LatLng(b),
					["polyline"] = new JsonObject { ["points"] = Geo.Encode(new List<P> { a, b }) }, ["travel_mode"] = "DRIVING" });
				all.Add(b);
				legMetres += metres;
				legSeconds += seconds;
				if (stops[i].Item2)
				{
					vias.Add(new JsonObject { ["location"] = LatLng(b) });
					continue;
				}
				// Legs carry no start_address, end_address, start_location or end_location, and
				// steps carry no html_instructions, all of which Google's directions answers
				// include.
				legs.Add(new JsonObject { ["distance"] = Value(legMetres), ["duration"] = Value(legSeconds), ["steps"] = steps, ["via_waypoint"] = vias });
				steps = new JsonArray();
				vias = new JsonArray();
				legMetres = legSeconds = 0;
			}
			P middle = new P((all[(all.Count - 1) / 2].Lat + all[all.Count / 2].Lat) / 2, (all[(all.Count - 1) / 2].Lng + all[all.Count / 2].Lng) / 2);
			return new JsonObject { ["summary"] = "via " + Data.NearestPlace(middle).Plaats, ["overview_polyline"] = new JsonObject { ["points"] = Geo.Encode(all) },
				["legs"] = legs };
		}

		static JsonObject Value(int value)
		{
			return new JsonObject { ["value"] = value };
		}
	}
}
