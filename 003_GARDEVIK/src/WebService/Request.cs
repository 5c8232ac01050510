using System;
using System.Linq;
using System.Net.Http;

namespace GARDEVIK.WebService
{
    /// <summary>
    /// Http request class is derived from the .NET framework HttpRequestMessage.
    /// This request class adds the http request header.
    /// </summary>
    public class Request : HttpRequestMessage
    {
        private const string TAG = "WebService.Request";

        /// <summary>
        /// Initializes a new instance of the <see cref="T:GARDEVIK.WebService.Request"/> class.
        /// </summary>
        /// <param name="method">HttpMethod: GET, POST</param>
        /// <param name="requestUri">Request URI.</param>
        public Request(HttpMethod method, string requestUri)
            : base(method, requestUri)
        {

            // Add HTTP Request handler - See "GARDEVIK_Connection_Protocol_V1.0.0.doc"
            this.Headers.Add("device_uid", AppSettings.DeviceUid);

            // Optional headers are left out entirely when their value is blank, rather than sent
            // empty.
            if (!string.IsNullOrWhiteSpace(AppSettings.UserUid))
                this.Headers.Add("user_id", AppSettings.UserUid);
            
            if (!string.IsNullOrWhiteSpace(AppSettings.SessionId))
                this.Headers.Add("session_id", AppSettings.SessionId);

			// A negative ProfileVersion leaves the header out; zero is still sent.
			if (AppSettings.ProfileVersion >= 0)
				this.Headers.Add ("profiel_versie_nr", AppSettings.ProfileVersion.ToString ());


            this.Headers.Add("gzip_support", "false");
            this.Headers.Add("device_type", "20");
            this.Headers.Add("device_name", Android.OS.Build.Model);
            this.Headers.Add("device_osversion", Android.OS.Build.VERSION.Release);
            this.Headers.Add("app_version", AppSettings.AppVersion.ToString());

            // Logging
            foreach (var header in this.Headers)
            {
                // A logging failure for one header is caught, so it never aborts building the
                // request.
                try {
                    // Only session_id is masked. All other headers, including user_id and
                    // device_uid, are logged in full.
                    string val = header.Key == "session_id" ? "***" : string.Join (",", header.Value.ToArray());
                    Log.debug (TAG, "Header for request-url[{0}]: key={1}, value={2}", requestUri, header.Key, val);
                } catch (Exception ex) {
                        Log.exception (TAG, ex, "Log header exception: {0}", ex.Message);
                }
            }
        }
    }
}
