/*
 * Loads a web page, whose address is given through the static SetAddress before the activity
 * starts, into a WebView with JavaScript, DOM storage, app cache and plugins enabled.
 */
using Android.App;
using Android.Webkit;
using Android.Widget;
using Android.OS;

namespace GARDEVIK.Views
{
    [Activity(Label = "VideoPlayerActivity")]
    public class VideoPlayerActivity : Activity
    {
        private WebView _webView;
        /// <summary>
        /// Static, so the address set before starting stays for every later instance until
        /// SetAddress is called again.
        /// </summary>
        private static string _address;

        public VideoPlayerActivity()
        {

        }

        public static void SetAddress(string address)
        {
            _address = address;
        }
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.VideoPlayer);

            _webView = (WebView)FindViewById(Resource.Id.webBrowser);

            _webView.SetWebChromeClient(new WebChromeClient());
            _webView.Settings.JavaScriptEnabled = true;

            _webView.Settings.SetAppCacheEnabled(true);
            _webView.Settings.DomStorageEnabled = true;

            // API levels below 8 use the older boolean plugin switch; newer ones use the
            // plugin-state setting.
            if ((int)Build.VERSION.SdkInt < 8)
            {
                _webView.Settings.PluginsEnabled = true;
            }
            else
            {
                _webView.Settings.SetPluginState(WebSettings.PluginState.On);
            }

            // With no address set, the WebView stays blank.
            if (_address != null)
            {
                _webView.LoadUrl(_address);
            }
        }
    }
}
