using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using Newtonsoft.Json.Linq;

namespace GARDEVIK.WebService
{
    /// <summary>
    /// Json request container class for sending web requests
    /// Encapsulates the async web-request logic. Status and cancel methods are exposed to the caller
    /// and can be accessed any time including during a web request in progress.
    /// For convenience and lack of a better place the JsonRequest also extends the HttpRequestMessage semantically.
    /// The httpRequest instance has all the interface methods exposed. E.g. Content, Headers, PushContent, Method etc.
    /// </summary>
    public class JsonRequest : IDisposable
    {
        private const string TAG = "WebService.JsonRequest";
        private Log log;

        // Default timeout of 20 sec request timeout
        private const int DEFAULT_TIMEOUT_SECS = 20;

        // Full request url like: http://localhost/app/dev/service/setup
        private string requestUri;

        // Short request url for e.g. log messages like: service/setup (without "http://localhost/app/dev/" )
        private string requestUriShort;

        // .NET HttpClient request instance
        private Request httpRequest;

        // Cancellation Token for CANCEL method
        private CancellationToken cancelToken;

        /// <summary>
        /// Create a new json http request
        /// </summary>
        /// <param name="method">HttpMethod (GET/POST)</param>
        /// <param name="requestUri">Full request url string</param>
        public JsonRequest(HttpMethod method, string requestUri)
        {
            // log must exist before SetRequestUri runs, because that method logs through it. The
            // URI is also resolved before the Request is built, since Request takes the final URL
            // and adds all headers at once.
            log = new Log(TAG);
            // Combine request uri
            this.SetRequestUri(requestUri);

            // Create request instance
            httpRequest = new Request(method, this.requestUri);
        }

        /// <summary>
        /// True if request is cancelled
        /// </summary>
        /// <value><c>true</c> if is cancelled; otherwise, <c>false</c>.</value>
        public bool IsCancelled { get; private set; }

        /// <summary>
        /// During construction of the JsonRequest the url is combined
        /// from the Service base url and the json method url e.g. 'version' => '{BASEURL}/version'
        /// </summary>
        /// <param name="requestUri">Request URI.</param>
        void SetRequestUri(string requestUri)
        {
            // The short form keeps the caller's text for log lines. Anything starting with "http"
            // in any case is used unchanged. Otherwise BASEURL is prefixed with exactly one slash,
            // so "camera" and "/camera" both give BASEURL + "/camera". A null URI throws here.
            requestUriShort = requestUri;
            if (!requestUri.ToLower().StartsWith("http") )
            {
                // 'requestUri' NOT contains full url, this means we only have the json method url like 'setup'. 
                // We need to combine with the base service url
                if (requestUri.StartsWith("/"))
                    this.requestUri = BASEURL + requestUri;
                else
                    this.requestUri = BASEURL + "/" + requestUri;
            }
            else
            {
                // 'requestUri' already contains full url, no further action is needed
                this.requestUri = requestUri;
            }

            log.Info("SetRequestUri(), result: '{0}'", this.requestUri);
        }

        /// <summary>
        /// Add (additional) custom Http request header.
        /// According to .NET help to add content headers use HttpContent.Headers.
        /// <see cref="SetData"/>
        /// </summary>
        /// <param name="key">Header key name</param>
        /// <param name="value">Header value</param>
        public void AddHeader(string key, string value)
        {
            log.Debug("AddHeader() key={0}, value={1}, RequestUrl={2}", key, value, requestUri);
            // Headers.Add validates the name and value. It throws for content headers such as
            // Content-Type, which belong on the content set by SetData.
            httpRequest.Headers.Add(key, value);
        }

        /// <summary>
        /// Clear all header in the http request
        /// </summary>
        public void ClearHeaders ()
        {
            // This also removes the device, user and session headers that Request's constructor
            // added.
            httpRequest.Headers.Clear();
        }
         
        /// <summary>
        /// Set POST data content in string format
        /// </summary>
        /// <param name="dataString">POST json data in string format</param>
        /// <param name="logData">Optional logging: true=data is internally logged (true=default), false=no logging.
        /// logData=false for the case the token is submitted because this is a sensitive piece of information</param>
        public void SetData(string dataString, bool logData = true)
        {
            if (logData)
                log.Debug("SetData() for requestUrl:{0} \n{1}", requestUri, dataString);
            // StringContent defaults to text/plain with UTF-8, not application/json. Calling this
            // again replaces the earlier content.
            httpRequest.Content = new StringContent(dataString);
        }

        /// <summary>
        /// Set Cancellation Token for the task
        /// </summary>
        /// <param name="ct">Cancellation Token</param>
        public void SetCancellationToken(CancellationToken ct)
        {
            // CancellationToken.None is the default. SendAsync and Send compare against it to
            // choose the SendAsync overload.
            cancelToken = ct;
        }

