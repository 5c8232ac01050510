using System;

namespace GARDEVIK.GoogleAPI
{
	/// <summary>
	/// One result of a places text search.
	/// </summary>
	public class Place
	{
		public string Name { get; set; }

		public string FormattedAddress { get; set; }

		public double Latitude { get; set; }

		public double Longitude { get; set; }

		/// <summary>
		/// The formatted address without the country at its end.
		/// </summary>
		public string GetCleanedFormattedAddress()
		{
			string address = FormattedAddress ?? String.Empty;
			foreach (string country in new string[] { ", Nederland", ", Netherlands", ", The Netherlands" })
			{
				if (address.EndsWith(country, StringComparison.OrdinalIgnoreCase))
				{
					return address.Substring(0, address.Length - country.Length);
				}
			}
			return address;
		}

		public string ToStringForDisplay()
		{
			string address = GetCleanedFormattedAddress();
			return String.IsNullOrEmpty(address) ? Name : String.Format("{0}, {1}", Name, address);
		}
	}
}
