using System;

namespace GARDEVIK.GoogleAPI
{
	/// <summary>
	/// One geocoding result: its coordinates and address components.
	/// </summary>
	public class GeoCodingAddress
	{
		public double Latitude { get; set; }

		public double Longitude { get; set; }

		public string Street { get; set; }

		public string StreetNumber { get; set; }

		public string PostalCode { get; set; }

		public string City { get; set; }

		public string FormattedAddress { get; set; }

		/// <summary>
		/// "Street number, City", or Google's formatted address when there are no such parts.
		/// </summary>
		public string ToStringForDisplay()
		{
			string street = String.Format("{0} {1}", Street, StreetNumber).Trim();
			string display = String.IsNullOrEmpty(street) ? City : (String.IsNullOrEmpty(City) ? street : street + ", " + City);
			return String.IsNullOrEmpty(display) ? FormattedAddress : display;
		}
	}
}