        /// <summary>
        /// Send request asynchronously 
        /// </summary>
        /// <param name="timeoutSeconds">Http connection timeout in seconds</param>
        public async Task<JsonRequestResult> SendAsync(int timeoutSeconds=DEFAULT_TIMEOUT_SECS)
        {
            // DateTime.Now is used only for the runtime in the END log line.
            var startTime = DateTime.Now;   // Logging: Start runtime for logging
            var shortRequestUri = this.requestUriShort;

            log.Debug("Send([{0}]), BEGIN", shortRequestUri);

            // No failure path throws; this object is always returned. StatusCode stays 0,
            // ResponseString null and IsSuccessStatusCode false unless a response arrived.
            var jsonRequestResult = new JsonRequestResult();

            try
            {
                // HttpClient.Timeout can only be set before a client's first request, so a fresh
                // client per call lets each call use its own value. new TimeSpan(0,0,0,s) is s
                // seconds, so the default 20 gives 00:00:20. Zero or negative seconds make the
                // setter throw, and the general catch logs it.
                using (var client = new HttpClient())
                {
                    // Set request timeout
                    client.Timeout = new TimeSpan(0, 0, 0, timeoutSeconds);
                    log.Debug("Send([{0}]) Setting timeout: {1}", shortRequestUri, client.Timeout);

                    // httpRequest is a single HttpRequestMessage, and HttpClient refuses to send
                    // the same message twice. A second send on one JsonRequest therefore ends in
                    // the general catch.
                    log.Debug("Send([{0}]) Sending request: method={1}, url={2}", shortRequestUri, httpRequest.Method, requestUri);

					// We need to have a content in case the webservice method does not have the send any data. 
					// In Http POST must always contain something in the post-data (generates error otherwise)
					if (httpRequest.Content == null && httpRequest.Method == HttpMethod.Post)
						httpRequest.Content = new StringContent(string.Empty);

					// Execute request
					HttpResponseMessage response;
                    //------------------ SEND ----------------------

                    if (cancelToken == CancellationToken.None)
                    {
                        // Version [A] - Without cancel support
                        response = await client.SendAsync(httpRequest);
                    }
                    else
                    {
                        // Version [B] - With cancel support
                        response = await client.SendAsync(httpRequest, cancelToken);
                    }

                    // Non-2xx statuses do not throw. The body is still read, and callers decide by
                    // StatusCode.
                    jsonRequestResult.StatusCode = response.StatusCode;
                    jsonRequestResult.IsSuccessStatusCode = response.IsSuccessStatusCode;

                    log.Debug("Send([{0}]) Request result: StatusCode={1}({2}), IsSuccessStatusCode={3}, Url={4}, Method={5}", 
						shortRequestUri, response.StatusCode, (int)response.StatusCode, response.IsSuccessStatusCode, requestUri, response.RequestMessage.Method);

                    //------------------ READ RESPONSE ----------------------
                    jsonRequestResult.ResponseString = await response.Content.ReadAsStringAsync();

                    // Log a part or the complete response data dump for debugging purposes
                    if (string.IsNullOrWhiteSpace(jsonRequestResult.ResponseString))
                        log.Warning ("Send([{0}]) Response data is Empty!", shortRequestUri);
                    else
                    {
                        // At most 3 KB (3072 chars) of the body is logged. For example, a 10,000
                        // char body logs length=10000 plus its first 3072 chars.
                        int logmaxlength = jsonRequestResult.ResponseString.Length;
                        if (logmaxlength > 3*1024)
                            logmaxlength = 3*1024;

                        log.Trace ("Send([{0}]) Response data: length={1}, Content:\n{2}", 
							shortRequestUri, jsonRequestResult.ResponseString.Length, jsonRequestResult.ResponseString.Substring(0, logmaxlength));
                    }
                } //End of using (HttpClient client...
            }
            catch (OperationCanceledException)
            {
                // HttpClient also reports its own Timeout as an OperationCanceledException, so the
                // caller's token decides the outcome. A signalled token means cancelled; anything
                // else is treated as a timeout.
                if (cancelToken.IsCancellationRequested)
                {
                    jsonRequestResult.IsCancelled = true;
                    log.Debug ("Send([{0}]): Task canceled", shortRequestUri);
                }
                else
                    log.Error ("Send([{0}]): Request timeout!", shortRequestUri);
            }
            catch (Exception ex)
            {
                // Log exception message and exception inner message (if available)
                if (cancelToken.IsCancellationRequested)
                {
                    // The token is checked first here too, so any failure after cancellation is
                    // reported as cancelled rather than as an error.
                    jsonRequestResult.IsCancelled = true;
                    log.Debug ("Send([{0}]): Task canceled", shortRequestUri);
                }
                else if (!string.IsNullOrWhiteSpace(ex.Message))
                    log.Exception (ex, "Send([{0}]) Exception: {1}", shortRequestUri, ex.Message);
                else if (ex.InnerException != null && !string.IsNullOrWhiteSpace(ex.InnerException.Message))
                    log.Exception (ex, "Send([{0}]) Exception: {1}", shortRequestUri, ex.InnerException.Message);
                else
                    log.Exception (ex, "Send([{0}]) Exception: NO EXCEPTION MESSAGE AVAILABLE", shortRequestUri);
            }

            log.Info ("Send([{0}]), END, runtime={1}ms", shortRequestUri, Math.Round((DateTime.Now - startTime).TotalMilliseconds));

            // Never null. The callers shown check IsCancelled first, then StatusCode.
            return jsonRequestResult;
        }//SendAsync()

