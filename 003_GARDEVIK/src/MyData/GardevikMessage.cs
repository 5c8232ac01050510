using Newtonsoft.Json.Linq;

namespace GARDEVIK.MyData
{
	/// <summary>
	/// One traffic message ("melding") on a traject: {"id","weg","type","titel","subtitel","bericht","locatie_begin"}.
	/// </summary>
	public class GardevikMessage
	{
		public string Id { get; set; }

		public string Road { get; set; }

		public string Type { get; set; }

		public string Title { get; set; }

		public string Subtitle { get; set; }

		public string FullMessage { get; set; }

		public Location LocationBegin { get; set; }

		/// <summary>
		/// True when the message was not in the traject's previous list.
		/// </summary>
		public bool IsNew { get; set; }

		public static GardevikMessage ParseFromJson(JToken json)
		{
			return new GardevikMessage()
			{
				Id = json.Value<string>("id"),
				Road = json.Value<string>("weg"),
				Type = json.Value<string>("type"),
				Title = json.Value<string>("titel"),
				Subtitle = json.Value<string>("subtitel"),
				FullMessage = json.Value<string>("bericht"),
				LocationBegin = Location.ParseFromJson(json["locatie_begin"])
			};
		}

		public bool DoMatch(GardevikMessage other)
		{
			return other != null && Id == other.Id;
		}
	}
}
