/*
 * Holds a coordinate with an optional address and GPS accuracy, and converts it between JSON,
 * Google-encoded polylines and a compact text form kept in the database. ToString and
 * ParseFromString round-trip one location. ListToString and StringToList join several locations
 * with ';', which is why ToString turns any ';' in the address into ','. Accuracy is not part of
 * the text or JSON forms.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Newtonsoft.Json.Linq;

namespace GARDEVIK.MyData
{
	/// <summary>
	/// A coordinate with its address. JSON: {"lat":52.3738,"lng":4.891,"adres":"Damrak 1, Amsterdam"};
	/// stored in the database as "lat,lng[,address]" (invariant culture, never a ';').
	/// </summary>
	public class Location
	{
		private const char LIST_SEPARATOR = ';';

		public Location()
		{
		}

		public Location(double lat, double lng)
		{
			Latitude = lat;
			Longitude = lng;
		}

		public Location(double lat, double lng, string address) : this(lat, lng)
		{
			Address = address;
		}

		public Location(double lat, double lng, float accuracy) : this(lat, lng)
		{
			Accuracy = accuracy;
		}

		public double Latitude { get; set; }

		public double Longitude { get; set; }

		public string Address { get; set; }

		/// <summary>
		/// Accuracy of a GPS fix in metres; 0 when unknown.
		/// </summary>
		public float Accuracy { get; private set; }

		public void Clear()
		{
			Latitude = 0;
			Longitude = 0;
			Address = null;
			Accuracy = 0;
		}

		/// <summary>
		/// Copies the other's values into this object, which callers share by reference.
		/// </summary>
		public void Update(Location other)
		{
			Latitude = other.Latitude;
			Longitude = other.Longitude;
			Address = other.Address;
			Accuracy = other.Accuracy;
		}

		public bool IsValid()
		{
			// The point (0,0) counts as unset; Clear and ParseFromJson on a missing node both
			// produce it.
			return Latitude != 0 || Longitude != 0;
		}

		public bool EqualCoordinates(Location other)
		{
			// Exact double comparison; the address and accuracy are ignored.
			return other != null && Latitude == other.Latitude && Longitude == other.Longitude;
		}

		/// <summary>
		/// Straight-line distance in metres (haversine).
		/// </summary>
		public double DistanceFrom(Location other)
		{
			const double R = 6371000;
			double dLat = (other.Latitude - Latitude) * Math.PI / 180;
			double dLng = (other.Longitude - Longitude) * Math.PI / 180;
			double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
				+ Math.Cos(Latitude * Math.PI / 180) * Math.Cos(other.Latitude * Math.PI / 180) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
			// Math.Min keeps rounding from pushing the Asin argument above 1. Example:
			// (52.37,4.89) to (52.09,5.12) comes out at about 35 km.
			return 2 * R * Math.Asin(Math.Min(1, Math.Sqrt(a)));
		}

		public JObject ToJson()
		{
			JObject json = new JObject();
			json["lat"] = Latitude;
			json["lng"] = Longitude;
			json["adres"] = Address;
			return json;
		}

		public override string ToString()
		{
			// The "R" format writes doubles so that they parse back to the same value, with a '.'
			// whatever the device culture.
			string str = Latitude.ToString("R", CultureInfo.InvariantCulture) + "," + Longitude.ToString("R", CultureInfo.InvariantCulture);
			if (Address != null)
			{
				str += "," + Address.Replace(LIST_SEPARATOR, ',');
			}
			return str;
		}

		/// <summary>
		/// Reads the text of ToString; null when it does not parse.
		/// </summary>
		public static Location ParseFromString(string str)
		{
			if (string.IsNullOrWhiteSpace(str))
			{
				return null;
			}
			// Splitting into at most three parts keeps commas inside the address in the third
			// part: "52.3738,4.891,Damrak 1, Amsterdam" gives the address "Damrak 1, Amsterdam".
			string[] parts = str.Split(new char[] { ',' }, 3);
			double lat, lng;
			if (parts.Length < 2
				|| !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
				|| !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lng))
			{
				return null;
			}
			return new Location(lat, lng, parts.Length > 2 ? parts[2] : null);
		}

		public static string ListToString(List<Location> list)
		{
			// A null list and an empty list both give an empty string.
			if (list == null)
			{
				return string.Empty;
			}
			return string.Join(LIST_SEPARATOR.ToString(), list.ConvertAll(l => l.ToString()));
		}

		public static List<Location> StringToList(string str)
		{
			List<Location> list = new List<Location>();
			if (!string.IsNullOrEmpty(str))
			{
				// Empty entries and entries that do not parse are dropped, so "1,2;;x" yields one
				// location.
				foreach (string part in str.Split(new char[] { LIST_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries))
				{
					Location loc = ParseFromString(part);
					if (loc != null)
					{
						list.Add(loc);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// The traject's "polyline", a Google-encoded polyline string.
		/// </summary>
		public static List<Location> ParsePolyline(JToken json)
		{
			List<Location> list = new List<Location>();
			// Anything but a JSON string, including null, gives an empty list.
			if (json != null && json.Type == JTokenType.String)
			{
				foreach (DalroDex.GoogleAPI.LocationPoint p in DalroDex.GoogleAPI.PolylineDecoder.Decode((string)json))
				{
					list.Add(new Location(p.Latitude, p.Longitude));
				}
			}
			return list;
		}

		public static Location ParseFromJson(JToken json)
		{
			// A missing or non-object node gives the unset (0,0) location instead of null, and a
			// missing lat or lng becomes 0.
			if (json == null || json.Type != JTokenType.Object)
			{
				return new Location();
			}
			return new Location(json.Value<double?>("lat") ?? 0, json.Value<double?>("lng") ?? 0, json.Value<string>("adres"));
		}
	}
}
