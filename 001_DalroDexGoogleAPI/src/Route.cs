/*
 * Holds one route: a summary, the encoded overview polyline and its legs, with totals computed by
 * summing the legs and a method that decodes the polyline into points.
 */
using System;
using System.Collections.Generic;

namespace DalroDex.GoogleAPI
{
	[Serializable()]
	public class Route
	{

		public Route()
		{
			this.Legs = new List<RouteLeg>();
		}
		
		public string Summary
		{
			get;
			set;
		}
		
		public string PolylineOverviewEncoded
		{
			get;
			set;
		}
		
		public List<RouteLeg> Legs
		{
			get;
			set;
		}
		
		/// <summary>
		/// Sums the leg times on every read; with no legs the result is zero.
		/// </summary>
		public TimeSpan TotalTravelTime
		{
			get 
			{
				TimeSpan time = new TimeSpan(0, 0, 0);
				foreach (RouteLeg leg in this.Legs) 
				{
					time = time.Add(leg.TravelTime);
				}
				return time;
			}
		}		
		
		public int TotalDistanceInMeters
		{
			get
			{
				int distance = 0;
				foreach (RouteLeg leg in this.Legs)
				{
					distance += leg.DistanceInMeters;
				}
				return distance;
			}
		}
		
		/// <summary>
		/// A null or empty polyline gives an empty list; if decoding throws, the exception is
		/// logged and the empty list is still returned.
		/// </summary>
		public List<LocationPoint> GetPolylinePoints()
		{
			List<LocationPoint> points = new List<LocationPoint>();
			try
			{
				if (!string.IsNullOrEmpty(this.PolylineOverviewEncoded))
				{
					points = PolylineDecoder.Decode(this.PolylineOverviewEncoded);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception occured: {0}", e.Message);
			}
			return points;
		}
		
	}
}
