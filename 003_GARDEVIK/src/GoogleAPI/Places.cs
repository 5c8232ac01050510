/*
 * Runs Google places text searches and turns each result into a Place with name, formatted address
 * and coordinates. Fetching goes through GeoCoding.GetJsonAsync, so a failed request or an answer
 * that is not a JSON object empties ResultList and reports Unknown.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Newtonsoft.Json.Linq;

namespace GARDEVIK.GoogleAPI
{
	/// <summary>
	/// Google's places text search. ResultList is replaced by each search.
	/// </summary>
	public class Places
	{
		private const string URL = "http://maps.googleapis.com/maps/api/place/textsearch/json";

		public Places()
		{
			ResultList = new List<Place>();
		}

		public List<Place> ResultList { get; private set; }

		public async Task<PlacesResult> TextSearchAsync(string query)
		{
			JObject json = await GeoCoding.GetJsonAsync(String.Format("{0}?query={1}&sensor=false", URL, Uri.EscapeDataString(query ?? String.Empty)));
			if (json == null)
			{
				ResultList = new List<Place>();
				return new PlacesResult() { Status = StatusCodes.Unknown };
			}
			List<Place> list = new List<Place>();
			// Missing results count as an empty list, and missing coordinates become 0.
			foreach (JToken result in json["results"] ?? new JArray())
			{
				list.Add(new Place()
				{
					Name = result.Value<string>("name"),
					FormattedAddress = result.Value<string>("formatted_address"),
					Latitude = (double?)result.SelectToken("geometry.location.lat") ?? 0,
					Longitude = (double?)result.SelectToken("geometry.location.lng") ?? 0
				});
			}
			ResultList = list;
			StatusCodes status = json.Value<string>("status").ParseStatusCode();
			// ZERO_RESULTS still succeeds, with an empty ResultList; Status keeps the exact code,
			// so callers can tell OVER_QUERY_LIMIT from REQUEST_DENIED.
			return new PlacesResult() { Status = status, IsSucceeded = status == StatusCodes.Ok || status == StatusCodes.ZeroResults };
		}
	}
}
