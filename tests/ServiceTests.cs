/*
 * Runs the library's directions and reverse-geocoding clients against the test server, which the
 * App collection starts and reaches through its process-wide proxy. Reverse geocoding reports back
 * through an event, so Search waits for it with a timeout.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DalroDex.GoogleAPI;
using Xunit;

namespace GARDEVIK.Tests
{
	/// <summary>
	/// 001's Google clients against the stand-in server.
	/// </summary>
	[Collection("App")]
	public class ServiceTests
	{
		/// <summary>
		/// Origin and destination of the direction tests.
		/// </summary>
		static readonly LocationPoint Utrecht = new LocationPoint(52.0894, 5.11), Amsterdam = new LocationPoint(52.3766, 4.8981);

		[Fact]
		public void DirectionsGiveRoutesWithLegsAndSteps()
		{
			// The one waypoint splits the first route into two legs; the first step of the first
			// leg ends at the waypoint's latitude.
			List<Route> routes = Direction.GetDirections(Utrecht, Amsterdam, new List<LocationPoint> { new LocationPoint(52.1744, 5.0011) }, true);
			Assert.Equal(2, routes.Count);
			Assert.Equal(2, routes[0].Legs.Count);
			Assert.All(routes[0].Legs, leg => Assert.NotEmpty(leg.Steps));
			Assert.InRange(routes[0].TotalDistanceInMeters, 33000, 38000);
			Assert.True(routes[1].TotalDistanceInMeters > routes[0].TotalDistanceInMeters);
			Assert.NotEqual(routes[0].PolylineOverviewEncoded, routes[1].PolylineOverviewEncoded);
			RouteLegStep step = routes[0].Legs[0].Steps[0];
			Assert.Equal(52.1744, step.EndLocation.Latitude, 4);
			// A step's encoded polyline starts at the step's start location.
			Assert.Equal(step.StartLocation.Latitude, PolylineDecoder.Decode(step.PolylineEncoded)[0].Latitude, 4);

			// Without waypoints the single route has one leg, and its second polyline point is the
			// destination.
			Direction direction = Direction.Parse(Utrecht, Amsterdam, null, false, false);
			Assert.Equal(DirectionStatus.Ok, direction.Status);
			Route route = Assert.Single(direction.Routes);
			Assert.Equal(Amsterdam.Latitude, route.GetPolylinePoints()[1].Latitude, 4);
			Assert.True(route.TotalTravelTime > TimeSpan.FromMinutes(15));
			Assert.NotEmpty(Assert.Single(route.Legs).Steps);
		}

		[Fact]
		public void ReverseGeocodingFindsTheNearestAddress()
		{
			ReverseGeocodingEventArgs found = Search(52.3765, 4.8980);
			Assert.Equal(ReverseGeocodingStatus.OK, found.Status);
			Assert.Equal("Damrak 1, 1012 LG Amsterdam, Nederland", found.Results[0].FormattedAddress);
		}

		[Fact]
		public void PlaceAtSeaGivesZeroResults()
		{
			ReverseGeocodingEventArgs found = Search(54.5, 3.0);
			Assert.Equal(ReverseGeocodingStatus.ZeroResults, found.Status);
			Assert.Empty(found.Results);

			// Directions from the same point at sea give no routes either.
			Direction direction = Direction.Parse(new LocationPoint(54.5, 3.0), Amsterdam, null, false, false);
			Assert.Equal(DirectionStatus.Zero_Results, direction.Status);
			Assert.Empty(direction.Routes);
		}

		/// <summary>
		/// BeginSearch reports through OnSearchFinished; the handler stores the result and sets the
		/// event, and the test fails if nothing arrives within 20 seconds.
		/// </summary>
		static ReverseGeocodingEventArgs Search(double lat, double lng)
		{
			ReverseGeocodingEventArgs found = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				ReverseGeocoding geocoding = new ReverseGeocoding();
				geocoding.OnSearchFinished += (sender, e) =>
				{
					found = e;
					done.Set();
				};
				geocoding.BeginSearch(lat, lng);
				Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
			}
			return found;
		}
	}
}
