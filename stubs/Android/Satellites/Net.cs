// Stands in for Android.Net.Uri and Android.Provider.Settings (Mono.Android).
namespace Android.Net
{
	public partial class Uri : Java.Lang.Object
	{
		readonly string text;
		Uri(string text) { this.text = text; }

		/// <summary>Android's Uri.parse never fails: it keeps the text as given.</summary>
		public static Uri Parse(string uriString) { return new Uri(uriString); }

		public override string ToString() { return text; }
	}
}

namespace Android.Provider
{
	public static partial class Settings
	{
		public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
	}
}
