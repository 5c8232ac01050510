/*
 * Holds one step of a leg: travel mode, distance, time, start and end points, and its encoded
 * polyline.
 */
using System;

namespace DalroDex.GoogleAPI
{
	public enum TravelMode
	{
		Driving,
		Walking,
		Bicycling
	}
	
	[Serializable()]
	public class RouteLegStep
	{
		public RouteLegStep()
		{
		}
		
		public TravelMode Travel_Mode 
		{
			get;
			set;
		}
		
		public int DistanceInMeters 
		{
			get;
			set;
		}
		
		public TimeSpan TravelTime 
		{
			get;
			set;
		}
		
		public LocationPoint StartLocation 
		{
			get;
			set;
		}
		
		public LocationPoint EndLocation 
		{
			get;
			set;
		}
		
		public string PolylineEncoded 
		{
			get;
			set;
		}
		
		/// <summary>
		/// Start and end points are copied through LocationPoint.Copy, so both must be non-null;
		/// the polyline string is shared.
		/// </summary>
		public RouteLegStep Copy()
		{
			return new RouteLegStep()
			{
				Travel_Mode = this.Travel_Mode,
				DistanceInMeters = this.DistanceInMeters,
				TravelTime = this.TravelTime,
				StartLocation = this.StartLocation.Copy(),
				EndLocation = this.EndLocation.Copy(),
				PolylineEncoded = this.PolylineEncoded
			};
		}
	}
}
