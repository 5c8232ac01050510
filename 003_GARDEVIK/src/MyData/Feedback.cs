/*
 * Sends user feedback to the webservice and turns the reply into a FeedbackResult. SendAsync
 * builds a JSON body from UserEmail, Message and Type plus an empty logfileinfo array, and posts
 * it to "feedback" through JsonRequest. It then checks the reply in order: cancellation, HTTP
 * status, whether the body parses, and the "$status" field. Only HTTP 200 with a "$status" that
 * parses as OK gives Success=true. Every other checked path sets Success false with an
 * ErrorMessage.
 */
using System;

using Newtonsoft.Json.Linq;
using GARDEVIK.WebService;

namespace GARDEVIK.MyData
{
    public class Feedback
    {
        private const string TAG = "MyData.Feedback";
        private Log log;

        private const string URL_FEEDBACK = "http://localhost/vidonderweg/service/feedback";

        public Feedback()
        {
            log = new Log(TAG);
        }

        /// <summary>
        /// Sent as "email"; a null value is written as JSON null, not omitted.
        /// </summary>
        public string UserEmail { get; set; }

        public string Type { get; set; }

        public string Message { get; set; }

        public string LogFilePath { get; set; }

        /// <summary>
        /// Sends the feedback to the webservice.
        /// </summary>
        /// <returns>FeedbackResult</returns>
        public async System.Threading.Tasks.Task<FeedbackResult> SendAsync ()
        {
            var result = new FeedbackResult ();

            try {
                // Create a feedback request
                using (var request = new JsonRequest(System.Net.Http.HttpMethod.Post, "feedback")) {

                    // Create Json data object
                    var jsonObj = new JObject(
                        new JProperty("email", UserEmail),
                        new JProperty("message", Message),
                        new JProperty("type", Type),
                        new JProperty("logfileinfo", new JArray() )
                        );

                    // Uses the default logging, so the posted JSON, including the email address,
                    // is written to the debug log.
                    request.SetData(jsonObj.ToString());

                    Log.debug(TAG, "Submit(): Calling request, JSON:\n{0}", jsonObj);
                    // JsonRequest.SendAsync reports timeouts and network errors without throwing.
                    // It returns StatusCode 0, which is not OK and so lands in the HTTP-failure
                    // branch below.
                    var resultData = await request.SendAsync();
                    Log.debug(TAG,"Request result: cancelled={0}, status={1}, body=\n{2}", resultData.IsCancelled, resultData.StatusCode, resultData.ResponseString);

                    // Check if end result is cancelled. Dialog() "No Response on server"
                    if (resultData.IsCancelled)
                    {
                        result.Success = false;
                        result.ErrorMessage = "No response on server";
                    }

                    else if (resultData.StatusCode != System.Net.HttpStatusCode.OK) {
                        result.Success = false;
                        // Example of a timeout: ResponseString is null, so Json returns an empty
                        // JObject and the lookup yields null, giving "Request failed: http=0, json
                        // status code=".
                        result.ErrorMessage = string.Format("Request failed: http={0}, json status code={1}", resultData.StatusCode, resultData.Json["$statuscode"]);
                        Log.error (TAG, result.ErrorMessage);
                    }
                    else
                    { // Request result is ok, continue to process the json result
                        Log.debug(TAG, "Parsing json result...");
                        var jbody = resultData.Json;
                        // An empty body does not reach this branch, because Json returns an empty
                        // JObject for it. A 200 with an empty body therefore falls through to the
                        // unknown-status message with "".
                        if (jbody == null) {
                            result.Success = false;
                            result.ErrorMessage = "Invalid result";
                            Log.error (TAG, result.ErrorMessage);
                        }
                        else {
                            // Example: '{ "$statuscode": 0, "$status": "OK" }'
							var statusCode = jbody.Value<string>("$status").ParseServiceStatusCode();
							Log.debug (TAG, "Result JSON: $statusCode={0}", statusCode);
                            // Parsing ignores case, so "ok" also counts as success. A REGISTER
                            // status has no branch here and is reported as unknown.
                            if (statusCode == ServiceStatusCode.OK)
                            {
                                // Success - response: {"body":{},"$status":"OK"}
                                Log.debug(TAG, "Webservice returned status: \"OK\"");
                                result.Success = true;
                            }
                            else if (statusCode == ServiceStatusCode.Error)
                            {
                                Log.error(TAG, "Webservice returned status: \"ERROR\"");
                                result.Success = false;
                                // If "$errormsg" is absent, the lookup is null and the message
                                // ends after the colon.
                                result.ErrorMessage = string.Format("Error processing request: {0}", jbody["$errormsg"]);
                            }
                            else
                            {
								Log.error (TAG, "Webservice returned unknown status: \"{0}\"", jbody.Value<string>("$status"));
								result.Success = false;
								result.ErrorMessage = string.Format("Webservice returned unknown status \"{0}\"", jbody.Value<string>("$status"));
							}
                        }
                    }
                }
            }

            catch (Exception ex) {
                // On an exception, Success keeps its default false and ErrorMessage stays null, so
                // callers cannot rely on a message being present.
                Log.exception(TAG, ex, "Submit() Exception: {0}", ex.Message);
            }

            return result;
        }//SendAsync()

    }//Class Feedback
}//Namespace
