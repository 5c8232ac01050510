/*
 * Tracks one trip along a route against the /ontrip web service. Start posts a "start" request and
 * marks the trip started on an OK reply. BeginUpdating then runs a background loop that posts
 * "ontrip" requests and passes each result to OnUpdate, and Cancel or Finish stop that loop and
 * post the closing request. Every request body is built by CreateRequestJson and every reply goes
 * through ParseJsonResponse, which updates the shared state (trip id, current and advised traject,
 * speed limit, evaluation, transit stops) that later requests and callers read. Outcomes reach
 * callers as OnRouteResult objects, not exceptions.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Content.PM;
using Android.Widget;
using Android.App;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using GARDEVIK.WebService;

namespace GARDEVIK.MyData
{
	public class OnRoute
	{
		const string TAG = "MyData.OnRoute";
        private Log log;

        const string URL_ACTION = "/ontrip";
		const int TRAVEL_DIFF_SECONDS = 10000;
		const int TRAVEL_DIFF_METERS = 500;
		/// <summary>
		/// Milliseconds the update loop sleeps between passes.
		/// </summary>
		const int CHECK_INTERVAL = 10000;
		/// <summary>
		/// Meters; compared against the straight-line distance to the current traject's end point
		/// in Update.
		/// </summary>
		const int ARRIVED_AT_DESTINATION_MARGIN = 100;

		CancellationTokenSource ctsUpdating;
		double metersTraveled = 0.0;

        #region Properties

        public int TripId { get; private set; }
        public DateTime StartTime { get; private set; }
        public Route CurrentRoute { get; private set; }
        public Traject StartedTraject { get; private set; }
        public Traject CurrentTraject { get; private set; }
        public Traject AdvisedTraject { get; private set; }
		public int MaxSpeed { get; private set; }
        public RouteEvaluation Evaluation;
		public bool EvaluateTrip { get; set;}
		public bool IsStarted { get; private set; }
		public bool IsUpdating { get; private set; }

		public double DistanceToDestinationStraightLine { get; private set;}
		public bool ArrivedAtDestination { get; private set; }

		/// <summary>
		/// Reisduur
		/// </summary>
		/// <returns>The travel duration.</returns>
		public TimeSpan ExpectedTravelTime { get; private set; }
		public TimeSpan TravelTime { get; private set; }

        public List<OVLocation> OVLocations;
		public Action<OnRouteResult> OnUpdate;

        #endregion

        /// <summary>
        /// CurrentRoute is taken from the starting traject, and every later traject lookup by id
        /// searches only that route's Trajects.
        /// </summary>
        public OnRoute (Traject traject)
		{
            log = new Log(TAG);

			StartedTraject = traject;
			CurrentTraject = traject;

			CurrentRoute = traject.Route;

            OVLocations = new List<OVLocation>();
        }

        #region Web service

        /// <summary>
        /// Runs the blocking Start on a pool task so the caller's thread is not held during the
        /// request.
        /// </summary>
        public async Task<OnRouteResult> StartAsync()
		{
			return await Task.Factory.StartNew(()=> {
				return Start();
			});
		}

		public OnRouteResult Start()
		{
			log.Trace ("Start() BEGIN");

			OnRouteResult result = new OnRouteResult();

			try {
				// Any exception is logged and swallowed, so the caller gets a result with Success
				// false instead of a throw.
				using (JsonRequest request = new JsonRequest (HttpMethod.Post, URL_ACTION)) {
					string jsonString = CreateRequestJson ("start");
					request.SetData (jsonString);

					//Check result
					JsonRequestResult jsonResult = request.Send();
					// Success stays false unless the response holds gardevik.result with status OK. A
					// failed or cancelled request therefore never reads as success.
					result.Cancelled = jsonResult.IsCancelled;

					JToken gardevik = jsonResult.Json.Value<JToken> ("gardevik");
					if (gardevik != null) {
						// The reply is parsed before its status is checked, so trip id, trajects
						// and the rest are taken over even when the status is not OK.
						ParseJsonResponse (gardevik);

						JToken jsonBody = gardevik.Value<JToken> ("result");
						if (jsonBody != null) {
							ServiceStatusCode statusCode = jsonBody.Value<string> ("status").ParseServiceStatusCode ();
							if (statusCode.Equals (ServiceStatusCode.OK)) {
								result.Success = true;

								StartTime = DateTime.Now;

								// Read after ParseJsonResponse, so the expected time comes from
								// the traject the server reported as current, not necessarily the
								// one passed to the constructor.
								ExpectedTravelTime = CurrentTraject.TravelTime;

								IsStarted = true;
							} else {
								result.Success = false;
								result.ErrorMessage = jsonBody.Value<string> ("error_message");
							}
						}
					}
				}
			} catch (Exception exc) {
				log.Exception (exc, "Start() Exception: {0}", exc.Message);
			}

			return result;
		}

		private string CreateRequestJson(string status)
		{
            log.Trace("CreateRequestJson() BEGIN");

            JObject jsonBody = new JObject();
            try {
				jsonBody["status"] = status;

				jsonBody["route"] = new JObject();
				jsonBody["route"]["id"] = CurrentRoute.Id;

				jsonBody["start_traject_id"] = StartedTraject.Id;
				jsonBody["huidig_traject_id"] = CurrentTraject.Id;

				jsonBody ["evalueer_reis"] = EvaluateTrip;

				// TripId stays 0 until a reply carries a positive trip_id, so the first "start"
				// request goes out without it.
				if (TripId > 0) {
					jsonBody["trip_id"] = TripId;
				}

				// UTC with a literal Z suffix; the invariant culture keeps the digits and
				// separators independent of the device locale.
				jsonBody ["tijdstip"] = DateTime.UtcNow.ToString ("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture);

                if (LocationListener.LastKnownLocation != null) {
                    jsonBody["location"] = LocationListener.LastKnownLocation.ToJson();
                } else {
                    log.Warning("CreateRequestJson() Last known location is NULL!");
                    // A default Location keeps the "location" key present when no fix exists yet.
                    jsonBody["location"] = new Location().ToJson();
                }
			}catch(Exception exc){
                log.Exception(exc, "CreateRequestJson() Exception: {0}", exc.Message);
			}

			//Creer output object
			JObject jsonOutput = new JObject ();
			jsonOutput ["gardevik"] = jsonBody;

            log.Trace("CreateRequestJson() Generated JSON:\n{0}", jsonOutput.ToString());
			return jsonOutput.ToString (Formatting.None);
		}

		private void ParseJsonResponse(JToken json)
		{
            log.Trace("ParseJsonResponse() BEGIN");

			//Controleer TripId!
			int tripId = json.Value<int> ("trip_id");
			if (tripId > 0) {
				TripId = tripId;
			}

			//Controleer wat het huidige traject is, en update het.
			int currentTrajectId = json.Value<int> ("huidig_traject_id");
			if (currentTrajectId > 0) {
				// Ids not found in the route are ignored and the current traject stays as it was.
				Traject newCurrentTraject = CurrentRoute.Trajects.Find (t => t.Id.Equals(currentTrajectId));
				if (newCurrentTraject != null) {
					CurrentTraject = newCurrentTraject;
				}
			}
			int advisedTrajectId = json.Value<int> ("advies_traject_id");
			if (advisedTrajectId > 0) {
				Traject advisedTraject = CurrentRoute.Trajects.Find (t => t.Id.Equals(advisedTrajectId));
				if (advisedTraject != null) {
					AdvisedTraject = advisedTraject;
				}
			}

			// Assigned without a check, so a reply without max_snelheid resets MaxSpeed to 0.
			MaxSpeed = json.Value<int>("max_snelheid");

			//Controleer of er trajectinfo zit, en update deze dan.
			JArray trajectInfoArray = json.Value<JArray>("trajecten");
			if (trajectInfoArray != null) {
				CurrentRoute.UpdateTrajectInfo (trajectInfoArray);
			}

			JToken evaluationsJson = json.Value<JToken> ("evaluaties");
			if(evaluationsJson != null) {
				Evaluation = RouteEvaluation.ParseFromJson(evaluationsJson);
                if (Evaluation != null) {
                    // Set after the current-traject update above, so the evaluation is tied to the
                    // traject this same reply chose.
                    Evaluation.traject = CurrentTraject;
                    Evaluation.TripId = TripId;
                }
			}

			JToken OVJson = json.Value<JToken> ("ov");
			if (OVJson != null) {
				// The list is replaced only when "ov" is present; an "ov" without "stations"
				// leaves it empty.
				OVLocations.Clear();
				JToken OVStations = OVJson.Value<JToken>("stations");
				if (OVStations != null) {
					foreach (JToken OVStatieJson in OVStations) {
                        OVLocations.Add (OVLocation.ParseFromJson (OVStatieJson));
					}
				}
			}
		}

		public void BeginUpdating()
		{
            log.Trace("BeginUpdating() BEGIN");

			// Guards against a second loop; IsUpdating is cleared only when the running loop
			// exits.
			if (IsUpdating) {
                log.Debug ("BeginUpdating() Update process already started");
				return;
			}
			IsUpdating = true;

			// A fresh source per run; StopUpdating cancels it, which ends this loop and is also
			// handed to Update's request.
			ctsUpdating = new CancellationTokenSource ();
			Task.Factory.StartNew (() => {
				// Starting at CHECK_INTERVAL makes the first pass request an update. After each
				// request the counter goes 0, then +10000 = 10000, so every later pass also meets
				// the time condition.
				int msSinceLastUpdate = CHECK_INTERVAL;

				metersTraveled = 0.0;

				//1. Vraag het zo en zoveel tijd/meter netjes een update!
				while(!ctsUpdating.Token.IsCancellationRequested) {
                    log.Trace("BeginUpdating() Wait for {0} sec...", CHECK_INTERVAL / 1000);
					// Cancellation signals the wait handle, so a stop wakes the loop at once
					// instead of after the full 10 seconds.
					ctsUpdating.Token.WaitHandle.WaitOne(CHECK_INTERVAL);

					if (msSinceLastUpdate >= CHECK_INTERVAL || metersTraveled >= TRAVEL_DIFF_METERS) {
						if (msSinceLastUpdate >= CHECK_INTERVAL)
                            log.Trace("BeginUpdating() Requesting update... (time exeeded)");
						else if (metersTraveled >= TRAVEL_DIFF_METERS)
                            log.Trace("BeginUpdating() Requesting update... (distance exeeded)");

						// Passes keep running before Start succeeds or after StopUpdating, but no
						// request is sent while IsStarted is false.
						if (IsStarted) {
							OnRouteResult result = Update();
							if (OnUpdate != null) {
								// Invoked on the worker task, not on the thread that called
								// BeginUpdating.
								OnUpdate.Invoke (result);
							}
						}

						msSinceLastUpdate = 0;
						metersTraveled = 0.0;
					}

					msSinceLastUpdate += CHECK_INTERVAL;
				}

	            IsUpdating = false;
			});
		}

		private OnRouteResult Update()
		{
            log.Trace("Update() BEGIN");

            OnRouteResult result = new OnRouteResult();
			
			try
			{
				using (JsonRequest request = new JsonRequest (HttpMethod.Post, URL_ACTION)) {
					string jsonString = CreateRequestJson ("ontrip");
					request.SetData (jsonString);

					// The token lets StopUpdating abort an in-flight "ontrip" request as well as
					// the wait.
					if (ctsUpdating != null) {
						request.SetCancellationToken (ctsUpdating.Token);
					}

					//Check result
					JsonRequestResult jsonResult = request.Send(10);
					result.Cancelled = jsonResult.IsCancelled;

					// 101 is just above the 100 m margin, so without a known location
					// ArrivedAtDestination comes out false.
					DistanceToDestinationStraightLine = 101.0;
					if (LocationListener.LastKnownLocation != null) {
						// Measured against CurrentTraject before ParseJsonResponse below may
						// switch it, so a traject change in this reply takes effect on the next
						// pass.
						DistanceToDestinationStraightLine = CurrentTraject.EndPoint.DistanceFrom (LocationListener.LastKnownLocation);
					}
                    log.Debug("Update() DistanceToDestination: {0}m", Math.Round(DistanceToDestinationStraightLine, 0).ToString());

					ArrivedAtDestination = DistanceToDestinationStraightLine <= ARRIVED_AT_DESTINATION_MARGIN;

					JToken gardevik = jsonResult.Json.Value<JToken> ("gardevik");
					if (gardevik != null) {
						ParseJsonResponse (gardevik);

						JToken jsonBody = gardevik.Value<JToken> ("result");
						if (jsonBody != null) {
							ServiceStatusCode statusCode = jsonBody.Value<string> ("status").ParseServiceStatusCode ();
							if (statusCode.Equals (ServiceStatusCode.OK)) {
								result.Success = true;
							} else {
								result.Success = false;
								result.ErrorMessage = jsonBody.Value<string> ("error_message");
							}
						}
					}
				}
			} catch (Exception exc) {
                log.Exception(exc, "Update() Exception: {0}", exc.Message);
			}

			return result;
		}

		public void StopUpdating()
		{
			if (ctsUpdating != null) {
				ctsUpdating.Cancel ();
			}
			// Cleared at once, even if a loop iteration is still running, so that loop sends no
			// further updates.
			IsStarted = false;
		}

		public async Task<OnRouteResult> CancelAsync()
		{
			return await Task.Factory.StartNew(()=> {
				return Cancel();
			});
		}

		public OnRouteResult Cancel()
		{
			log.Trace("Cancel() BEGIN");

			OnRouteResult result = new OnRouteResult();
			
			try
			{
				// The loop is stopped before the closing request so no "ontrip" update can follow
				// or overlap the "cancel"; this request carries no cancellation token.
				StopUpdating();

				using (JsonRequest request = new JsonRequest (HttpMethod.Post, URL_ACTION)) {
					string jsonString = CreateRequestJson ("cancel");
					request.SetData (jsonString);

					//Check result
					JsonRequestResult jsonResult = request.Send();
					result.Cancelled = jsonResult.IsCancelled;

					JToken gardevik = jsonResult.Json.Value<JToken> ("gardevik");
					if (gardevik != null) {
						ParseJsonResponse (gardevik);

						JToken jsonBody = gardevik.Value<JToken> ("result");
						if (jsonBody != null) {
							ServiceStatusCode statusCode = jsonBody.Value<string> ("status").ParseServiceStatusCode ();
							if (statusCode.Equals (ServiceStatusCode.OK)) {
								result.Success = true;

								IsStarted = false;

								// TravelTime is set only on an OK reply; on failure it keeps its
								// earlier value.
								TravelTime = DateTime.Now - StartTime;
							} else {
								result.Success = false;
								result.ErrorMessage = jsonBody.Value<string> ("error_message");
							}
						}
					}
				}
			} catch (Exception exc) {
				log.Exception (exc, "Cancel() Exception: {0}", exc.Message);
			}

			return result;
		}

		public async Task<OnRouteResult> FinishAsync()
		{
			return await Task.Factory.StartNew(()=> {
				return Finish();
			});
		}

		public OnRouteResult Finish()
		{
			log.Trace("Finish() BEGIN");

			OnRouteResult result = new OnRouteResult();
			
			try
			{
				// Same order as Cancel: the loop stops first, and the closing request is sent with
				// status "finish".
				StopUpdating();

				using (JsonRequest request = new JsonRequest (HttpMethod.Post, URL_ACTION)) {
					string jsonString = CreateRequestJson ("finish");
					request.SetData (jsonString);

					//Check result
					JsonRequestResult jsonResult = request.Send();
					result.Cancelled = jsonResult.IsCancelled;

					JToken gardevik = jsonResult.Json.Value<JToken> ("gardevik");
					if (gardevik != null) {
						ParseJsonResponse (gardevik);

						JToken jsonBody = gardevik.Value<JToken> ("result");
						if (jsonBody != null) {
							ServiceStatusCode statusCode = jsonBody.Value<string> ("status").ParseServiceStatusCode ();
							if (statusCode.Equals (ServiceStatusCode.OK)) {
								result.Success = true;

								IsStarted = false;

								TravelTime = DateTime.Now - StartTime;
							} else {
								result.Success = false;
								result.ErrorMessage = jsonBody.Value<string> ("error_message");
							}
						}
					}
				}
			} catch (Exception exc) {
				log.Exception (exc, "Finish() Exception: {0}", exc.Message);
			}

			return result;
		}

		public string GetTravelTimeString()
		{
			// Seconds are truncated first. Example: 125.9 minutes gives 125, hours 2, minutes 5,
			// shown as "2:05".
			int totalMinutes = (int)TravelTime.TotalMinutes;
			double hours = Math.Floor (totalMinutes / 60.0);
			double minutes = totalMinutes - (hours * 60.0);

			return string.Format ("{0}:{1}", hours, minutes.ToString().PadLeft(2, '0'));
		}

		public int GetTravelDelayMinutes()
		{
			// Both times are cut to whole minutes before subtracting. Example: 50 traveled and 45
			// expected gives 5, while arriving early is clamped to 0.
			int minutesTraveled = (int)TravelTime.TotalMinutes;
			int minutesExpected = (int)ExpectedTravelTime.TotalMinutes;

			int minutesDiff = minutesTraveled - minutesExpected;
			if (minutesDiff < 0) {
				minutesDiff = 0;
			}

			return minutesDiff;
		}

		#endregion
	}

	/// <summary>
	/// A new instance means not successful, not cancelled and no message, and the methods above
	/// only change these on the paths they handle.
	/// </summary>
	public class OnRouteResult
	{
		public OnRouteResult () {}
		public bool Success { get; set; }
		public bool Cancelled { get; set; }
		public string ErrorMessage { get; set; }
	}
}
