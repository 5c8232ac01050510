/*
 * Keeps a route and its trajects in the local SQLite "routes" table and sends it to the web
 * service as JSON. LoadFromDB and LoadAllFromDB read rows and then fill Trajects through
 * Traject.LoadAllForRoute. SaveToDB writes the row first and then each traject. Save and
 * SaveWithoutTrajects post the output of ToJson to the edit URL and read a status from the reply.
 * Delete removes the trajects one by one through Traject.Delete. The Async variants only run the
 * synchronous method on a pool thread. ParseFromJson and UpdateTrajectInfo take service JSON and
 * build or refresh the in-memory route.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SQLite;
using GARDEVIK.WebService;

namespace GARDEVIK.MyData
{
    [Table("routes")]
    public class Route
    {
        /// <summary>
        /// Name of class for logging.
        /// </summary>
        private const string TAG = "MyData.Route";
        private const char WAYPOINTS_SEPARATOR = ';';
        private const string URL_EDIT = "/routes/edit";
        /// <summary>
        /// True only while SaveWithoutTrajects has its request in flight; read it through
        /// IsProcessingWithService.
        /// </summary>
        bool isProcessingWithService;
        Log log;

        public Route()
        {
            log = new Log(TAG);
            // Starts with an empty list, so Count, ForEach and ToJson work on a route that has no
            // trajects loaded yet.
            Trajects = new List<Traject>();
        }

        /// <summary>
        /// Local key. SaveToDB generates it as a Guid in "N" format, which is exactly 32 hex
        /// digits, matching the length limit.
        /// </summary>
        [Column("uid")]
        [PrimaryKey]
        [MaxLength(32)]
        public string Uid { get; set; }

        /// <summary>
        /// Service-side id. It is sent as "id" in ToJson, unlike Uid, which stays local.
        /// </summary>
        [Column("id")]
        public int Id { get; set; }

        [Column("name")]
        public string Name { get; set; }

        [Column("is_home_work")]
        public bool IsHomeWork { get; set; }

        /// <summary>
        /// Not stored in the routes table. Trajects are read and written separately through
        /// Traject.LoadAllForRoute and Traject.Save.
        /// </summary>
        [Ignore]
        public List<Traject> Trajects { get; set; }

        public bool IsProcessingWithService { get { return isProcessingWithService; } }

        #region Reading from/writing to DB

        /// <summary>
        /// Load Route for the given uid.
        /// </summary>
        public static Route LoadFromDB(string uid)
        {            
            var route = DB.Settings.Find<Route>(r => r.Uid.Equals(uid));
            route.LoadTrajects();
            return route;
        }            
        
        /// <summary>
        /// Load all Routes.
        /// </summary>
        public static List<Route> LoadAllFromDB()
        {
            var result = DB.Settings.Table<Route>().ToList();
            foreach (var route in result)
            {
                route.LoadTrajects();
            }
            return result;
        }

        /// <summary>
        /// Load all trajects of this route from DB.
        /// </summary>
        public void LoadTrajects()
        {
            log.Info("LoadRoutes(): BEGIN");

            // Replaces the whole list, so trajects added in memory but not yet saved are dropped.
            Trajects = Traject.LoadAllForRoute(this);
            log.Debug("LoadRoutes(): route count: {0}", Trajects.Count);

            log.Info("LoadRoutes(): END");
        }

        /// <summary>
        /// Save route to DB (not the service);
        /// </summary>
        public bool SaveToDB()
        {
            log.Info("Save() BEGIN");

            var res = false;
            // An empty or whitespace Uid means the route was never stored, so it gets a new key
            // and is inserted. Otherwise the existing row is updated by primary key. Both calls
            // return the affected row count, so 1 means success.
            if (string.IsNullOrWhiteSpace(Uid))
            {
                Uid = Guid.NewGuid().ToString("N");
                res = DB.Settings.Insert(this).Equals(1);
            }
            else
            {
                res = DB.Settings.Update(this).Equals(1);
            }

            // Trajects are written only if the route row succeeded. Every traject is still
            // attempted after one fails, and any failure makes the result false.
            if (res)
            {
                Trajects.ForEach(r =>
                {
                    if (!r.Save())
                    {
                        res = false;
                    }
                });
            }

            log.Info("Save() END, result: {0}", res);

            return res;
        }
        #endregion

        #region Web Service calls
        /// <summary>
        /// Save route on service asynchronously.
        /// </summary>
        /// <param name="onlyTraject"> onlyTraject = null --> save all Trajects
        ///                            onlyTraject != null --> save only Traject with same Uid as onlyTraject </param>
        public async Task<RouteResult> SaveAsync(Traject onlyTraject = null)
        {
            return await Task<RouteResult>.Factory.StartNew(() => { return this.Save(onlyTraject); });
        }
        /// <summary>
        /// Save all route-data on the service.
        /// </summary>
        public RouteResult Save(Traject onlyTraject = null)
        {
            // IsSucceeded and ErrorMessage are assigned only when the reply carries a result
            // section. For an invalid reply or a missing section, the result keeps its initial
            // values and only a log entry is written.
            var result = new RouteResult();

            // With onlyTraject null, every traject goes out as an array. Otherwise only that
            // traject goes out as a single object.
            var json = ToJson(includeTrajects: true, onlyTraject: onlyTraject);
            using (var request = new JsonRequest(System.Net.Http.HttpMethod.Post, URL_EDIT))
            {
                request.SetData(json);
                
                var requestResult = request.Send();
                if (requestResult.Json != null)
                {
                    var jGardevik = requestResult.Json.Value<JToken>("gardevik");
                    if (jGardevik != null)
                    {
                        var jResult = jGardevik.Value<JToken>("result");
                        if (jResult != null)
                        {
                            // Expected reply shape:
                            // {"gardevik":{"result":{"status":…,"error_message":…}}}.
                            var statusCode = jResult.Value<string>("status").ParseServiceStatusCode();
                            if (statusCode.Equals(ServiceStatusCode.OK))
                            {
                                log.Info("SaveToService() Result=OK");
                                result.IsSucceeded = true;
                                // Routes.ResetLastUpdateTime is called only on an OK status here.
                                Routes.ResetLastUpdateTime();
                            }
                            else
                            {
                                result.IsSucceeded = false;
                                result.ErrorMessage = jResult.Value<string>("error_message");
                                log.Error("SaveToService() Result={0}, ErrorMessage: {1}", statusCode, result.ErrorMessage);
                            }
                        }
                        else log.Error("SaveToService() Missing 'result' section in JSON!");
                    }
                    else log.Error("SaveToService() Missing 'gardevik' section in JSON!");
                }
                else log.Error("SaveToService() Invalid service response!");
            }

            return result;
        }

        /// <summary>
        /// Save only the route-settings to service.
        /// (so without trajects)
        /// </summary>
        public async Task<RouteResult> SaveWithoutTrajectsAsync()
        {
            return await Task<RouteResult>.Factory.StartNew(() => { return this.SaveWithoutTrajects(); });
        }
        /// <summary>
        /// Same request and reply handling as Save, but the JSON carries only id, naam and
        /// is_woon_werk, with no "traject" key.
        /// </summary>
        public RouteResult SaveWithoutTrajects()
        {
            var result = new RouteResult();
            this.isProcessingWithService = true;

            var json = ToJson(includeTrajects: false);
            using (var request = new JsonRequest(System.Net.Http.HttpMethod.Post, URL_EDIT))
            {
                request.SetData(json);

                var requestResult = request.Send();
                if (requestResult.Json != null)
                {
                    var jGardevik = requestResult.Json.Value<JToken>("gardevik");
                    if (jGardevik != null)
                    {
                        var jResult = jGardevik.Value<JToken>("result");
                        if (jResult != null)
                        {
                            var statusCode = jResult.Value<string>("status").ParseServiceStatusCode();
                            if (statusCode.Equals(ServiceStatusCode.OK))
                            {
                                log.Info("SaveOnlyRouteSettings() Result=OK");
                                result.IsSucceeded = true;
                                Routes.ResetLastUpdateTime();
                            }
                            else
                            {
                                result.IsSucceeded = false;
                                result.ErrorMessage = jResult.Value<string>("error_message");
                                log.Error("SaveOnlyRouteSettings() Result={0}, ErrorMessage: {1}", statusCode, result.ErrorMessage);
                            }
                        }
                        else log.Error("SaveOnlyRouteSettings() Missing 'result' section in JSON!");
                    }
                    else log.Error("SaveOnlyRouteSettings() Missing 'gardevik' section in JSON!");
                }
                else log.Error("SaveOnlyRouteSettings() Invalid service response!");
            }

            this.isProcessingWithService = false;

            return result;
        }

        /// <summary>
        /// Delete Route and it's Trajects on the service.
        /// </summary>
        public async Task<RouteResult> DeleteAsync()
        {
            return await Task<RouteResult>.Factory.StartNew(() => { return this.Delete(); });
        }
        /// <summary>
        /// Deletes trajects from the last to the first and stops at the first failure, copying its
        /// error message. The route entry itself is not sent anywhere by this method.
        /// </summary>
        public RouteResult Delete()
        {
            var result = new RouteResult();

            try
            {
                result.IsSucceeded = true;
                // With no trajects the loop does not run and the result stays successful.
                // Iterating backwards keeps the remaining indices valid if a deletion also removes
                // the traject from this list.
                for (var i = Trajects.Count - 1; i >= 0; i--)
                {
                    var traject = Trajects[i];
                    var resultTraject = traject.Delete();
                    if (!resultTraject.Success)
                    {
                        result.IsSucceeded = false;
                        result.ErrorMessage = resultTraject.ErrorMessage;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                result.IsSucceeded = false;
                log.Exception(ex, "DeleteFromService() Exception: {0}", ex.Message);
            }

            // Called whatever the outcome, including after an exception.
            Routes.ResetLastUpdateTime();

            return result;
        }

        #endregion
        
        #region JSON
        /// <summary>
        /// Convert Route object to JSON.
        /// If onlyTraject is not null only convert given Traject.
        /// </summary>
        public string ToJson(bool includeTrajects = true, Traject onlyTraject = null)
        {
            // Any exception while building the JSON is logged and gives null, which the save
            // methods then pass on to SetData.
            try
            {
                JObject jRoute = new JObject();
                jRoute["id"] = Id;
                jRoute["naam"] = Name;
                jRoute["is_woon_werk"] = IsHomeWork;

                if (includeTrajects)
                {
                    if (onlyTraject == null)
                    {
                        JArray jTrajects = new JArray();
                        foreach (Traject traject in Trajects)
                        {
                            jTrajects.Add(traject.ToJson());
                        }
                        jRoute["traject"] = jTrajects;
                    }
                    else
                    {
                        jRoute["traject"] = onlyTraject.ToJson();
                    }
                }


                // Build JSON structure
                JObject jProfile = new JObject();
                // Result: {"gardevik":{"profiel":{"versie":…,"route":{…}}}}.
                jProfile["versie"] = AppSettings.ProfileVersion;
                jProfile["route"] = jRoute;

                JObject jGardevik = new JObject();
                jGardevik["profiel"] = jProfile;

                JObject jRoot = new JObject();
                jRoot["gardevik"] = jGardevik;

                // Convert to string
                var json = jRoot.ToString(Formatting.None);

                log.Debug("ToJson() Result:\n{0}", jRoot.ToString());

                return json;
            }
            catch (Exception ex)
            {
                log.Exception(ex, "ToJsonAsync() Exception: {0}", ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Returns the first traject marked Favorite, otherwise the first traject in the list, and
        /// null when there are none.
        /// </summary>
        public Traject GetFavoriteTraject()
        {
            var traject = Trajects.Find(r => r.Favorite);
            if (traject == null && Trajects.Count > 0)
            {
                traject = Trajects[0];
            }
            return traject;
        }

        /// <summary>
        /// Picks the traject with the shortest TravelTime, skipping the one whose Uid matches
        /// avoidTraject. For example, with A at 30 min and B at 20 min, avoiding B returns A. If
        /// the only traject is the avoided one, it returns null.
        /// </summary>
        public Traject GetFastestTraject(Traject avoidTraject = null)
        {
            if (Trajects.Count > 0)
            {
                var trajects = Trajects.OrderBy(r => r.TravelTime.TotalMinutes).ToList();
                if (avoidTraject != null)
                {
                    trajects = Trajects.FindAll(r => r.Uid != avoidTraject.Uid).OrderBy(r => r.TravelTime.TotalMinutes).ToList();
                }

                if (trajects.Count.Equals(0)) return null;
                return trajects[0];
            }
            else return null;
        }
        #endregion

        #region Parsing and updating

        /// <summary>
        /// Reads naam and is_woon_werk and builds one Traject per entry, each pointing back to this
        /// route. On an exception, such as a missing "traject" key making the foreach fail, the
        /// error is logged and the route is returned with whatever was filled so far.
        /// </summary>
        public static Route ParseFromJson(JToken json, bool reloadGardevikAlerts = true)
        {
            var result = new Route();
            try
            {
                result.Id = json.Value<int>("id");
                result.Name = json.Value<string>("naam");
                result.IsHomeWork = json.Value<bool>("is_woon_werk");

                JToken jTrajects = json.Value<JToken>("traject");

                foreach (JToken jTraject in jTrajects)
                {
                    Traject traject = Traject.ParseFromJson(jTraject, reloadGardevikAlerts);
                    traject.Route = result;
                    result.Trajects.Add(traject);
                }
            }
            catch (Exception ex)
            {
                Log.exception(TAG, ex, "ParseFromJson() Exception: {0}", ex.Message);
            }
            return result;
        }

        public void UpdateTrajectInfo(JArray jTrajects)
        {
            if (jTrajects != null)
            {
                // Hides every traject first, so any traject absent from jTrajects stays hidden.
                // The same objects are kept; only the list is rebuilt.
                Trajects = Trajects.Select(t => { t.ShowInList = false; return t; }).ToList();              
                foreach (JToken jTraject in jTrajects)
                {
                    // Matched on the service Id, not on Uid. Entries with unknown ids are logged
                    // and skipped.
                    var trajectId = jTraject.Value<int>("id");
                    Traject traject = Trajects.Find(t => t.Id == trajectId);
                    if (traject != null)
                    {
                        traject.ParseTravelInfo(jTraject);
                        traject.ShowInList = true;
                    }
                    else
                    {
                        log.Error("UpdateTrajectInfo(): Traject with id='{0}' not found in list", trajectId);
                    }
                }
            }
        }

        /// <summary>
        /// Flips IsHomeWork in memory and sends the route with only its first traject. An empty
        /// Trajects list makes Trajects[0] throw before anything is sent.
        /// </summary>
        public Task<RouteResult> SwitchHomeWorkSettingAsync()
        {
            IsHomeWork = !IsHomeWork;
            return SaveAsync(Trajects[0]);
        }

        #endregion
    }
}
