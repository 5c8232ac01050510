/*
 * Stores a latitude/longitude pair in degrees, with an optional address, and offers constructors
 * from numbers or from coordinate text plus a member-wise Copy used when route steps are copied.
 */
using System;
using System.Globalization;

namespace DalroDex.GoogleAPI
{
	[Serializable()]
	public class LocationPoint
	{
		public LocationPoint()
		{
		}
		
		public LocationPoint(double latitude, double longitude, string address)
		{
			this.Latitude = latitude;
			this.Longitude = longitude;
			this.Address = address;
		}
		
		public LocationPoint(double latitude, double longitude)
		{
			this.Latitude = latitude;
			this.Longitude = longitude;
		}
		
		/// <summary>
		/// A comma in either string is replaced by a dot before invariant parsing, so "52,37" gives
		/// 52.37; on any failure, including null input, both coordinates are set to 0.0.
		/// </summary>
		public LocationPoint(string latitude, string longitude)
		{
			try
			{
				this.Latitude = Convert.ToDouble(latitude.Replace(',','.'), CultureInfo.InvariantCulture);
				this.Longitude = Convert.ToDouble(longitude.Replace(',','.'), CultureInfo.InvariantCulture);
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception occured. LatString='{0}', LonString='{1}': {2}", latitude, longitude, e.Message);
				this.Latitude = 0.0;
				this.Longitude = 0.0;
			}
		}
		
		public double Latitude {
			get;
			set;
		}
		
		public double Longitude {
			get;
			set;
		}
		
		public string Address {
			get;
			set;
		}
		
		/// <summary>
		/// Creates a new point with the same three values; the Address string is shared, not
		/// duplicated.
		/// </summary>
		public LocationPoint Copy()
		{
			try
			{
				return new LocationPoint()
				{
					Address = this.Address,
					Latitude = this.Latitude,
					Longitude = this.Longitude
				};
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception occured: {0}", e.Message);
			}
			return null;
		}
	}
}
