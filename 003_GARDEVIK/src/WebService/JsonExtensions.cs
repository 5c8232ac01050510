using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GARDEVIK.WebService
{
	public static class JsonExtensions
	{
		/// <summary>
		/// Indented JSON text for the log.
		/// </summary>
		public static string WriteJsonToString(this JToken json)
		{
			return json == null ? string.Empty : json.ToString(Formatting.Indented);
		}
	}
}
