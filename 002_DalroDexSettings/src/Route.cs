using System;
using System.Collections.Generic;
using DalroDex.GoogleAPI;

namespace DalroDex.Settings
{
	/// <summary>
	/// A route saved by the first version, with its alternatives.
	/// </summary>
	public class Route
	{
		public Route()
		{
			this.WayPoints = new List<LocationPoint>();
			this.Alternatives = new List<Route>();
		}

		public string Name { get; set; }

		public RouteTypes Type { get; set; }

		public LocationPoint StartPoint { get; set; }

		public LocationPoint EndPoint { get; set; }

		public List<LocationPoint> WayPoints { get; set; }

		public string EncodedPolyline { get; set; }

		public List<Route> Alternatives { get; set; }
	}
}
