/*
 * Keeps a per-route delay alert setting both on the web service and in the local SQLite settings
 * table. Load posts only the route id, parses the "gardevik" reply into a new alert and writes it
 * locally, reusing any stored row's uid. SaveAsync posts the full settings to the same endpoint
 * and writes locally only after the service answers OK. SaveDB needs Traject set, so alerts from
 * LoadAllForTraject or Load can be saved directly. TrajectAlertSound lists the sound names kept in
 * Sound.
 */
using System;
using System.Collections.Generic;
using SQLite;
using System.Linq;
using Newtonsoft.Json.Linq;
using GARDEVIK.WebService;
using System.Threading.Tasks;
using System.Net.Http;

namespace GARDEVIK.MyData
{
    [Table("traject_alerts")]
    public class TrajectAlert
    {
        private const string TAG = "MyData.TrajectAlert";
        /// <summary>
        /// Logger tagged with TAG, used only to report ParseJson failures.
        /// </summary>
        private Log log = new Log(TAG);
        /// <summary>
        /// Load and SaveAsync both POST here; the body alone tells a read from a write.
        /// </summary>
        private const string URL_SETTINGS = "traject/alerts/settings";

        public TrajectAlert()
        {
            // Defaults for a new alert: weekdays from 07:00 to 09:00, a minimum delay of 20
            // minutes and the GARDEVIK tune.
            Days = GARDEVIK.MyData.Days.Weekdays;
            Sound = TrajectAlertSound.GARDEVIK_TUNE;
            MaxDelayMinutes = 20;
            // The date part is pinned to 1970-01-01 so only hour and minute carry meaning;
            // ParseJson rebuilds parsed times on the same date.
            StartTime = new DateTime(1970, 1, 1, 7, 0, 0);
            EndTime = new DateTime(1970, 1, 1, 9, 0, 0);
        }

        /// <summary>
        /// A uid from SaveDB is Guid.ToString("N"), which is exactly 32 hex characters, matching
        /// this limit.
        /// </summary>
        [Column("uid"), PrimaryKey, MaxLength(32)]
        public string Uid { get; set; }

        [Column("traject_id")]
        public int TrajectId { get; set; }

        [Column("enabled")]
        public bool Enabled { get; set; }

        [Column("start_time")]
        public DateTime StartTime { get; set; }

        [Column("end_time")]
        public DateTime EndTime { get; set; }

        [Column("max_delay_minutes")]
        public int MaxDelayMinutes { get; set; }

        /// <summary>
        /// Not stored itself; the flags reach the table through DaysInt.
        /// </summary>
        [Ignore]
        public Days Days { get; set; }

        /// <summary>
        /// SQLite reads and writes this int column, and the getter and setter cast straight to and
        /// from the Days flags.
        /// </summary>
        [Column("days")]
        public int DaysInt
        {
            get { return (int)Days; }
            set { Days = (Days)value; }
        }

        [Column("sound")]
        public string Sound { get; set; }

        [Ignore()]
        public Traject Traject { get; set; }

        /// <summary>
        /// Traject is ignored by SQLite, so each loaded alert gets it attached here; without it
        /// SaveDB would return false.
        /// </summary>
        public static List<TrajectAlert> LoadAllForTraject(Traject traject)
        {
            // Let SQLite load all TrajectAlert for this Traject
            List<TrajectAlert> list = DB.Settings.Table<TrajectAlert>().Where(r => r.TrajectId.Equals(traject.Id)).ToList<TrajectAlert>();

            foreach (TrajectAlert alert in list)
            {
                alert.Traject = traject;
            }

            // Return the list
            return list;
        }

