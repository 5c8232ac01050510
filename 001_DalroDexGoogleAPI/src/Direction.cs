/*
 * Requests driving directions from the Google Directions web service and turns the JSON reply into
 * Route, RouteLeg and RouteLegStep objects. Both public entry points build a query URL from start
 * and end coordinates, make a blocking HTTP GET, read the JSON, and map its "status" string
 * through DirectionStatusParse. Only when the status is Ok do they walk routes, then legs, then
 * steps, through the private parse helpers. Each helper catches its own exceptions and returns
 * whatever it had parsed before the failure, so a malformed reply can yield partial lists rather
 * than an error.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Json;

namespace DalroDex.GoogleAPI
{
	[Serializable()]
	public enum DirectionStatus
	{
		Ok,
		Not_Found,
		Zero_Results,
		Max_Waypoints_Exceeded,
		Invalid_Request,
		Over_Query_Limit,
		Request_Denied,
		Unkown_Error
	}
	
	/// <summary>
	/// Holds one Directions reply: the mapped status and the routes parsed from it.
	/// </summary>
	public class Direction
	{
		/// <summary>
		/// Shared by every call to GetDirections; it holds the request in flight and is cleared in
		/// the finally block whether the call succeeds or throws.
		/// </summary>
		private static HttpWebRequest request = null;
		
		/// <summary>
		/// Starts with an empty route list and Unkown_Error, so a Direction whose reply never
		/// reached Ok still has non-null Routes.
		/// </summary>
		internal Direction()
		{
			this.Routes = new List<Route>();
			this.Status = DirectionStatus.Unkown_Error;
		}
		
		public List<Route> Routes {
			get;
			set;
		}
		
		public DirectionStatus Status {
			get;
			set;
		}
		
		/// <summary>
		/// Returns the parsed routes, or an empty list if the status is not Ok or anything throws;
		/// the status itself is never returned. waypoints must be non-null, because Count is read.
		/// </summary>
		public static List<Route> GetDirections(LocationPoint start, LocationPoint end, List<LocationPoint> waypoints, bool alternatives)
		{
			Console.WriteLine("GetDirections BEGIN");
			DirectionStatus status = DirectionStatus.Unkown_Error;
			List<Route> routes = new List<Route>();
			bool sensor = true;
			
			try
			{
				string strWaypoints = string.Empty;
				// With no waypoints the URL gets no waypoints parameter at all; an empty list
				// leaves strWaypoints as string.Empty.
				if(waypoints.Count > 0)
				{
					strWaypoints = "&waypoints=";
					foreach (LocationPoint point in waypoints)
					{
						// ToString uses the current culture, so the comma swap turns a decimal
						// comma into a dot, e.g. 52,37 becomes 52.37.
						strWaypoints += string.Format("{0},{1}", point.Latitude.ToString().Replace(',', '.'), point.Longitude.ToString().Replace(',', '.'));
						strWaypoints += "|";
					}
					// Drops the trailing "|" left by the loop, e.g. two points give
					// "&waypoints=1.5,2.5|3.5,4.5".
					strWaypoints = strWaypoints.Substring(0, strWaypoints.Length - 1);
				}
				// Placeholder {5} sits right after the destination, so the waypoints segment, when
				// present, starts with its own "&".
				string url = string.Format("http://maps.googleapis.com/maps/api/directions/json?origin={0}&destination={1}{5}&region=nl&alternatives={2}&units={3}&sensor={4}", 
		                           string.Format("{0},{1}",start.Latitude.ToString().Replace(",","."),start.Longitude.ToString().Replace(",",".")),
		                           string.Format("{0},{1}",end.Latitude.ToString().Replace(",","."),end.Longitude.ToString().Replace(",",".")),
		                           alternatives ? "true": "false",
		                           "metric",
		                           sensor ? "true": "false",
		                           strWaypoints);
				
				Console.WriteLine("Request URL: '{0}'", url);
				
				request = (HttpWebRequest)HttpWebRequest.Create(url); 
				using(HttpWebResponse response = (HttpWebResponse)request.GetResponse()) 
				{ 
					using (StreamReader reader = new StreamReader(response.GetResponseStream() )) 
					{ 
						JsonValue jsonResult = JsonObject.Load(reader);
						// The status only decides whether routes are parsed; for any status other
						// than Ok the empty list created above is returned.
						status = DirectionStatusParse.FromString(jsonResult["status"]);
						if(status == DirectionStatus.Ok)
						{
							routes = ParseRoutes((JsonObject)jsonResult);
						}
					} 
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception occured: {0}", e.Message);
			}
			finally
			{
				request = null;
			}
			Console.WriteLine("GetDirections END");
			return routes;
		}
		
		/// <summary>
		/// Returns a Direction carrying the mapped status, with routes filled only when the status
		/// is Ok; any exception during the request or parsing makes it return null instead.
		/// </summary>
		public static Direction Parse(LocationPoint start, LocationPoint end, List<LocationPoint> waypoints, bool alternatives, bool sensor)
		{
			Direction direction = new Direction();
			HttpWebRequest request;
			try 
			{  
				string url = string.Format("http://maps.googleapis.com/maps/api/directions/json?origin={0}&destination={1}&region=nl&alternatives={2}&units={3}&sensor={4}", 
		                           string.Format("{0},{1}",start.Latitude.ToString().Replace(",","."),start.Longitude.ToString().Replace(",",".")),
		                           string.Format("{0},{1}",end.Latitude.ToString().Replace(",","."),end.Longitude.ToString().Replace(",",".")),
		                           alternatives ? "true": "false",
		                           "metric",
		                           sensor ? "true": "false");
				
				request = (HttpWebRequest)HttpWebRequest.Create(url); 
				using(HttpWebResponse response = (HttpWebResponse)request.GetResponse()) 
				{ 
					using (StreamReader reader = new StreamReader(response.GetResponseStream() )) 
					{ 
						JsonValue jsonResult = JsonObject.Load(reader);
		                direction.Status = DirectionStatusParse.FromString(jsonResult["status"]);
						if(direction.Status == DirectionStatus.Ok)
						{
							direction.Routes = ParseRoutes((JsonObject)jsonResult);
						}
						// Returning from inside the using blocks still disposes the reader and
						// response before the method exits.
						return direction;
					} 
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("ERROR While getting Directions from GoogleAPI: {0}", e.Message);
			}
			finally
			{
				request = null;
			}
			return null;
		}
		
		/// <summary>
		/// Maps each element of "routes" to a Route with its summary, encoded overview polyline and
		/// parsed legs; an exception stops the loop and keeps the routes already added.
		/// </summary>
		private static List<Route> ParseRoutes(JsonObject json)
		{
			Console.WriteLine("ParseRoutes BEGIN");
			List<Route> routes = new List<Route>();
			try
			{
				JsonValue jsonRoutes = json["routes"];
				foreach (JsonObject jRoute in jsonRoutes)
				{
					Route route = new Route();
					route.Summary = jRoute["summary"];
					// Stores the encoded string as received; Route.GetPolylinePoints decodes it
					// later.
					route.PolylineOverviewEncoded = jRoute["overview_polyline"]["points"];
					
					Console.WriteLine(string.Format("Directions Route summary: {0}", route.Summary));
					
					route.Legs = ParseLegs((JsonArray)jRoute["legs"]);
					Console.WriteLine("Direction route legs: {0}", route.Legs.Count);

					routes.Add(route);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("ERROR While parsing Routes: {0}",e.Message);
			}
			Console.WriteLine("ParseRoutes END");
			return routes;
		}
		
		/// <summary>
		/// A leg's distance and duration come from the numeric "value" fields, and its steps come
		/// from ParseLegSteps.
		/// </summary>
		private static List<RouteLeg> ParseLegs(JsonArray jsonLegs)
		{
			Console.WriteLine("ParseLegs BEGIN");
			List<RouteLeg> legs = new List<RouteLeg>();
			try
			{
				foreach (JsonObject jLeg in jsonLegs)
				{
					RouteLeg leg = new RouteLeg();
					// The JSON number is read via its text form, so a value such as 1500 becomes
					// 1500 meters.
					leg.DistanceInMeters = Convert.ToInt32(jLeg["distance"]["value"].ToString());
					// Duration is in seconds, e.g. 3600 becomes a TimeSpan of one hour.
					leg.TravelTime = TimeSpan.FromSeconds(Convert.ToDouble(jLeg["duration"]["value"].ToString()));
					
					leg.Steps = ParseLegSteps((JsonArray)jLeg["steps"]);
					legs.Add(leg);
					Console.WriteLine(string.Format("Distance in meters: {0}", leg.DistanceInMeters));
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("ERROR While parsing route Legs: {0}", e.Message);
			}
			Console.WriteLine(string.Format("Parsed legs END: count={0}", legs.Count));
			return legs;
		}
		
		/// <summary>
		/// Builds one RouteLegStep per element of "steps", including start and end points and
		/// travel mode; parsing stops at the first failing step.
		/// </summary>
		private static List<RouteLegStep> ParseLegSteps(JsonArray jsonSteps)
		{
			List<RouteLegStep> steps = new List<RouteLegStep>();
			try 
			{
				foreach (JsonObject jStep in jsonSteps)
				{
					RouteLegStep step = new RouteLegStep();
					step.DistanceInMeters = Convert.ToInt32(jStep["distance"]["value"].ToString());
					step.TravelTime = TimeSpan.FromSeconds(Convert.ToDouble(jStep["duration"]["value"].ToString()));
					// The string LocationPoint constructor parses the coordinate text with the
					// invariant culture and falls back to 0,0 if parsing fails.
					step.StartLocation = new LocationPoint(jStep["start_location"]["lat"].ToString(), jStep["start_location"]["lng"].ToString());
					step.EndLocation = new LocationPoint(jStep["end_location"]["lat"].ToString(), jStep["end_location"]["lng"].ToString());
					step.Travel_Mode = ParseTravelMode(jStep["travel_mode"]);
					step.PolylineEncoded = jStep["polyline"]["points"];
					steps.Add(step);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("ERROR While parsing RouteLegStep: {0}", e.Message);
			}
			Console.WriteLine(string.Format("Parsed RouteLegStep: {0}", steps.Count));
			return steps;
		}
		
		/// <summary>
		/// Matching ignores case; any mode other than the three listed maps to Driving.
		/// </summary>
		private static TravelMode ParseTravelMode(string mode)
		{
			switch(mode.ToUpper())
			{
				case "DRIVING": return DalroDex.GoogleAPI.TravelMode.Driving;
				case "BICYCLING": return DalroDex.GoogleAPI.TravelMode.Bicycling;
				case "WALKING": return DalroDex.GoogleAPI.TravelMode.Walking;
			}
			return DalroDex.GoogleAPI.TravelMode.Driving;
		}
	}
	
	
	internal class DirectionStatusParse
	{
		private static Dictionary<string, int> list;
		
		public DirectionStatusParse()
		{
		}
	
		/// <summary>
		/// Matching ignores case; both "UNKNOWN_ERROR" and any unmatched string give Unkown_Error,
		/// and a null value throws, which the callers catch.
		/// </summary>
		internal static DirectionStatus FromString(string value)
		{
			switch (value.ToUpper())
			{
				case "OK": return DirectionStatus.Ok;
				case "NOT_FOUND": return DirectionStatus.Not_Found;
				case "ZERO_RESULTS": return DirectionStatus.Zero_Results;
				case "MAX_WAYPOINTS_EXCEEDED": return DirectionStatus.Max_Waypoints_Exceeded;
				case "INVALID_REQUEST": return DirectionStatus.Invalid_Request;
				case "OVER_QUERY_LIMIT": return DirectionStatus.Over_Query_Limit;
				case "REQUEST_DENIED": return DirectionStatus.Request_Denied;
				case "UNKNOWN_ERROR": return DirectionStatus.Unkown_Error;
				default: return DirectionStatus.Unkown_Error;
			}
		}
	}
}
