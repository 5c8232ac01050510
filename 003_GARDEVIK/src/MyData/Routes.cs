using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.IO;

using DalroDex.GoogleAPI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GARDEVIK.WebService;

namespace GARDEVIK.MyData
{
	/// <summary>
	/// Container class for list of routes.
	/// </summary>
	public class Routes
	{
		const string TAG = "MyData.Routes";

		/// <summary>
		/// WebService URL for getting all routes.
		/// </summary>
		const string URL_ROUTES = "/routes";

		/// <summary>
		/// Internal list of routes.
		/// </summary>
		static List<Route> _list;

		/// <summary>
		/// The time the routes list was last updated.
		/// </summary>
		public static DateTime TimeLastUpdate = new DateTime (1970, 1, 1);

		/// <summary>
		/// Timespan for determining if update should be updated from service.
		/// </summary>
		const double timeDiffForUpdate = 60;

		/// <summary>
		/// Gets or sets a boolean indicating if routes list is being updated.
		/// </summary>
		/// <value><c>true</c> if is updating; otherwise, <c>false</c>.</value>
		public static bool IsUpdating { get; set; }

		/// <summary>
		/// Gets or sets a boolean indicating if routes profile version is upgrading after changes.
		/// </summary>
		/// <value><c>true</c> if is upgrading; otherwise, <c>false</c>.</value>
		static bool IsUpgrading { get; set; }

		/// <summary>
		/// Gets the list of routes.
		/// </summary>
		/// <value>The list of routes.</value>
		public static List<Route> List
		{
			get
			{
				if (_list == null)
				{
					ReloadList ();
				}

				return _list;
			}
		}

		/// <summary>
		/// CancellationTokenSource for updating from service.
		/// </summary>
		static CancellationTokenSource ctsUpdate;

		/// <summary>
		/// Taken while an update checks and sets IsUpdating.
		/// </summary>
		static readonly object updateLock = new object ();

		/// <summary>
		/// Returns a boolean indicating if the routes list should be updated.
		/// </summary>
		/// <returns><c>true</c> if should update; otherwise, <c>false</c>.</returns>
		/// <param name="force">If set to <c>true</c> forces update regardless of last update time.</param>
		public static bool ShouldUpdate (bool force)
		{
			// Check session id, if not set return
			if (String.IsNullOrWhiteSpace (AppSettings.SessionId))
			{
				// Without a session the ping is started so a later call can succeed; this call
				// still declines to update.
				Ping.RunAsync (false);
				return false;
			}

			// If already updating return
			if (IsUpdating)
			{
				return false;
			}

			if (force)
			{
				return true;
			}

			// Check time difference between last update
			TimeSpan timeDiff = (DateTime.Now - TimeLastUpdate);
			// Unforced updates are throttled to one per 60 seconds (timeDiffForUpdate), e.g. a
			// call 35.2 seconds after the last update is skipped.
			if (timeDiff.TotalSeconds < timeDiffForUpdate)
			{
				Log.info (TAG, "Update() No update required. Last update was {0}sec ago",
					Math.Round (timeDiff.TotalSeconds, 1));

				return false;
			}

			return true;
		}

		/// <summary>
		/// Resets the last update time.
		/// </summary>
		public static void ResetLastUpdateTime ()
		{
			TimeLastUpdate = new DateTime (1970, 1, 1);
		}

		/// <summary>
		/// Reloads the list by calling Route.LoadAllFromDB.
		/// </summary>
		public static void ReloadList ()
		{
			if (_list == null)
			{
				_list = new List<Route> ();
			}

			// The new list replaces the reference, so callers holding the old List instance keep
			// stale contents.
			_list = Route.LoadAllFromDB ();
		}