        /// <summary>
        /// Fetches the alert for a route from the web service and stores it locally. Returns null
        /// if the request fails or the reply has no "gardevik" element.
        /// </summary>
        public async static Task<TrajectAlert> Load(Traject traject)
        {
            // Instantiate a WebService request
            using (JsonRequest request = new JsonRequest(HttpMethod.Post, URL_SETTINGS))
            {
                // A temporary alert exists only so CreateLoadJson can read the route id from
                // Traject.
                request.SetData(new TrajectAlert() { Traject = traject }.CreateLoadJson());

                // Send the request
                JsonRequestResult result = await request.SendAsync();

                // Got it?
                JToken json = result.Json == null ? null : result.Json.Value<JToken>("gardevik");
                if (json != null && json["result"] != null && json["result"].Value<string>("status").ParseServiceStatusCode() == ServiceStatusCode.OK)
                {
                    // Instantiate a TrajectAlert
                    TrajectAlert alert = new TrajectAlert()
                    {
                        Traject = traject
                    };

                    // Parse the json into the TrajectAlert object
                    alert.ParseJson(json);

                    // Reuse this traject's row, if any, instead of adding one more
                    TrajectAlert stored = DB.Settings.Table<TrajectAlert>().Where(r => r.TrajectId == traject.Id).FirstOrDefault();
                    // When the route already has a row, copying its uid sends SaveDB down the
                    // InsertOrReplace path keyed on uid. Otherwise Uid stays null and a fresh row
                    // is inserted.
                    if (stored != null)
                    {
                        alert.Uid = stored.Uid;
                    }
                    alert.SaveDB();

                    // return the TrajectAlert
                    return alert;
                }
            }

            // Nope
            return null;
        }

        /// <summary>
        /// Returns Success true only after a status of OK, and the local row is written only in
        /// that case. On any other reply the database is left untouched.
        /// </summary>
        public async Task<TrajectResult> SaveAsync()
        {
            // Instantiate a WebService request
            using (JsonRequest request = new JsonRequest(HttpMethod.Post, URL_SETTINGS))
            {
                request.SetData(CreateJson());

                // Send the request
                JsonRequestResult result = await request.SendAsync();

                // Got it?
                JToken json = result.Json == null ? null : result.Json.Value<JToken>("gardevik");
                // Stays null when there is no reply body or no "gardevik" element, so ErrorMessage
                // below is null too.
                JToken status = json == null ? null : json["result"];
                if (status != null && status.Value<string>("status").ParseServiceStatusCode() == ServiceStatusCode.OK)
                {
                    // Save it to the database
                    SaveDB();

                    // Return success
                    return new TrajectResult()
                    {
                        Success = true
                    };
                }

                // Nope
                return new TrajectResult()
                {
                    Success = false,
                    ErrorMessage = status == null ? null : status.Value<string>("error_message")
                };
            }
        }

        #region Parse Json input

        /// <summary>
        /// Exceptions are caught and logged, so fields set before a failure keep their parsed
        /// values and the rest keep earlier values. For example, a bad end time leaves Days at the
        /// constructor's weekdays.
        /// </summary>
        private void ParseJson(JToken json)
        {
            try
            {
                // Parse Alert settings
                Enabled = json.Value<bool>("notificatie");
                MaxDelayMinutes = json.Value<int>("min_vertraging");
                Sound = json.Value<string>("geluid_filename");

                // Get the alert periode
                JToken periode = json.Value<JToken>("periode");

                // Convert start tijdstip
                StartTime = DateTime.ParseExact(periode.Value<string>("start_tijdstip"), "HHmm", null);
                // ParseExact gives today's date, so the time is moved onto 1970-01-01; "0730"
                // becomes 1970-01-01 07:30.
                StartTime = new DateTime(1970, 1, 1, StartTime.Hour, StartTime.Minute, 0);
                
                // Convert eind tijdstip
                EndTime = DateTime.ParseExact(periode.Value<string>("eind_tijdstip"), "HHmm", null);
                EndTime = new DateTime(1970, 1, 1, EndTime.Hour, EndTime.Minute, 0);
               
                // Set flags
                Days = Days.None;
                // Days was reset to None above, so only days the reply marks true end up set.
                if (periode.Value<bool>("maandag")) Days |= Days.Monday;
                if (periode.Value<bool>("dinsdag")) Days |= Days.Tuesday;
                if (periode.Value<bool>("woensdag")) Days |= Days.Wednesday;
                if (periode.Value<bool>("donderdag")) Days |= Days.Thursday;
                if (periode.Value<bool>("vrijdag")) Days |= Days.Friday;
                if (periode.Value<bool>("zaterdag")) Days |= Days.Saturday;
                if (periode.Value<bool>("zondag")) Days |= Days.Sunday;
            }
            catch (Exception e)
            {
                // A missing key or a time string that is not exactly HHmm ends up here instead of
                // reaching the caller.
                log.Exception(e, "ParseJson() Exception: {0}", e.Message);
            }
        }

