// Stands in for Android.Webkit (Mono.Android): a web view keeps the address or HTML it was given (shown
// on the screen printout); nothing is fetched or rendered.
using Android.Content;

namespace Android.Webkit
{
	public partial class WebChromeClient : Java.Lang.Object { }

	public partial class WebSettings : Java.Lang.Object
	{
		public enum PluginState { On = 0, OnDemand = 1, Off = 2 }

		internal WebSettings() { }

		public bool DomStorageEnabled { get; set; }
		public bool JavaScriptEnabled { get; set; }
		public bool PluginsEnabled { get; set; }
		internal bool AppCache;
		internal PluginState Plugins = PluginState.Off;

		public void SetAppCacheEnabled(bool flag) { AppCache = flag; }
		public void SetPluginState(PluginState state) { Plugins = state; }
	}

	public partial class WebView : Android.Views.ViewGroup
	{
		readonly WebSettings settings = new WebSettings();
		internal WebChromeClient ChromeClient;
		string html;

		public WebView(Context context) : base(context) { }

		public WebSettings Settings { get { return settings; } }
		public string Url { get; private set; }

		public void LoadUrl(string url) { Url = url; html = null; }

		public void LoadData(string data, string mimeType, string encoding)
		{
			Url = "data:" + mimeType + "," + data;
			html = data;
		}

		public void SetWebChromeClient(WebChromeClient client) { ChromeClient = client; }

		/// <summary>The page: its address, or the text of the HTML given (tags dropped).</summary>
		internal override string Describe()
		{
			string b = base.Describe();
			string page = html == null ? "url=" + Url : "html \"" + System.Text.RegularExpressions.Regex.Replace(System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(html, "<[^>]*>", " ")), "\\s+", " ").Trim() + "\"";
			return page + (b.Length > 0 ? " " + b : "");
		}
	}
}
