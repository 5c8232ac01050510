/*
 * Shows the terms text in a web view and closes when the user accepts. The text is a string
 * resource holding base64, which is decoded to bytes and read as UTF-8 HTML. The accept button
 * only pops the fragment back stack.
 */
using System;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;

using GARDEVIK.MyData;

namespace GARDEVIK.Fragments
{
    public class UserAgreement : Base
    {
        private const string TAG = "Fragments.UserAgreement";
        private Log log;

        private Android.Webkit.WebView webView;
        private Button btnAccept;

        private User user;

        public UserAgreement(User user) : base()
        {
            log = new Log(TAG);
            this.user = user;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            log.Trace("OnCreateView() BEGIN");
            
            return inflater.Inflate(Resource.Layout.UserAgreement, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            webView = view.FindViewById<Android.Webkit.WebView>(Resource.Id.webView);
            btnAccept = view.FindViewById<Button>(Resource.Id.btnAccept);

            //Event Handlers
            btnAccept.Click += (sender, e) =>
            {
                CloseKeyboard();
                // Accepting only pops this fragment off the back stack; this handler does nothing
                // with the User passed in.
                Activity.SupportFragmentManager.PopBackStack();
            };

            string html = GetString(Resource.String.algemene_voorwaarden);
            // FromBase64String throws FormatException if the resource is not valid base64.
            byte[] data_bytes = System.Convert.FromBase64String(html);
            string utf8html = System.Text.Encoding.UTF8.GetString(data_bytes);

            // The charset in the MIME type makes the web view read the text as UTF-8. The null
            // encoding means the data is passed as plain text, not as base64.
            webView.LoadData(utf8html, "text/html; charset=UTF-8", null);
        }
    }
}