		/// <summary>
		/// Updates the routes and traject lists asynchronously.
		/// </summary>
		/// <returns>The from service task.</returns>
		/// <param name="force">If set to <c>true</c> force.</param>
		/// <param name="reloadGardevikAlerts">If set to <c>true</c> reload gardevik alerts.</param>
		public static Task<RoutesResult> UpdateFromServiceAsync (bool force, bool reloadGardevikAlerts = true)
		{
			try
			{
				Log.info (TAG, "UpdateFromService() force={0}", force);

				// Ping the service, this causes relogin of the user if sessionid has expired
				Ping.RunAsync (false);

				// Issue a cancel for an already running task
				if (ctsUpdate != null)
				{
					// Cancels the token of any earlier request; the new source below is the one
					// the next request reads.
					ctsUpdate.Cancel ();
				}

				// Create new tasks for (possible) cancelling
				ctsUpdate = new CancellationTokenSource ();

				// The task keeps the token of this call, so cancelling it still reaches this
				// request after a later call has replaced the source.
				CancellationToken token = ctsUpdate.Token;
				return Task<RoutesResult>.Factory.StartNew (() => {
					return UpdateFromService (force, reloadGardevikAlerts, token);
				});
			}
			catch (OperationCanceledException)
			{
				Log.debug (TAG, "UpdateFromService() Task cancelled");
			}
			catch (Exception ex)
			{
				Log.exception (TAG, ex, "UpdateFromService() exception: {0}", ex.Message);
			}
			return null;
		}

