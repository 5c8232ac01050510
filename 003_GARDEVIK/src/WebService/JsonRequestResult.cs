using System;
using System.Net;

using Newtonsoft.Json.Linq;

namespace GARDEVIK.WebService
{
    /// <summary>
    /// Json request result class - contains response string, state and status code from web methode call
    /// </summary>
    public class JsonRequestResult
    {
        private const string TAG = "WebService.JsonRequestResult";

        /// <summary>
        /// The http request result string
        /// </summary>
        public string ResponseString { get; set; }

        /// <summary>
        /// Http response status code
        /// This depends on web server response. See here for available list: https://en.wikipedia.org/wiki/List_of_HTTP_status_codes
        /// A Http error is 404, good result is 200/OK
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Set to true if request was successful, false in case of web-error or cancellation
        /// </summary>
        public bool IsSuccessStatusCode { get; set; }

        /// <summary>
        /// Indicates the result of the request is cancelled.
        /// </summary>
        public bool IsCancelled { get; set; }

        /// <summary>
        /// Cached parsed Json object of the response data.
        /// To save memory and performance time the json is parsed on-demand by the <see cref="Json"/> property.
        /// </summary>
        JObject _json;

        /// <summary>
        /// Return the json object from the response message
        /// </summary>
        public JObject Json {
            get
            {
                try
                {
                    // The first successful parse is cached. An empty body returns a new empty
                    // JObject on each read, so changes to it are not kept. Text that is not a JSON
                    // object, such as an array, fails on every read and logs each time.
                    if (_json == null && !string.IsNullOrWhiteSpace (this.ResponseString))
                    {
                        var parseStart = DateTime.Now;
                        _json = JObject.Parse (this.ResponseString);
                        Log.trace ("JsonRequestResult", "JObject Parse: time={0}ms", (DateTime.Now - parseStart).TotalMilliseconds);
                    }
                    else if (_json == null)
                        return new JObject (); // Return empty list to prevent reference null object

                    return _json;
                }
                catch (Exception ex)
                {
                    Log.exception (TAG, ex, "Json Exception: {0}", ex.Message);
                    Log.error (TAG, "JSON Response: \n{0}", ResponseString);

                    // Callers must null-check: null means unparsable text, and an empty object
                    // means no body.
                    return null;
                }
            }
        }//Json
    }
}
