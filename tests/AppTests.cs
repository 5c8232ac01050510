using System;
using System.IO;
using Android.App;
using Xunit;

namespace GARDEVIK.Tests
{
	/// <summary>
	/// The app's jobs, run on the stand-in device as a user would, against the stand-in server.
	/// </summary>
	[Collection("App")]
	public class AppTests
	{
		private static Device Start()
		{
			return Device.Boot(typeof(GARDEVIK.MainApp).Assembly, Path.Combine(Path.GetTempPath(), "gardevik-test-" + Guid.NewGuid().ToString("N")));
		}

		[Fact]
		public void StartShowsTheFourTabsAndAfsluitenCloses()
		{
			Device device = Start();
			string screen = device.Run("screen");
			Assert.Contains("activity GARDEVIK.MainActivity", screen);
			Assert.Contains("*[0] Routes  [1] Kaart  [2] Meldingen  [3] Instellingen", screen);
			Assert.Contains("Je bent niet ingelogd.", screen);
			Assert.Contains("AdView", screen);
			Assert.True(File.Exists(Path.Combine(device.DataDir, "sett.dat")));
			Assert.Equal(1, AppSettings.AppVersion);

			device.Run("tab 1");
			Assert.Contains("tab activity GARDEVIK.Views.MapView", device.Run("screen"));
			device.Run("tab 2");
			Assert.Contains("tab activity GARDEVIK.Views.GardevikMessages", device.Run("screen"));
			device.Run("tab 3");
			screen = device.Run("screen");
			Assert.Contains("tab activity GARDEVIK.Views.Settings", screen);
			Assert.Contains("Reclamevrij kopen", screen);

			device.Run("menu \"Afsluiten\"");
			Assert.Contains("no activity", device.Run("screen"));
		}
	}
}
