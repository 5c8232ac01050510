// Stands in for Android.Net.Uri, Android.Provider.Settings (Mono.Android), and keeps in being the
// namespaces the app imports but takes nothing from: Android.Speech.Tts, Android.Media, Android.Gms.Location.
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

namespace Android.Speech.Tts
{
	/// <summary>The app imports this namespace (Fragments/Base.cs) but speaks nothing.</summary>
	internal static class NamespacePlaceholder { }
}

namespace Android.Media
{
	/// <summary>The app imports this namespace (GcmService.cs); notification sounds go through Android.Net.Uri.</summary>
	internal static class NamespacePlaceholder { }
}

namespace Android.Gms.Location
{
	/// <summary>The app imports this namespace (Fragments/Base.cs, ListItems/MapView.cs) but uses nothing from it.</summary>
	internal static class NamespacePlaceholder { }
}
