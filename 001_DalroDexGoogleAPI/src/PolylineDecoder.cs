/*
 * Decodes a Google encoded polyline string into a list of coordinate points, reading alternating
 * latitude and longitude deltas and keeping running totals.
 */
using System;
using System.Collections.Generic;

namespace DalroDex.GoogleAPI
{
	public class PolylineDecoder
	{
		public PolylineDecoder ()
		{
		}
		
		/// <summary>
		/// A null string gives an empty list. Each pair of deltas is added to the running totals
		/// and scaled by 1e-5, so a running latitude of 5237000 becomes 52.37 degrees.
		/// </summary>
		public static List<LocationPoint> Decode (string encoded)
		{
    		List<LocationPoint> poly = new List<LocationPoint>();
			if(encoded == null)
			{
				return poly;
			}

		    int index=0, lat=0, lng=0, len=encoded.Length;
		
		    while (index < len)
			{
		        lat += decodePoint(encoded, index, out index);
		        lng += decodePoint(encoded, index, out index);
		        poly.Add(new LocationPoint(Convert.ToDouble(lat) * 1e-5, Convert.ToDouble(lng) * 1e-5));
			}
			return poly;
		}
		
		/// <summary>
		/// Reads 5-bit chunks, each character minus 63, until a chunk lacks the 0x20 continuation
		/// bit, then undoes the sign folding: "A" gives 2 and so +1, while "@" gives 1 and so -1.
		/// </summary>
		private static int decodePoint(string encoded, int startindex, out int finishindex)
		{
			int charOffset = 0x3f;
			int bitsPerChunk = 5;
			int result = 0;
			int chunk;
			int shift = 0;
			do
			{
			      chunk = Convert.ToInt32(encoded[startindex++]) - charOffset;
			      result |= (chunk & 0x1f) << shift;
			      shift += bitsPerChunk;
			 }while (chunk >= 0x20);
		
			int delta = ((result & 1) > 0) ? ~(result >> 1) : (result >> 1);
			finishindex = startindex;
			return delta;
		}
	}
}
