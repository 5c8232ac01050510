/*
 * Pings the service with the device's push token and remembers when it last answered with status
 * OK. RunAsync decides whether a ping is due, sets IsHandling and hands Run to a pool thread. Run
 * clears IsHandling when it finishes.
 */
using newt = Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using GARDEVIK.WebService;

namespace GARDEVIK.MyData
{
    public class Ping
    {
        //
        // Static
        //
        static System.DateTime LastContact;
        /// <summary>
        /// True from the moment RunAsync starts a ping until Run finishes, so unforced calls in
        /// between are dropped.
        /// </summary>
        static bool IsHandling;
        //
        // Methods
        //
        public static async void RunAsync(bool force = false)
        {
            if (!force)
            {
                // LastContact starts at DateTime.MinValue, so the first call always passes. If the
                // last OK came 3 minutes ago, the call returns here.
                if ((System.DateTime.Now - Ping.LastContact).TotalMinutes < 5)
                {
                    return;
                }
                if (Ping.IsHandling)
                {
                    return;
                }
            }
            // When force is true, both checks are skipped, so a forced ping can overlap one that
            // is still running.
            Ping.IsHandling = true;
            // Run blocks on the request for up to 20 seconds, so it goes to a pool thread; async void
            // means callers can neither await it nor observe its errors.
            await Task.Factory.StartNew(delegate()
            {
                Ping.Run();
            });
        }

        private static void Run()
        {
            try
            {
                using (JsonRequest jsonRequest = new JsonRequest(System.Net.Http.HttpMethod.Get, "https://service.example/api/ping"))
                {
                    jsonRequest.AddHeader("push_token", string.Format("{0}", AppSettings.PushToken));
                    JsonRequestResult res = jsonRequest.Send(20);
                    if (res.Json != null)
                    {
                        string value = res.Json.Value<string>("status");
                        // The status comparison ignores case. Any other reply leaves LastContact
                        // unchanged, so the next unforced call tries again.
                        if (value != null && value.ToUpper().Equals("OK"))
                        {
                            Ping.LastContact = System.DateTime.Now;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.exception("MyData.Ping", ex, "Run() Exception: {0}", ex.Message);
            }
            // Any exception from the request or parsing is caught above, so this line is still
            // reached and the flag does not stay set.
            Ping.IsHandling = false;
        }
    }
}
