/*
 * Looks up addresses for a latitude/longitude pair through the Google Geocoding web service on a
 * background thread. BeginSearch stores the coordinates and starts a thread running Search, which
 * builds the URL, makes the HTTP request, maps the status string and appends each result's
 * formatted address to the shared result list. When Search finishes, including after an error, it
 * raises OnSearchFinished on that worker thread, passing null as sender plus the current status
 * and the same list instance that Results exposes.
 */
using System;
using System.Net;
using System.IO;
using System.Json;
using System.Collections.Generic;
using System.Threading;

namespace DalroDex.GoogleAPI
{
	public enum ReverseGeocodingStatus
	{
		Unkown,
		OK,
		ZeroResults,
		OverQueryLimit,
		RequestDenied,
		InvalidRequest
	}
	
	public class ReverseGeocoding
	{
		const string URL = "http://maps.googleapis.com/maps/api/geocode/json?latlng={0},{1}&sensor={2}";
		
		public ReverseGeocoding()
		{
			this._searchLat = 0.0;
			this._searchLon = 0.0;
			this._results = new List<ReverseGeocodingResult>();
			this._status = ReverseGeocodingStatus.Unkown;
			this._sensor = false;
		}
		
		public event EventHandler<ReverseGeocodingEventArgs> OnSearchFinished;
		
		private Thread _thread;
		private double _searchLat;
		private double _searchLon;
		private List<ReverseGeocodingResult> _results;
		private ReverseGeocodingStatus _status;
		private bool _sensor;
		
		public List<ReverseGeocodingResult> Results 
		{
			get {return this._results;}
		}
		
		public ReverseGeocodingStatus Status 
		{
			get {return this._status;}
		}
		
		public bool Sensor
		{
			get {return this._sensor;}
			set {this._sensor = value;}
		}

		
		
		/// <summary>
		/// Each call starts a fresh thread; a thread started by an earlier call is neither stopped
		/// nor waited on, and both use the same coordinate fields and result list.
		/// </summary>
		public void BeginSearch(double lat, double lon)
		{
			this._searchLat = lat;
			this._searchLon = lon;
			
			if(_thread != null)
			{
				_thread = null;
			}
			
			_thread = new Thread(Search);
			_thread.Name = "Reverse Geocoding";
			_thread.Start();
		}
		
		/// <summary>
		/// Results are cleared at the start, but the status is not reset, so if the request fails
		/// before the status is read, the event carries the status from the previous search.
		/// </summary>
		private void Search()
		{
			try
			{
				Console.WriteLine("Starting...");
				this._results.Clear();
				
				try
				{
					// The current-culture decimal comma is swapped for a dot so the URL always
					// carries dot decimals.
					string url = string.Format(URL, 
		                           this._searchLat.ToString().Replace(',','.'),
		                           this._searchLon.ToString().Replace(',','.'),
						               this._sensor ? "true" : "false");
					
					Console.WriteLine("Url: '{0}'", url);
					
					HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url); 
					request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
					using(HttpWebResponse response = (HttpWebResponse)request.GetResponse()) 
					{ 
						using (StreamReader reader = new StreamReader(response.GetResponseStream())) 
						{ 
							JsonValue jsonResult = JsonObject.Load(reader);
							
							this._status = ReverseGeocodingStatusParse.FromString(jsonResult["status"]);
							// Results are parsed whatever the status; a reply with no entries in
							// "results" leaves the list empty.
							ParseResults((JsonObject)jsonResult);
						} 
					}
				}
				catch (Exception e)
				{
					Console.WriteLine("ERROR While querying from GoogleAPI: {0}", e.Message);
				}
				
				Console.WriteLine("Finished!");
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception occured: {0}", e.Message);
			}
			
			// The event fires after both success and failure, so handlers must check Status rather
			// than assume results exist.
			if(this.OnSearchFinished != null) 
			{
				this.OnSearchFinished(null, new ReverseGeocodingEventArgs(this._status, this._results));
			}
			
		}
		
		/// <summary>
		/// Adds one ReverseGeocodingResult per entry of "results", keeping only its formatted
		/// address; an exception stops the loop and keeps the entries already added.
		/// </summary>
		private void ParseResults(JsonObject json)
		{
			try
			{
				foreach (JsonObject jItem in json["results"])
				{
					ReverseGeocodingResult result = new ReverseGeocodingResult();
					result.FormattedAddress = jItem["formatted_address"];
					
					Console.WriteLine("Value found: FormattedAddress='{0}'", result.FormattedAddress);
					
					this._results.Add(result);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception occurec: {0}", e.Message);
			}
		}
	}
	
	/// <summary>
	/// Carries the status and the result list to OnSearchFinished handlers; the list is the
	/// searcher's own, so a later search clears and refills it.
	/// </summary>
	public class ReverseGeocodingEventArgs : EventArgs
	{
		private ReverseGeocodingStatus _status;
		private List<ReverseGeocodingResult> _results;
		
		public ReverseGeocodingEventArgs(ReverseGeocodingStatus status, List<ReverseGeocodingResult> results)
		{
			this._status = status;
			this._results = results;
		}
		
		public ReverseGeocodingStatus Status
		{
			get {return this._status;}
		}
		
		public List<ReverseGeocodingResult> Results 
		{
			get {return this._results;}
		}
		
	}
	
	public class ReverseGeocodingResult
	{
		public ReverseGeocodingResult()
		{
		}
		
		public string FormattedAddress{get;set;}
	}
	
	public class ReverseGeocodingStatusParse
	{
		public ReverseGeocodingStatusParse()
		{
		}
		
		/// <summary>
		/// Matching ignores case; unmatched strings give Unkown, and a null status is caught and
		/// also gives Unkown.
		/// </summary>
		public static ReverseGeocodingStatus FromString(String status)
		{
			try
			{
				switch(status.ToUpper())
				{
					case "OK": return ReverseGeocodingStatus.OK;
					case "ZERO_RESULTS": return ReverseGeocodingStatus.ZeroResults;
					case "OVER_QUERY_LIMIT": return ReverseGeocodingStatus.OverQueryLimit;
					case "REQUEST_DENIED": return ReverseGeocodingStatus.RequestDenied;
					case "INVALID_REQUEST": return ReverseGeocodingStatus.InvalidRequest;
					default: return ReverseGeocodingStatus.Unkown;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception occured: {0}", e.Message);
			}
			return ReverseGeocodingStatus.Unkown;
		}
	}
}