		/// <summary>
		/// Updates the routes and traject lists synchronously.
		/// </summary>
		/// <param name="force">If set to <c>true</c> force.</param>
		/// <param name="reloadGardevikAlerts">If set to <c>true</c> reload gardevik alerts.</param>
		/// <param name="token">Cancels the request.</param>
		private static RoutesResult UpdateFromService (bool force, bool reloadGardevikAlerts, CancellationToken token)
		{
			RoutesResult result = new RoutesResult ();

			try
			{
				// A skipped update still reports Success and returns at once. The check and the
				// flag are taken under one lock, so two updates cannot both pass.
				lock (updateLock)
				{
					if (! ShouldUpdate (force))
					{
						result.Success = true;
						return result;
					}

					IsUpdating = true;
				}

				JArray routes = null;

				int latestProfileVersion = 0;

				// Get service layer object and call the service
				using (var webservice = new WebService.JsonRequest (HttpMethod.Get, URL_ROUTES))
				{
					webservice.SetCancellationToken (token);
					WebService.JsonRequestResult jsonResult = webservice.Send (20);

					result.Cancelled = jsonResult.IsCancelled;

					if (jsonResult.Json != null)
					{
						JToken gardevik = jsonResult.Json.Value<JToken> ("gardevik");
						if (gardevik != null)
						{
							JToken profile = gardevik.Value<JToken> ("profiel");
							if (profile != null)
							{
								// Stays 0 when the response has no profile, which then differs
								// from any nonzero stored ProfileVersion.
								latestProfileVersion = profile.Value<int> ("versie");
								routes = profile.Value<JArray> ("route");
							}

							JToken wsresult = gardevik.Value<JToken> ("result");
							if (wsresult != null)
							{
								if (wsresult.Value<string> ("status").ParseServiceStatusCode ().Equals (WebService.ServiceStatusCode.OK))
								{
									result.Success = true;
								}
								else
								{
									result.Success = false;
									result.ErrorMessage = wsresult.Value<string> ("error_message");
								}
							}
						}
					}
				}

				if (result.Success)
				{
					// A changed profile version rebuilds every route from the response; an
					// unchanged one only refreshes travel info of routes already in memory.
					if (! latestProfileVersion.Equals (AppSettings.ProfileVersion))
					{
						Log.info (TAG, "UpdateFromServiceAsync() Increased ProfileVersion, reloading all routes");

						// New ProfileVersion, get all routes, and insert into DB
						List<Route> newList = new List<Route> ();
						if (routes != null)
						{
							foreach (var jroute in routes)
							{
								Route route = Route.ParseFromJson (jroute, reloadGardevikAlerts);
								newList.Add (route);
							}
						}

						// Replace current routes list
						_list.Clear ();
						_list.AddRange (newList.ToArray ());

						// Delete DB and insert items into DB
						DeleteAllFromDB ();
						SaveAll ();

						// Stored only after the DB is rewritten, so a failure above leaves the old
						// version and the rebuild is retried next time.
						AppSettings.ProfileVersion = latestProfileVersion;
					}
					else
					{
						Log.info (TAG, "UpdateFromServiceAsync() ProfileVersion unchanged, reloading route times");

						// No change in ProfileVersion, update travel times only
						if (routes != null)
						{
							foreach (var jroute in routes)
							{
								int routeId = jroute.Value<int> ("id");

								Route existingRoute = _list.Find (r => r.Id == routeId);
								if (existingRoute != null)
								{
									existingRoute.UpdateTrajectInfo (jroute.Value<JArray> ("traject"));
									Log.trace (TAG, "UpdateFromServiceAsync() Travel info updated for route with id={0}", existingRoute.Id);
								}
								else
								{
									Log.error (TAG, "UpdateFromServiceAsync() Route not found in list with uid='{0}'", routeId);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Success = false;
				Log.exception (TAG, ex, "UpdateFromServiceAsync() exception: {0}", ex.Message);
			}
				
			// Runs after success, failure or exception alike, so a failed update also starts the
			// 60 second throttle.
			TimeLastUpdate = DateTime.Now;
			IsUpdating = false;
			Loaded = Loaded || result.Success;

			return result;
		} // UpdateFromService()

		/// <summary>
		/// Gets a boolean indicating if routes have been initialized (loaded) at least once.
		/// </summary>
		/// <value><c>true</c> if this instance is route list initialized; otherwise, <c>false</c>.</value>
		public static bool Loaded { get; private set; }

		/// <summary>
		/// Cancels the update from service.
		/// </summary>
		public static void CancelUpdateFromService ()
		{
			try
			{
				// Issue a cancel for the update task
				if (ctsUpdate != null)
				{
					ctsUpdate.Cancel ();
				}
			}
			catch (OperationCanceledException)
			{
				Log.debug (TAG, "CancelSearch(): Task cancelled");
			}
			catch (Exception ex)
			{
				Log.exception (TAG, ex, "CancelSearch() exception: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Saves all. Should only be called after update.
		/// </summary>
		public static void SaveAll ()
		{
			foreach (Route route in _list)
			{
				route.SaveToDB ();
			}
		}

		/// <summary>
		/// Deletes all routes from database.
		/// </summary>
		public static void DeleteAllFromDB ()
		{
			DB.Settings.DeleteAll<Route> ();
			DB.Settings.DeleteAll<Traject> ();
			DB.Settings.DeleteAll<TrajectAlert> ();
		}

		/// <summary>
		/// Deletes all routes.
		/// </summary>
		public static Task<RoutesResult> DeleteAll ()
		{
			return Task<RoutesResult>.Factory.StartNew (() => {

				// Delete all routes in the list, unsubscribes devices from push notification and removes from DB
				bool deleted = true;
				for (int i = Routes.List.Count - 1; i >= 0; i--)
				{
					deleted &= Routes.List [i].Delete ().IsSucceeded;
				}

				// Delete routes and trajects from DB
				DeleteAllFromDB ();

				// Reset Profile version
				AppSettings.ProfileVersion = 0;

				RoutesResult rr = new RoutesResult ();
				rr.Success = deleted;

				return rr;
			});
		}

		/// <summary>
		/// Determines if a version 1 setting file exists.
		/// </summary>
		/// <returns><c>true</c> if version 1 setting file exists; otherwise, <c>false</c>.</returns>
		public static bool V1SettingFileExists ()
		{
			try
			{
				string folder = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
				string appSettingsFile = System.IO.Path.Combine (folder, "AppSettings.dat");

				if (System.IO.File.Exists (appSettingsFile))
				{
					// Checking existence also loads the file into the settings library, which
					// RequiresV1Upgrade then reads.
					DalroDex.Settings.Application.Load (folder, false);
					return true;
				}

				return false;
			}
			catch (Exception ex)
			{
				Log.exception (TAG, ex, "V1SettingFileExists() Exception: {0}", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Determines if a version 1 setting file backup exists.
		/// </summary>
		/// <returns><c>true</c> if a version 1 setting file backup exists; otherwise, <c>false</c>.</returns>
		public static bool V1BackupSettingFileExists ()
		{
			try
			{
				string folder = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
				string appSettingsFile = System.IO.Path.Combine (folder, "AppSettings.dat" + ".bak");

				if (System.IO.File.Exists (appSettingsFile))
				{
					DalroDex.Settings.Application.Load (folder, true);
					return true;
				}

				return false;
			}
			catch (Exception ex)
			{
				Log.exception (TAG, ex, "V1BackupSettingFileExists() Exception: {0}", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Determines if the version 1 setting file requires upgrade.
		/// </summary>
		/// <returns><c>true</c> if requires version 1 upgrade; otherwise, <c>false</c>.</returns>
		public static bool RequiresV1Upgrade ()
		{
			try
			{
				if (! V1SettingFileExists ())
				{
					return false;
				}

				if (DalroDex.Settings.Application.Routes.Count > 0)
				{
					return true;
				}

				return false;
			}
			catch (Exception ex)
			{
				Log.exception (TAG, ex, "RequiresV1Upgrade() Exception: {0}", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Determines if the version 1 setting file backup requires repair.
		/// </summary>
		/// <returns><c>true</c> if requires version 1 backup repair; otherwise, <c>false</c>.</returns>
		public static bool RequiresV1BackupRepair ()
		{
			try
			{
				if (! V1BackupSettingFileExists ())
				{
					return false;
				}

				if (DalroDex.Settings.Application.Routes.Count.Equals (0))
				{
					// A backup with no routes needs no repair, so it is moved aside to stop it
					// being checked again.
					RenameV1BackupFile ();
					return false;
				}

				// Search for routes that have any alternative routes with zero waypoints
				// This is a sign the V1 settings file was upgraded with errors
				foreach (DalroDex.Settings.Route r in DalroDex.Settings.Application.Routes.FindAll (r => r.Alternatives.Count > 0))
				{
					List<DalroDex.Settings.Route> zeroWaypointRoutes = r.Alternatives.FindAll (a => a.WayPoints.Count == 0);
					if (zeroWaypointRoutes.Count > 0)
					{
						return true;
					}
				}

				RenameV1BackupFile ();
				return false;
			}
			catch (Exception ex)
			{
				Log.exception (TAG, ex, "RequiresV1BackupRepair() Exception: {0}", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Renames the V1 backup file to .bak2
		/// </summary>
		public static bool RenameV1BackupFile ()
		{
			try
			{
				string folder = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
				string backupFile = Path.Combine (folder, "AppSettings.dat" + ".bak");
				if (File.Exists (backupFile))
				{
					// Renames to "AppSettings.dat.bak2"; File.Move throws if that name already
					// exists, which returns false.
					string newFilename = backupFile + "2";
					File.Move (backupFile, newFilename);

					if (! File.Exists (backupFile) && File.Exists (newFilename))
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				Log.exception (TAG, ex, "RenameV1BackupFIle() Exception: {0}", ex.Message);
			}

			return false;
		}

		/// <summary>
		/// Prepares fixing upgrading the v1 settings file by restoring the backup file.
		/// </summary>
		public static Task<bool> PrepareV1UpgradeFix ()
		{
			return Task<bool>.Factory.StartNew (() => {

				try
				{
					string folder = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
					string orgFile = System.IO.Path.Combine (folder, "AppSettings.dat");

					// File.Copy throws if AppSettings.dat already exists; the exception is logged
					// and false is returned.
					System.IO.File.Copy (orgFile + ".bak", orgFile);

					return File.Exists (orgFile);
				}
				catch (Exception ex)
				{
					Log.exception (TAG, ex, "PrepareV1UpgradeFix()  Exception: {0}", ex.Message);
				}

				return false;
			});
		}

		/// <summary>
		/// Saves the v1 routes to service. Should be called after a version 1 settings file was found and loaded
		/// This function gets all routes from the loaded version 1 settings file, and saves this respectively as routes
		/// to the profile of the user. After this, it deletes the 1 settings file.
		/// </summary>
		public static Task<List<Route>> SaveV1RoutesToService (bool useBackupFile = false, bool deleteCurrentRoutes = false)
		{
			return Task<List<Route>>.Factory.StartNew (() => {

				// This list contains all new routes
				List<Route> newRoutes = new List<Route>();

				string folder = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
				string appSettingsFile = Path.Combine (folder, "AppSettings.dat");
				if (useBackupFile)
				{
					appSettingsFile += ".bak";
				}
				if (! System.IO.File.Exists (appSettingsFile))
				{
					return newRoutes;
				}

				// Reset ProfileVersion so a UpdateFromServiceAsync will actually update routes
				AppSettings.ProfileVersion = 0;

				// Retrieve profile of user from service
				var updateTask = Routes.UpdateFromServiceAsync (true, false);
				// Blocks this pool thread until the update finishes; a null task from
				// UpdateFromServiceAsync would throw here.
				updateTask.Wait ();

				if (! updateTask.Result.Success)
				{
					return null;
				}

				// Delete local _routes list and remove existing routes and trajects from service.
				var deleteTask = Routes.DeleteAll ();
				deleteTask.Wait ();

				if (! deleteTask.Result.Success)
				{
					return null;
				}

				// Load v1 settings from file (loads DalroDex.Settings.Application.Routes)
				DalroDex.Settings.Application.Load (folder, useBackupFile);

				bool success = true; // indicates if saving the routes was succesful

				try
				{
					// Iterate the Routes in the DalroDex.Settings.Application.Routes
					// v1 routes are saved as new routes and a trajects with alternative trajects (if any) to the service
					int v1RouteIndex = -1;
					foreach (DalroDex.Settings.Route v1Route in DalroDex.Settings.Application.Routes)
					{
						v1RouteIndex++;

						// 1. Save as route and main traject
						Route newRoute = new Route ();
						newRoute.Name = v1Route.Name;
						newRoute.IsHomeWork = v1Route.Type == DalroDex.Settings.RouteTypes.HomeToWork;

						Traject newTraject = new Traject ();
						newTraject.Name = v1Route.Name;
						newTraject.StartPoint = new Location (v1Route.StartPoint.Latitude, v1Route.StartPoint.Longitude, v1Route.StartPoint.Address);
						newTraject.EndPoint = new Location (v1Route.EndPoint.Latitude, v1Route.EndPoint.Longitude, v1Route.EndPoint.Address);

						v1Route.WayPoints.ForEach (wp => {
							newTraject.WayPoints.Add (new Location (wp.Latitude, wp.Longitude, wp.Address));
						});

						newTraject.Favorite = true;
						newTraject.Route = newRoute;
						newTraject.OrderIndex = 0;
						newTraject.EncodedPolyline = v1Route.EncodedPolyline;

						// 2. Retrieve trajects waypoints from Google Directions
						JObject googleDirections = GetGoogleDirections (newTraject);
						GetTrajectWayPoints (googleDirections, ref newTraject);

						newRoute.Trajects.Add (newTraject);

						// 3. Save to service
						RouteResult rr1 = newRoute.Save (newTraject);
						if (!rr1.IsSucceeded)
						{
							Log.error (TAG, "SaveV1RoutesToService() Save new route failed");
							success = false;
							break;
						}

						// Reset again after each save so the following update rebuilds the list
						// and includes the route just created.
						AppSettings.ProfileVersion = 0;

						var newUpdateTask = Routes.UpdateFromServiceAsync (true, false);
						newUpdateTask.Wait ();

						if (newUpdateTask.Result.Success)
						{
							// Finds the saved route by its position, which holds only if the
							// service returns routes in creation order and the list started empty.
							if (v1RouteIndex < 0 || v1RouteIndex + 1 > Routes.List.Count)
							{
								Log.error (TAG, "SaveV1RoutesToService() Invalid index for finding new route. Index={0}, RoutesList-Count={1}", v1RouteIndex, Routes.List.Count);
								success = false;
								break;
							}
							else
							{
								// Obtain "current" (new) route from _list by using index
								newRoute = Routes.List [v1RouteIndex];
							}
						}
						else
						{
							Log.error (TAG, "SaveV1RoutesToService() Update routes list failed!");
							success = false;
							break;
						}

						// 4. Go over route's alternative trajects and save each as trajects for the "current" (new) route in the service
						int orderIndex = 1;
						foreach (DalroDex.Settings.Route v1AltRoute in v1Route.Alternatives)
						{
							// Create new traject
							Traject altTraject = new Traject ();
							altTraject.Route = newRoute;
							altTraject.Name = v1AltRoute.Name;
							altTraject.EncodedPolyline = v1AltRoute.EncodedPolyline;
							altTraject.StartPoint = new Location (v1AltRoute.StartPoint.Latitude, v1AltRoute.StartPoint.Longitude, v1AltRoute.StartPoint.Address);
							altTraject.EndPoint = new Location (v1AltRoute.EndPoint.Latitude, v1AltRoute.EndPoint.Longitude, v1AltRoute.EndPoint.Address);

							v1AltRoute.WayPoints.ForEach (wp => {
								altTraject.WayPoints.Add (new Location (wp.Latitude, wp.Longitude, wp.Address));
							});

							altTraject.OrderIndex = orderIndex;

							// Add this traject to the "current" (new) route
							newRoute.Trajects.Add (altTraject);
							orderIndex++;

							// If the alternative route has no waypoints, determine if it (could be) the "main" traject for the route.
							GetTrajectWayPoints (googleDirections, ref altTraject);

							// An alternative with no recovered waypoints and the same end points
							// as a main traject without waypoints marks the route for return in
							// newRoutes.
							if (altTraject.WayPoints.Count.Equals (0)
								&& newTraject.StartPoint.EqualCoordinates (altTraject.StartPoint)
								&& newTraject.EndPoint.EqualCoordinates (altTraject.EndPoint))
							{
								// There are no waypoints for this trajectory, which means it is the main traject
								// Also the end- and startpoint are the same as the main traject
								if (newTraject.WayPoints.Count.Equals (0) && !newRoutes.Contains (newRoute))
								{
									newRoutes.Add (newRoute);
								}
							}

							// Save alternative route's traject to service
							RouteResult rr = newRoute.Save (altTraject);
							if (!rr.IsSucceeded)
							{
								// A failed alternative save does not stop the loop, but it keeps
								// the V1 file from being deleted.
								success = false;
							}
						} // foreach (var v1AltRoute in v1Route.Alternatives)
					} // foreach (var v1Route in DalroDex.Settings.Application.Routes)
				}
				catch (Exception e)
				{
					// A partial migration keeps the V1 file, as a failed save does.
					success = false;
					Log.exception (TAG, e, "SaveV1RoutesToService() Exception: {0}", e.Message);
				}

				if (success && System.IO.File.Exists (appSettingsFile))
				{
					Log.info (TAG, "SaveV1RoutesToService() Deleting V1 settings file: {0}", appSettingsFile);

					// Delete the V1 settings file so user doesn't get an upgrade notice next app load
					File.Delete (appSettingsFile);
					DalroDex.Settings.Application.Routes.Clear ();

					RenameV1BackupFile ();
					IsUpgrading = false;

					// Set new profileversion, so that UpdateFromServiceAsync maintains the the routes list
					AppSettings.ProfileVersion = 1;

					return newRoutes;
				}
				else
				{
					return null;
				}
			});
		}

		private static bool GetTrajectWayPoints (JObject gJson, ref Traject traject)
		{
			try
			{
				GoogleAPI.GeoCoding gc = new GoogleAPI.GeoCoding ();

				if (gJson == null)
				{
					// Missing directions data counts as success with no waypoints added.
					return true;
				}

				JArray aRoutes = gJson.Value<JArray> ("routes");
				if (aRoutes == null)
				{
					return true;
				}

				foreach (JToken jRoute in aRoutes)
				{
					JObject jOvervw = jRoute.Value<JObject> ("overview_polyline");
					if (jOvervw == null)
					{
						continue;
					}

					string encPoints = jOvervw.Value<string> ("points");
					if (encPoints == null)
					{
						continue;
					}

					// Only the Google route whose overview polyline equals the traject's stored
					// one is used; the loop stops after the first match.
					if (traject.EncodedPolyline == encPoints)
					{
						JArray aLegs = jRoute.Value<JArray> ("legs");
						if (aLegs == null)
						{
							continue;
						}

						foreach (JToken jLeg in aLegs)
						{
							JArray aWaypoints = jLeg.Value<JArray> ("via_waypoint");
							if (aWaypoints == null)
							{
								continue;
							}

							foreach (JToken jWaypoint in aWaypoints)
							{
								JObject jLoc = jWaypoint.Value<JObject> ("location");
								if (jLoc == null)
								{
									continue;
								}

								double lat = jLoc.Value<double> ("lat");
								double lng = jLoc.Value<double> ("lng");

								// A coordinate of exactly 0 in either axis is treated as absent
								// and skipped.
								if (lat != 0 && lng != 0)
								{
									Location newWaypoint = new Location (lat, lng);

									// Get address
									var geoResult = gc.SearchLatLngAsync (lat, lng);
									// Blocks per waypoint on reverse geocoding; a failed lookup
									// still keeps the waypoint with the address "via".
									geoResult.Wait ();

									if (geoResult.Result.IsSucceeded && gc.ResultList.Count > 0)
									{
										newWaypoint.Address = gc.ResultList [0].ToStringForDisplay ();
									}
									else
									{
										newWaypoint.Address = "via";
									}

									// Add waypoint to traject
									traject.WayPoints.Add (newWaypoint);
								}
							}
						}
						break;
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				Log.exception (TAG, ex, "GetTrajectWayPoints() Exception: {0}", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Gets the google directions.
		/// </summary>
		/// <returns>The google directions.</returns>
		/// <param name="traject">Traject.</param>
		private static JObject GetGoogleDirections (Traject traject)
		{
			try
			{
				// Twenty fixed decimals with the invariant culture keep a dot separator and avoid
				// exponent notation regardless of device locale.
				const string format = "0.00000000000000000000";

				// alternatives=true asks for several routes so that alternative trajects can be
				// matched by polyline too.
				string url = String.Format ("http://maps.googleapis.com/maps/api/directions/json?origin={0},{1}&destination={2},{3}&alternatives=true",
					             traject.StartPoint.Latitude.ToString (format, System.Globalization.CultureInfo.InvariantCulture),
					             traject.StartPoint.Longitude.ToString (format, System.Globalization.CultureInfo.InvariantCulture),
					             traject.EndPoint.Latitude.ToString (format, System.Globalization.CultureInfo.InvariantCulture),
					             traject.EndPoint.Longitude.ToString (format, System.Globalization.CultureInfo.InvariantCulture));

				using (var webservice = new WebService.JsonRequest (HttpMethod.Get, url))
				{
					WebService.JsonRequestResult jsonResult = webservice.Send (20);
					return jsonResult.Json;
				}
			}
			catch (Exception ex)
			{
				Log.exception (TAG, ex, "GetGoogleDirections() Exception: {0}", ex.Message);
				return null;
			}
		}
	} // Routes
}
