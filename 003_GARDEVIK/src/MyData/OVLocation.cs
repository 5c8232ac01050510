/*
 * Reads a public-transport station and its departures from the service's JSON into an OVLocation
 * with OVDestination entries.
 */
using System.Collections.Generic;

using Newtonsoft.Json.Linq;

namespace GARDEVIK.MyData
{
	/// <summary>
	/// A public-transport station with its departures: {"naam":...,"vertrekken":[...]}.
	/// </summary>
	public class OVLocation
	{
		public OVLocation()
		{
			// Destinations starts empty and cannot be replaced from outside, so it is never null,
			// even when the JSON has no departures.
			Destinations = new List<OVDestination>();
		}

		public string Name { get; set; }

		public List<OVDestination> Destinations { get; private set; }

		public static OVLocation ParseFromJson(JToken json)
		{
			OVLocation location = new OVLocation() { Name = json.Value<string>("naam") };
			JToken departures = json["vertrekken"];
			if (departures != null)
			{
				foreach (JToken d in departures)
				{
					// A missing vertraagd flag counts as not delayed; other missing fields stay
					// null.
					location.Destinations.Add(new OVDestination()
					{
						DepartureTime = d.Value<string>("tijd"),
						Delayed = d.Value<bool?>("vertraagd") ?? false,
						Name = d.Value<string>("bestemming"),
						Location = d.Value<string>("locatie")
					});
				}
			}
			return location;
		}
	}
}
