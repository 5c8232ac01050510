/*
 * Holds one leg's distance, travel time and steps, with a Copy that duplicates the steps one by
 * one.
 */
using System;
using System.Collections.Generic;

namespace DalroDex.GoogleAPI
{
	[Serializable()]
	public class RouteLeg
	{
		public RouteLeg()
		{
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
		
		public List<RouteLegStep> Steps
		{
			get;
			set;
		}
		
		/// <summary>
		/// Steps must be non-null, because the constructor does not create the list and the loop
		/// reads it directly.
		/// </summary>
		public RouteLeg Copy()
		{
			RouteLeg copy = new RouteLeg();
			copy.DistanceInMeters = this.DistanceInMeters;
			copy.TravelTime = this.TravelTime;
			
			copy.Steps = new List<RouteLegStep>();
			foreach (RouteLegStep s in this.Steps) 
			{
				copy.Steps.Add(s.Copy());
			}
			return copy;
		}
	}
}