        /// <summary>
        /// Send request and block until the response is read
        /// </summary>
        /// <param name="timeoutSeconds">Http connection timeout in seconds</param>
        public JsonRequestResult Send(int timeoutSeconds=DEFAULT_TIMEOUT_SECS)
        {
            // Blocking counterpart of SendAsync, with the same result fields and log lines.
            var startTime = DateTime.Now;   // Logging: Start runtime for logging
            var shortUri = this.requestUriShort;

            log.Debug("Send([{0}]), BEGIN", shortUri);

            var result = new JsonRequestResult();

            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.Timeout = new TimeSpan(0, 0, 0, timeoutSeconds);
                    log.Debug("Send([{0}]) Setting timeout: {1}", shortUri, httpClient.Timeout);
                    log.Debug("Send([{0}]) Sending request: method={1}, url={2}", shortUri, httpRequest.Method, requestUri);

                    // A POST without data still needs an (empty) content
                    if (httpRequest.Content == null && httpRequest.Method == HttpMethod.Post)
                        httpRequest.Content = new StringContent(string.Empty);

                    HttpResponseMessage responseMessage = null;
                    Task<HttpResponseMessage> sendTask = (cancelToken == CancellationToken.None)
                        ? httpClient.SendAsync(httpRequest)
                        : httpClient.SendAsync(httpRequest, cancelToken);
                    // Wait() rethrows failures wrapped in an AggregateException, so they reach the
                    // general catch below, not the OperationCanceledException one. A signalled
                    // token is still reported as cancelled there.
                    sendTask.Wait();
                    responseMessage = sendTask.Result;

                    result.StatusCode = responseMessage.StatusCode;
                    result.IsSuccessStatusCode = responseMessage.IsSuccessStatusCode;

                    log.Debug("Send([{0}]) Request result: StatusCode={1}({2}), IsSuccessStatusCode={3}, Url={4}, Method={5}",
                        shortUri, responseMessage.StatusCode, (int)responseMessage.StatusCode, responseMessage.IsSuccessStatusCode, requestUri, responseMessage.RequestMessage.Method);

                    var readTask = responseMessage.Content.ReadAsStringAsync();
                    readTask.Wait();
                    result.ResponseString = readTask.Result;

                    if (string.IsNullOrWhiteSpace(result.ResponseString))
                    {
                        log.Warning("Send([{0}]) Response data is Empty!", shortUri);
                    }
                    else
                    {
                        // Same 3 KB log cap as SendAsync.
                        int logLength = Math.Min(result.ResponseString.Length, 3*1024);
                        log.Trace("Send([{0}]) Response data: length={1}, Content:\n{2}",
                            shortUri, result.ResponseString.Length, result.ResponseString.Substring(0, logLength));
                    }
                }
            }
            catch (OperationCanceledException)
            {
                if (cancelToken.IsCancellationRequested)
                {
                    result.IsCancelled = true;
                    log.Debug("Send([{0}]): Task canceled", shortUri);
                }
                else
                    log.Error("Send([{0}]): Request timeout!", shortUri);
            }
            catch (Exception ex)
            {
                if (cancelToken.IsCancellationRequested)
                {
                    result.IsCancelled = true;
                    log.Debug("Send([{0}]): Task canceled", shortUri);
                }
                else if (!string.IsNullOrWhiteSpace(ex.Message))
                    log.Exception(ex, "Send([{0}]) Exception: {1}", shortUri, ex.Message);
                else if (ex.InnerException != null && !string.IsNullOrWhiteSpace(ex.InnerException.Message))
                    log.Exception(ex, "Send([{0}]) Exception: {1}", shortUri, ex.InnerException.Message);
                else
                    log.Exception(ex, "Send([{0}]) Exception: NO EXCEPTION MESSAGE AVAILABLE", shortUri);
            }

            log.Info("Send([{0}]), END, runtime={1}ms", shortUri, Math.Round((DateTime.Now - startTime).TotalMilliseconds));

            return result;
        }//Send()

        /// <summary>
        /// Release used resources. Must be called so do not forget!
        /// </summary>
        public void Dispose()
        {
            // Disposing the request also disposes its content. The field is nulled, so this
            // instance cannot be used after Dispose.
            httpRequest.Dispose();
            httpRequest = null;
        }

        /// <summary>
        /// Service Base URL: {SCHEMA}://{DOMAIN}:{PORT}/{PATH}
        /// Do not add trailing slash at the end!
        /// </summary>
        static string BASEURL = "http://app.traffic-info.example:8080/service/v2";

    }
}