        #endregion

        #region Create json output

        /// <summary>
        /// Builds {"gardevik":{"traject":{"id":..},"alert_settings":{..,"periode":{..}}}} with
        /// times written as HHmm, for example 07:00 becomes "0700". Traject must be set.
        /// </summary>
        private string CreateJson()
        {
            #region Traject

            // Traject
            JObject jTraject = new JObject();
            jTraject["id"] = Traject.Id;

            #endregion
            #region Alert settings

            // Alert settings
            JObject jAlertSettings = new JObject();
            jAlertSettings["notificatie"] = Enabled;
            jAlertSettings["min_vertraging"] = MaxDelayMinutes;
            jAlertSettings["geluid_filename"] = Sound;

            #endregion
            #region Periode

            // periode
            JObject jPeriode = new JObject();
            jPeriode["start_tijdstip"] = StartTime.ToString("HHmm");
            jPeriode["eind_tijdstip"] = EndTime.ToString("HHmm");
            // Each flag becomes its own boolean under the same keys ParseJson reads, so a value
            // written here parses back to the same Days.
            jPeriode["maandag"] = Days.HasFlag(Days.Monday);
            jPeriode["dinsdag"] = Days.HasFlag(Days.Tuesday);
            jPeriode["woensdag"] = Days.HasFlag(Days.Wednesday);
            jPeriode["donderdag"] = Days.HasFlag(Days.Thursday);
            jPeriode["vrijdag"] = Days.HasFlag(Days.Friday);
            jPeriode["zaterdag"] = Days.HasFlag(Days.Saturday);
            jPeriode["zondag"] = Days.HasFlag(Days.Sunday);
            jAlertSettings["periode"] = jPeriode;

            #endregion
            #region gardevik

            // gardevik
            JObject jGardevik = new JObject();
            jGardevik["traject"] = jTraject;
            jGardevik["alert_settings"] = jAlertSettings;

            // Req
            JObject jReq = new JObject();
            jReq["gardevik"] = jGardevik;

            #endregion

            // Return json string
            return jReq.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// The load request sends only the route id inside the same "gardevik" wrapper.
        /// </summary>
        public string CreateLoadJson()
        {
            // traject
            JObject jTraject = new JObject();
            jTraject["id"] = Traject.Id;
                       
            // req
            JObject jGardevik = new JObject();
            jGardevik["traject"] = jTraject;

            JObject jReq = new JObject();
            jReq["gardevik"] = jGardevik;

            // Return json string
            return jReq.ToString(Newtonsoft.Json.Formatting.None);
        }

        #endregion

        /// <summary>
        /// Returns true only when SQLite reports exactly one affected row.
        /// </summary>
        public bool SaveDB()
        {
            // Check for Traject
            if (Traject == null) return false;
            
            // Check TrajectId
            if (TrajectId == 0)
            {
                // A zero id means the alert was never tied to a route, so it takes the id of the
                // attached Traject.
                TrajectId = Traject.Id;
            }

            // Check uid
            if (string.IsNullOrWhiteSpace(Uid))
            {
                // A missing uid marks a new record, so it gets a fresh id and a plain Insert.
                Uid = Guid.NewGuid().ToString("N");

                // Save new TrajectAlert
                return DB.Settings.Insert(this).Equals(1);
            }

            // Update TrajectAlert, or write it again after the rows were cleared for a new profile
            return DB.Settings.InsertOrReplace(this).Equals(1);
        }
    }

    /// <summary>
    /// The string values are stored in Sound and sent to the service as "geluid_filename".
    /// </summary>
    public class TrajectAlertSound
    {
        public const string NONE = "none";

        public const string DEFAULT = "default";

        public const string CAR_HORN_TWICE = "car_horn_twice";

        public const string GARDEVIK_TUNE = "gardevik_tune";

        public const string CAR_BRAKE = "car_brake";

        public const string PASSING_CAR = "passing_car";

        public static List<string> GetList()
        {
            // A new list is built on every call, with DEFAULT first and NONE last.
            return new List<string>() {DEFAULT, GARDEVIK_TUNE, CAR_HORN_TWICE, CAR_BRAKE, PASSING_CAR, NONE};
        }
    }
}
