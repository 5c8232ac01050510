/*
 * Tests library parts without the server: polyline decoding, LocationPoint parsing from text, and
 * loading a first-version XML settings file or its backup into the static Application and
 * ApplicationSettings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DalroDex.GoogleAPI;
using DalroDex.Settings;
using Xunit;

namespace GARDEVIK.Tests
{
	public class LibraryTests
	{
		[Fact]
		public void PolylineDecoderDecodesGoogleExample()
		{
			// Google's documented example, whose second and third points have negative deltas.
			List<LocationPoint> points = PolylineDecoder.Decode("_p~iF~ps|U_ulLnnqC_mqNvxq`@");
			// Coordinates are compared to 5 decimal places.
			Assert.Equal(3, points.Count);
			Assert.Equal(38.5, points[0].Latitude, 5);
			Assert.Equal(-120.2, points[0].Longitude, 5);
			Assert.Equal(40.7, points[1].Latitude, 5);
			Assert.Equal(-120.95, points[1].Longitude, 5);
			Assert.Equal(43.252, points[2].Latitude, 5);
			Assert.Equal(-126.453, points[2].Longitude, 5);
		}

		[Fact]
		public void LocationPointParsesCommaAndDotAndFallsBackToZero()
		{
			LocationPoint comma = new LocationPoint("52,3702", "4,8952");
			LocationPoint dot = new LocationPoint("52.3702", "4.8952");
			Assert.Equal(52.3702, comma.Latitude, 6);
			Assert.Equal(4.8952, comma.Longitude, 6);
			Assert.Equal(comma.Latitude, dot.Latitude);
			Assert.Equal(comma.Longitude, dot.Longitude);

			// An unreadable latitude sets both coordinates to 0, the valid longitude "4.8"
			// included.
			LocationPoint bad = new LocationPoint("noord", "4.8");
			Assert.Equal(0.0, bad.Latitude);
			Assert.Equal(0.0, bad.Longitude);
		}

		[Fact]
		public void ApplicationLoadsSettingsFileAndItsBackup()
		{
			string folder = Path.Combine(Path.GetTempPath(), "v1settings-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				File.WriteAllText(Path.Combine(folder, "AppSettings.dat"), V1File("Woon-werk", "HomeToWork", 1));
				File.WriteAllText(Path.Combine(folder, "AppSettings.dat.bak"), V1File("Oud", "Other", 0));

				// With false the main file is read; the test expects the Woon-werk route with its
				// two waypoints, polyline text and one alternative.
				Application.Load(folder, false);
				Assert.Single(Application.Routes);
				DalroDex.Settings.Route route = Application.Routes[0];
				Assert.Equal("Woon-werk", route.Name);
				Assert.Equal(RouteTypes.HomeToWork, route.Type);
				Assert.Equal("Damrak 1, Amsterdam", route.StartPoint.Address);
				Assert.Equal(51.9225, route.EndPoint.Latitude, 6);
				Assert.Equal(2, route.WayPoints.Count);
				Assert.Equal("_p~iF~ps|U", route.EncodedPolyline);
				Assert.Single(route.Alternatives);
				Assert.Single(route.Alternatives[0].WayPoints);
				// The map flags from the file end up in the static ApplicationSettings.
				Assert.True(ApplicationSettings.Application.MapShowFiles);
				Assert.False(ApplicationSettings.Application.MapShowOther);

				// With true the backup is read instead, here the route Oud whose alternative has
				// no waypoints.
				Application.Load(folder, true);
				Assert.Equal("Oud", Application.Routes[0].Name);
				Assert.Equal(RouteTypes.Other, Application.Routes[0].Type);
				Assert.Empty(Application.Routes[0].Alternatives[0].WayPoints);

				// The folder leeg is never created; loading it gives no routes but still a
				// settings object.
				Application.Load(Path.Combine(folder, "leeg"), false);
				Assert.Empty(Application.Routes);
				Assert.NotNull(ApplicationSettings.Application);
			}
			finally
			{
				// Runs even when an assertion fails, so no folder is left in temp.
				Directory.Delete(folder, true);
			}
		}

		/// <summary>
		/// InvariantCulture writes the doubles with a dot whatever the machine's culture, as the
		/// XML needs.
		/// </summary>
		private static string Point(string element, double lat, double lng, string address)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture,
				"<{0}><Latitude>{1}</Latitude><Longitude>{2}</Longitude><Address>{3}</Address></{0}>", element, lat, lng, address);
		}

		private static string V1File(string name, string type, int alternativeWayPoints)
		{
			// Only zero or more than zero matters: the alternative gets one Utrecht waypoint or
			// none.
			string altWayPoints = alternativeWayPoints > 0 ? Point("LocationPoint", 52.09, 5.12, "Utrecht") : "";
			return "<?xml version=\"1.0\"?><Application><MapShowFiles>true</MapShowFiles><MapShowOther>false</MapShowOther><Routes><Route>"
				+ "<Name>" + name + "</Name><Type>" + type + "</Type>"
				+ Point("StartPoint", 52.3738, 4.8910, "Damrak 1, Amsterdam") + Point("EndPoint", 51.9225, 4.4792, "Coolsingel 40, Rotterdam")
				+ "<WayPoints>" + Point("LocationPoint", 52.16, 4.49, "Leiden") + Point("LocationPoint", 52.07, 4.30, "Den Haag") + "</WayPoints>"
				+ "<EncodedPolyline>_p~iF~ps|U</EncodedPolyline>"
				+ "<Alternatives><Route><Name>Via Utrecht</Name><Type>" + type + "</Type>"
				+ Point("StartPoint", 52.3738, 4.8910, "Damrak 1, Amsterdam") + Point("EndPoint", 51.9225, 4.4792, "Coolsingel 40, Rotterdam")
				+ "<WayPoints>" + altWayPoints + "</WayPoints></Route></Alternatives>"
				+ "</Route></Routes></Application>";
		}
	}
}
