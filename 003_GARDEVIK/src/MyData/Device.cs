using System;

using Newtonsoft.Json.Linq;
using GARDEVIK.WebService;

namespace GARDEVIK.MyData
{
    /// <summary>
    /// Device.
    /// </summary>
    public class Device
    {
        private const string TAG = "MyData.Device";

        #region properties

        /// <summary>
        /// Set to true when setup returns 'REGISTER' and the device registration workflow is started.
        /// This is stage 2 in the FCM push token registration procedure. In this state the device can't receive push
        /// notifications for traffic alerts.
        /// </summary>
        public static bool IsRegistering { get; private set; }

        /// <summary>
        /// Set to true when setup returns 'OK'/successful and push token is registered with this session.
        /// In this state the device can receive push notifications for traffic alerts.
        /// </summary>
        public static bool IsRegisteredInCurrentSession { get; private set; }

        #endregion

        public Device()
		{
		}

        /// <summary>
        /// Register the FCM push token of the device. This allows the web server to push notifications towards the device for e.g. traffic alerts.
        /// The push notification provider in Google Android OS is Google Cloud Messaging also known as GCM.
        /// Reference: https://developer.android.com/google/gcm/index.html
        /// Register push-token for push-notifications. Message channel is towards Google Cloud Messaging (GCM).
        /// Set to tempToken="" to un-register from push-notifications.
        /// </summary>
        /// <param name="token">FCM Token</param>
        public static async System.Threading.Tasks.Task<DeviceResult> RegisterPushToken (string token)
        {
            // Success is true only for status OK. REGISTER sets IsRegistering and leaves Success
            // false. A non-200 HTTP status returns this default object with no message.
            var result = new DeviceResult();

            try
            {
                // Disposing the request also releases its content, which holds the token.
                using (var request = new JsonRequest(System.Net.Http.HttpMethod.Post, "device"))
                {
                    // Prepare Json request
                    JObject jsonobj = new JObject(
                        new JProperty("token", token)
                    );

                    request.SetData(jsonobj.ToString(), logData: false);	// Do not log POST data because this contains the push token. Security Risk!

                    Log.debug(TAG, "RegisterPushToken(): Calling request");
                    var resultData = await request.SendAsync();
                    Log.debug(TAG, "RegisterPushToken(): Request result: cancelled={0}, status={1}, result-string:\n{2}", 
						resultData.IsCancelled, resultData.StatusCode, resultData.ResponseString);

                    // Check if end result is cancelled
                    if (resultData.IsCancelled)
                    {
                        result.Success = false;
                        // A cancelled call returns with ErrorMessage still null, so callers can
                        // tell it apart from a server refusal.
                        return result; // End method - Early exit in case cancelled
                    }

                    // Check on request error
                    if (resultData.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        // Nothing to do, IndicatorRegisterPush() fails silently in case of an error
                    }
                    else
                    { // Request result is ok, continue to process the json result
                        JObject jbody = resultData.Json;
                        // Json gives an empty object for an empty body and null for text that does
                        // not parse. Both count as an invalid result.
                        if (jbody == null || jbody.Count == 0)
                        {
                            result.Success = false;
                            result.ErrorMessage = "Invalid result";
                        }
                        else
                        {
                            // Example: {"body":{},"$status":"REGISTER"}
                            if (jbody.Value<string>("$status").ParseServiceStatusCode() == ServiceStatusCode.OK)
                            {
                                // Success - response: {"body":{},"$status":"OK"}
                                Log.debug(TAG, "RegisterPushToken(): Response from webservice: OK");
                                // Both static flags have private setters and are only ever set to
                                // true in this method. Once set, they stay true for the life of
                                // the process.
                                Device.IsRegisteredInCurrentSession = true;
                                result.Success = true;
                            }
                            else if (jbody.Value<string>("$status").ParseServiceStatusCode() == ServiceStatusCode.Register)
                            {
                                // Registration needed - response: {"body":{},"$status":"REGISTER"}
                                Log.trace(TAG, "RegisterPushToken(): Response from webservice: REGISTER");
                                // Not All ready State (which is "OK" value in return message).
                                Device.IsRegistering = true;
                                // Device.IsRegistering persists across calls, while
                                // result.IsRegistering describes only this call.
                                result.IsRegistering = true;
                            }
                            else
                            {
                                // Any other status lands here, including a missing one, which
                                // parses as Unknown. The server's $errormsg is shown when present.
                                Log.debug(TAG, "RegisterPushToken(): Response from webservice: {0}", jbody.Value<string>("$status"));
                                // Incompatible application State.
                                if (!string.IsNullOrEmpty(jbody.Value<string>("$errormsg")))
                                    result.ErrorMessage = "Fout: " + jbody.Value<string>("$errormsg");
                                else
                                    result.ErrorMessage = "Fout: Registratie mislukt";
                            }
                        }
                    } //End of request wsResult == WebService.Result.OK
                } // Using request

            } catch (Exception ex) {
				// Success stays false. The message is the same as for an unrecognised status, so
				// the user sees one failure text.
				result.ErrorMessage = "Fout: Registratie mislukt";
				Log.exception (TAG, ex, "Exception: {0}", ex.Message);
			}

            return result;
        }
    }
}
