/*
 * Represents one traject of a route in two forms: a row in the SQLite trajects table and a JSON
 * object exchanged with the web service. In the table, start, end, waypoints and polyline are
 * stored as text columns and converted through Location. ParseFromJson builds an instance from
 * service JSON and uses ParseTravelInfo to fill travel and delay time, messages and cameras, while
 * ToJson writes the editable fields back. Save stores the row and then its alerts, and Load and
 * LoadAllForRoute read rows back, with LoadAllForRoute reattaching the Route and alerts, which are
 * not columns. Delete and SubscribeForDelayAlert post JSON requests and read a status from the
 * gardevik.result node of the reply; their Async wrappers run them on a task.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SQLite;
using GARDEVIK.WebService;

namespace GARDEVIK.MyData
{
	[Table ("trajects")]
	public class Traject
	{
		private const string TAG = "MyData.Traject";
		/// <summary>
		/// Waypoints are joined with this character after each one, so the stored string ends with
		/// a separator.
		/// </summary>
		private const char WAYPOINTS_SEPARATOR = ';';

		/// <summary>
		/// Per-instance logger tagged with TAG, created in the constructor.
		/// </summary>
		private Log log;

		/// <summary>
		/// Natural key (dus zelf gegenereerd via uuid/guid). Mag leeg zijn totdat Save wordt aangeroepen.
		/// </summary>
		[Column ("uid"), PrimaryKey, MaxLength (32)]
		public string Uid { get; set; }
		/// <summary>
		/// Server identifier: read from the "id" JSON field and sent in the delete and delay-alert
		/// requests, unlike Uid, which is only used locally.
		/// </summary>
		[Column ("id")]
		public int Id { get; set; }
		[Column ("route_uid"), Indexed]
		public string RouteUid { get; set; }
		[Column ("name")]
		public string Name { get; set; }
		[Column ("polyline")]
		public string PolylineString {
			// Stored as one text column; the setter, run when a row is read back, rebuilds
			// Polyline from it.
			get {
				return Location.ListToString (Polyline);
			}
			set {
				Polyline = Location.StringToList (value);
			}
		}
		[Ignore]
		public List<Location> Polyline { get; set; }
		[Column ("order_index")]
		public int OrderIndex { get; set; }
		[Column ("favorite")]
		public bool Favorite { get; set; }
		[Column ("distance")]
		public int Distance { get; set; }
		[Ignore]
		public double DistanceInKm {
			// Divides Distance by 1000 and keeps one decimal, so 12345 gives 12.345, shown as
			// 12.3.
			get {
				return Math.Round(Distance / 1000.0, 1);
			}
		}
		[Ignore]
		public Location StartPoint { get; set; }
		[Ignore]
		public Location EndPoint { get; set; }
		[Ignore]
		public List<Location> WayPoints { get; set; }
		[Ignore]
		public Route Route { get; set; }
		[Ignore]
		public TimeSpan TravelTime { get; private set; }
		[Ignore]
		public TimeSpan TravelDelayTime { get; private set; }
		[Ignore]
		public List<TrajectAlert> Alerts { get; private set; }
		[Ignore]
		public List<GardevikMessage> GardevikMessages { get; private set; }
		[Ignore]
		public List<Camera> Cameras { get; set; }

		[Ignore]
		public bool ShowInList { get; set; }

		[Column ("startpoint")]
		public string StartPointString {
			get {
				return StartPoint.ToString();
			}
			set {
				StartPoint = Location.ParseFromString (value);
			}
		}

		[Column ("endpoint")]
		public string EndPointString {
			get {
				return EndPoint.ToString();
			}
			set {
				EndPoint = Location.ParseFromString (value);
			}
		}

		[Column ("waypointsstring")]
		public string WayPointsString {
			// Two waypoints A and B give "A;B;", with a separator after each, including the last.
			get {
				string str = string.Empty;
				this.WayPoints.ForEach ((Location wp) => {
					str += wp.ToString () + WAYPOINTS_SEPARATOR;
				});
				return str;
			}
			set {
				// Clearing first makes the assignment replace the list instead of appending to it;
				// the list itself exists because the constructor creates it.
				WayPoints.Clear ();
				// RemoveEmptyEntries drops the empty piece after the trailing separator, and
				// locations that parse to null are skipped.
				string[] locstrings = value.Split (new char[] { WAYPOINTS_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string locstr in locstrings) {
					Location loc = Location.ParseFromString (locstr);
					if (loc != null) {
						WayPoints.Add (loc);
					}
				}
			}
		}

		[Ignore]
		public string EncodedPolyline { get; set; }

		/// <summary>
		/// Every collection and both endpoints are created here, so the string setters and the
		/// ForEach calls find them non-null, including when sqlite-net builds an instance from a
		/// row.
		/// </summary>
		public Traject ()
		{
			log = new Log (TAG);
			StartPoint = new Location ();
			EndPoint = new Location ();
			WayPoints = new List<Location> ();
			GardevikMessages = new List<GardevikMessage> ();
			Polyline = new List<Location> ();
			Alerts = new List<TrajectAlert> ();
			Cameras = new List<Camera> ();
			ShowInList = true;
		}

		public static Traject Load (string uid)
		{
			// Returns null when no row has this Uid.
			return DB.Settings.Find<Traject> (t => t.Uid.Equals (uid));
		}

		public static List<Traject> LoadAllForRoute (Route route)
		{
			List<Traject> tjs = DB.Settings.Table<Traject> ().Where (t => t.RouteUid.Equals (route.Uid)).ToList ();
			for (int i = 0; i < tjs.Count; i++) {
				// Route and Alerts are not stored columns, so each loaded traject gets them
				// attached here.
				tjs [i].Route = route;
				tjs [i].LoadAlerts ();
			}
			return tjs;
		}

		private void LoadAlerts()
		{
			Alerts = TrajectAlert.LoadAllForTraject (this);
		}

		public bool Save ()
		{
			log.Trace ("Save() BEGIN");
			// The linked Route, when set, overrides any stored RouteUid.
			if (this.Route != null) {
				this.RouteUid = this.Route.Uid;
			}
			bool res = false;
			if (string.IsNullOrWhiteSpace(this.Uid)) {
				// A new Guid in "N" format is 32 hex digits, which fits the 32-character limit on
				// the uid column.
				this.Uid = Guid.NewGuid ().ToString ("N");
				// Insert and Update return the number of affected rows; only exactly one counts as
				// success.
				res = DB.Settings.Insert (this).Equals (1);
			} else {
				res = DB.Settings.Update (this).Equals (1);
			}
			// opslaan van alle trajectmeldingen
			if (res) {
				// A failing alert makes the result false but the remaining alerts are still saved.
				this.Alerts.ForEach ((TrajectAlert a) => {
					if (! a.SaveDB ()) {
						res = false;
					}
				});
			}
			return res;
		}

		public TrajectResult Delete ()
		{
			log.Trace ("DeleteFromServiceAsync() BEGIN");

			TrajectResult res = new TrajectResult ();
			try {
				// Body sent is
				// {"gardevik":{"profiel":{"versie":…,"route":{"id":…,"traject":{"id":…}}}}},
				// identifying the traject by its server Id inside its route.
				using (WebService.JsonRequest srvReq = new WebService.JsonRequest (HttpMethod.Post, "routes/edit")) {
					JObject traj = new JObject ();
					traj ["id"] = this.Id;

					JObject route = new JObject ();
					route ["id"] = this.Route.Id;
					route ["traject"] = traj;

					JObject prof = new JObject ();
					prof ["versie"] = AppSettings.ProfileVersion;
					prof ["route"] = route;

					JObject data = new JObject ();
					data ["profiel"] = prof;

					JObject jobj = new JObject ();
					jobj ["gardevik"] = data;

					srvReq.SetData (jobj.ToString (Formatting.None), true);
					WebService.JsonRequestResult srvRes = srvReq.Send (20);
					if (srvRes.Json != null) {
						JToken gardevikNode = srvRes.Json.Value<JToken> ("gardevik");
						if (gardevikNode != null) {
							JToken result = gardevikNode.Value<JToken> ("result");
							if (result != null) {
								WebService.ServiceStatusCode status = result.Value<string> ("status").ParseServiceStatusCode ();
								if (status.Equals (WebService.ServiceStatusCode.OK)) {
									res.Success = true;
									// Local lists change only after the service reports OK; a
									// route left with no trajects is removed from Routes.List as
									// well.
									this.Route.Trajects.Remove (this);
									if (this.Route.Trajects.Count.Equals(0))
									{
										Routes.List.Remove(this.Route);
									}
									// Resets Routes' last-update time after a successful delete.
									Routes.ResetLastUpdateTime();
								} else {
									res.Success = false;
									res.ErrorMessage = result.Value<string> ("error_message");
								}
							}
						} else {
							this.log.Error ("DeleteFromServiceAsync() No GARDEVIK section in JSON response");
						}
					} else {
						this.log.Error ("DeleteFromServiceAsync() Incorrect response data format, expected JSON");
					}
				}
			} catch (Exception ex) {
				// Any exception, including one from a null Route, is logged and the TrajectResult
				// is returned with Success as first constructed.
				this.log.Exception (ex, "DeleteFromServiceAsync() Exception: {0}", ex.Message);	
			}
			return res;
		}

		public async Task<TrajectResult> DeleteAsync ()
		{
			// Runs the blocking Delete on a separate task so the caller can await it.
			return await Task<TrajectResult>.Factory.StartNew (() => {
				return this.Delete();
			});
		}

		/// <summary>
		/// Unlike Delete, changes no local state; only the result reports the outcome.
		/// </summary>
		public Task<TrajectResult> SubscribeForDelayAlertAsync()
		{
			return Task<TrajectResult>.Factory.StartNew(() =>
			{
				return SubscribeForDelayAlert();
			});
		}

		private TrajectResult SubscribeForDelayAlert()
		{
			log.Trace("SubscribeForDelayAlert() BEGIN");
			TrajectResult res = new TrajectResult();
			try
			{
				using (WebService.JsonRequest srvReq = new WebService.JsonRequest(HttpMethod.Post, "traject/alerts/homeworkadvice"))
				{
					JObject traj = new JObject();
					// Body sent is {"gardevik":{"traject":{"id":…}}}.
					traj["id"] = this.Id;

					JObject data = new JObject();
					data["traject"] = traj;

					JObject jobj = new JObject ();
					jobj["gardevik"] = data;

					srvReq.SetData(jobj.ToString(Formatting.None), true);
					WebService.JsonRequestResult srvRes = srvReq.Send(20);
					if (srvRes.Json != null)
					{
						JToken gardevikNode = srvRes.Json.Value<JToken>("gardevik");
						if (gardevikNode != null)
						{
							JToken result = gardevikNode.Value<JToken>("result");
							if (result != null)
							{
								WebService.ServiceStatusCode status = result.Value<string>("status").ParseServiceStatusCode();
								if (status.Equals(WebService.ServiceStatusCode.OK))
								{
									res.Success = true;
								}
								else
								{
									res.Success = false;
									res.ErrorMessage = result.Value<string>("error_message");
								}
							}
						}
						else
						{
							this.log.Error("SubscribeForDelayAlert() No GARDEVIK section in JSON response");
						}
					}
					else
					{
						this.log.Error("SubscribeForDelayAlert() Incorrect response data format, expected JSON");
					}
				}
			}
			catch (Exception ex)
			{
				this.log.Exception(ex, "SubscribeForDelayAlert() Exception: {0}", ex.Message);
			}
			return res;
		}

		public string GetTravelTime ()
		{
			return TimespanToString (TravelTime, 0);
		}

		public string GetDelayTime ()
		{
			return TimespanToString (TravelDelayTime, 30);
		}

		/// <summary>
		/// Adds a minute when the seconds exceed roundUpSecs: with 30, 1:05:45 gives "1:06"; with
		/// 0, any leftover second rounds up, so 0:59:10 gives minutes 60.
		/// </summary>
		private string TimespanToString (TimeSpan ts, int roundUpSecs = 30)
		{
			int hours = ts.Hours;
			int mins = ts.Minutes;

			if (ts.Seconds > roundUpSecs) {
				mins++;
			}
			// Carries a rounded-up 60 minutes into the hour, so 0:59:10 becomes "1:00".
			if (mins == 60) {
				hours++;
				mins = 0;
			}
			return String.Format ("{0}:{1}", hours, mins.ToString().PadLeft(2, '0'));
		}

		public static Traject ParseFromJson (JToken json, bool reloadGardevikAlerts = true)
		{
			Traject res = new Traject ();
			try {
				res.Id = json.Value<int> ("id");
				res.Name = json.Value<string> ("naam");
				res.Distance = json.Value<int> ("afstand");
				res.Polyline = Location.ParsePolyline (json.Value<JToken> ("polyline"));
				string str = json.Value<string> ("type");
				bool favo = false;
				// Only the type "standaard" marks a favourite; ToJson writes it back as
				// "standaard" or "alternatief".
				if ((str != null) && str.Equals ("standaard")) {
					favo = true;
				}
				res.Favorite = favo;

				JToken startpoint = json.Value<JToken> ("startpoint");
				if (startpoint != null) {
					res.StartPoint = Location.ParseFromJson (startpoint);
				}

				JToken endpoint = json.Value<JToken> ("endpoint");
				if (endpoint != null) {
					res.EndPoint = Location.ParseFromJson (endpoint);
				}

				JToken waypoints = json.Value<JToken> ("waypoints");
				// A missing "waypoints" or "cameras" node means none, like a missing start or end.
				foreach (JToken w in waypoints ?? new JArray ()) {
					res.WayPoints.Add (Location.ParseFromJson (w));
				}

				JToken cameras = json.Value<JToken>("cameras");
				foreach (JToken cam in cameras ?? new JArray ())
				{
					Camera camera = Camera.ParseFromJson(cam);
					camera.TrajectId = res.Id;
					res.Cameras.Add(camera);
				}

				// ParseTravelInfo reads "cameras" again and, when present, replaces the list just
				// built with a reversed copy.
				res.ParseTravelInfo (json);

				if (reloadGardevikAlerts)
				{
					// Blocks the calling thread until the alert load finishes; a null result adds
					// no alert.
					Task<TrajectAlert> task = TrajectAlert.Load(res);
					task.Wait();
					TrajectAlert ta = task.Result;
					if (ta != null)
					{
						res.Alerts.Add(ta);
					}
				}
			} catch (Exception ex) {
				// Parsing stops at the first exception, so the returned traject keeps only the
				// fields set before it.
				Log.exception (TAG, ex, "ParseFromJson() Exception: {0}", ex.Message);
			}
			return res;
		}

		public void ParseTravelInfo (JToken json)
		{
			try {
				// Both values are read as whole seconds.
				TravelTime = new TimeSpan (0, 0, json.Value<int> ("reistijd"));
				TravelDelayTime = new TimeSpan (0, 0, json.Value<int> ("vertragingstijd"));

				JToken meldingen = json.Value<JToken> ("meldingen");
				if (meldingen != null) {
					// New messages are collected apart from the current list so each one can still
					// be matched against the previous messages before the list is replaced.
					List<GardevikMessage> gardevikMsgs = new List<GardevikMessage> ();
					foreach (JToken m in meldingen) {
						GardevikMessage gardevikMsg = GardevikMessage.ParseFromJson (m);

						// previous existing vidmsg -> not new
						if (this.GardevikMessages.Find ((GardevikMessage vmsg) => {
							return vmsg.DoMatch (gardevikMsg);
						}) == null) {
							gardevikMsg.IsNew = true;
						} else {
							gardevikMsg.IsNew = false;
						}
						gardevikMsgs.Add (gardevikMsg);
					}
					// Messages are replaced only when "meldingen" is present; without it the
					// earlier messages and their IsNew flags stay.
					this.GardevikMessages.Clear ();
					this.GardevikMessages.AddRange (gardevikMsgs.ToArray ());
				}

				JToken cameras = json.Value<JToken>("cameras");
				if (cameras != null)
				{
					this.Cameras.Clear();
					foreach (JToken cam in cameras)
					{
						Camera camera = Camera.ParseFromJson(cam);
						camera.TrajectId = this.Id;
						this.Cameras.Add(camera);
					}
					// The camera list is stored in the reverse of the JSON order.
					this.Cameras.Reverse();
				}

				log.Debug ("Travel info updated: TravelTime={0}min, TravelDelayTime={1}", Math.Round(TravelTime.TotalMinutes), Math.Round(TravelDelayTime.TotalMinutes));
			} catch (Exception ex) {
				this.log.Exception (ex, "ParseTravelInfo() Exception: {0}", ex.Message);	
			}
		}

		/// <summary>
		/// Writes identity, name, type, endpoints and waypoints; polyline, distance, travel info
		/// and cameras are left out.
		/// </summary>
		public JObject ToJson ()
		{
			JObject json = new JObject ();
			json ["id"] = this.Id;
			json ["naam"] = this.Name;
			json ["type"] = this.Favorite ? "standaard" : "alternatief";
			json ["startpoint"] = this.StartPoint.ToJson ();
			json ["endpoint"] = this.EndPoint.ToJson ();
			JArray jwp = new JArray ();
			foreach (Location w in this.WayPoints)
			{
				jwp.Add (w.ToJson());
			}
			json ["waypoints"] = jwp;
			return json;
		}
	}
}
