/*
 * Sends address or coordinate queries to Google's geocoding web service and turns the JSON answer
 * into GeoCodingAddress objects. Both public searches build a query URL and pass it to
 * SearchUrlAsync. SearchUrlAsync fetches with GetJsonAsync, rebuilds ResultList and returns the
 * parsed status, and each search then decides success in its own way. Places reuses GetJsonAsync
 * for its own requests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;

using Newtonsoft.Json.Linq;

namespace GARDEVIK.GoogleAPI
{
	/// <summary>
	/// Google's geocoding: an address text to places, a coordinate to its address. ResultList is
	/// replaced by each search.
	/// </summary>
	public class GeoCoding
	{
		private const string TAG = "GoogleAPI.GeoCoding";
		private const string URL = "http://maps.googleapis.com/maps/api/geocode/json";

		public GeoCoding()
		{
			ResultList = new List<GeoCodingAddress>();
		}

		public List<GeoCodingAddress> ResultList { get; private set; }

		/// <summary>
		/// Succeeds with no results too (ZERO_RESULTS).
		/// </summary>
		public async Task<GeoCodingResult> SearchAsync(string query, bool sensor)
		{
			// The query is escaped so that spaces, commas and '&' stay inside the address
			// parameter; a null query is sent as an empty address.
			StatusCodes status = await SearchUrlAsync(String.Format("{0}?address={1}&sensor={2}", URL, Uri.EscapeDataString(query ?? String.Empty), sensor ? "true" : "false"));
			return new GeoCodingResult() { IsSucceeded = status == StatusCodes.Ok || status == StatusCodes.ZeroResults };
		}

		/// <summary>
		/// Succeeds only with at least one address.
		/// </summary>
		public async Task<GeoCodingResult> SearchLatLngAsync(double lat, double lng)
		{
			// Invariant culture keeps the decimal point, so 52.37 is sent as "52.37" and not
			// "52,37", which would break the lat,lng pair.
			StatusCodes status = await SearchUrlAsync(String.Format("{0}?latlng={1},{2}&sensor=false", URL, lat.ToString(CultureInfo.InvariantCulture), lng.ToString(CultureInfo.InvariantCulture)));
			return new GeoCodingResult() { IsSucceeded = status == StatusCodes.Ok && ResultList.Count > 0 };
		}

		private async Task<StatusCodes> SearchUrlAsync(string url)
		{
			JObject json = await GetJsonAsync(url);
			// A failed fetch empties ResultList, so results of an earlier search never remain.
			if (json == null)
			{
				ResultList = new List<GeoCodingAddress>();
				return StatusCodes.Unknown;
			}
			List<GeoCodingAddress> list = new List<GeoCodingAddress>();
			// Missing results or address_components count as empty arrays, and missing coordinates
			// become 0.
			foreach (JToken result in json["results"] ?? new JArray())
			{
				GeoCodingAddress address = new GeoCodingAddress()
				{
					FormattedAddress = result.Value<string>("formatted_address"),
					Latitude = (double?)result.SelectToken("geometry.location.lat") ?? 0,
					Longitude = (double?)result.SelectToken("geometry.location.lng") ?? 0
				};
				foreach (JToken component in result["address_components"] ?? new JArray())
				{
					JToken types = component["types"] ?? new JArray();
					string name = component.Value<string>("long_name");
					// A component can carry several types; each known type sets its field, and a
					// later component with the same type overwrites the earlier value.
					foreach (JToken type in types)
					{
						switch ((string)type)
						{
							case "route": address.Street = name; break;
							case "street_number": address.StreetNumber = name; break;
							case "postal_code": address.PostalCode = name; break;
							case "locality": address.City = name; break;
						}
					}
				}
				list.Add(address);
			}
			ResultList = list;
			// A missing or unlisted status string maps to Unknown.
			return json.Value<string>("status").ParseStatusCode();
		}

		/// <summary>
		/// GETs a Google web API; null when it fails or the answer is no JSON object.
		/// </summary>
		internal static async Task<JObject> GetJsonAsync(string url)
		{
			try
			{
				using (HttpClient client = new HttpClient())
				{
					// A timeout after 20 seconds, an HTTP error status, or an answer that is not a
					// JSON object throws and ends in the catch, which logs the error and returns
					// null.
					client.Timeout = TimeSpan.FromSeconds(20);
					return JObject.Parse(await client.GetStringAsync(url));
				}
			}
			catch (Exception ex)
			{
				Log.exception(TAG, ex, "GET {0} Exception: {1}", url, ex.Message);
				return null;
			}
		}
	}
}
