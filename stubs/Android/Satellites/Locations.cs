// Stands in for Android.Locations (Mono.Android): the location manager of the stand-in device. Its one
// real provider, "gps", is fed by the device's `gps` command (SetFix/ClearFix); "passive" hears every fix.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Android.Locations
{
	public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }

	public enum Accuracy { NoRequirement = 0, Fine = 1, Coarse = 2 }

	public partial interface ILocationListener
	{
		void OnLocationChanged(Location location);
		void OnProviderDisabled(string provider);
		void OnProviderEnabled(string provider);
		void OnStatusChanged(string provider, Availability status, Bundle extras);
	}

	public partial class Criteria : Java.Lang.Object
	{
		public Accuracy Accuracy { get; set; }
	}

	public partial class Location : Java.Lang.Object
	{
		public Location(string provider) { Provider = provider; }
		public string Provider { get; private set; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public float Accuracy { get; set; }
	}

	public partial class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps";
		internal const string PassiveProvider = "passive";

		static readonly object sync = new object();
		static readonly List<KeyValuePair<string, ILocationListener>> listeners = new List<KeyValuePair<string, ILocationListener>>();
		static bool gpsEnabled = true;
		static Location fix;
		static Android.App.Device owner;

		/// <summary>The state belongs to the running device: a new boot starts with gps on, no fix, no listeners. Call under sync.</summary>
		static void Own()
		{
			if (owner == Android.App.Device.Current)
				return;
			owner = Android.App.Device.Current;
			listeners.Clear();
			gpsEnabled = true;
			fix = null;
		}

		internal LocationManager() { }

		public IList<string> AllProviders { get { return new List<string> { PassiveProvider, GpsProvider }; } }

		public bool IsProviderEnabled(string provider)
		{
			lock (sync)
			{
				Own();
				return provider == PassiveProvider || (provider == GpsProvider && gpsEnabled);
			}
		}

		/// <summary>gps when it is enabled (or enabledOnly is false), else passive, like Android's pick.</summary>
		public string GetBestProvider(Criteria criteria, bool enabledOnly)
		{
			return !enabledOnly || IsProviderEnabled(GpsProvider) ? GpsProvider : PassiveProvider;
		}

		public Location GetLastKnownLocation(string provider)
		{
			Check(provider);
			lock (sync)
				return IsProviderEnabled(provider) ? fix : null;
		}

		/// <summary>Registers (or re-registers) the listener; fixes reach it on the UI thread.</summary>
		public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
		{
			Check(provider);
			if (listener == null)
				throw new ArgumentException("invalid listener: null");
			lock (sync)
			{
				Own();
				listeners.RemoveAll(l => l.Value == listener);
				listeners.Add(new KeyValuePair<string, ILocationListener>(provider, listener));
			}
		}

		public void RemoveUpdates(ILocationListener listener)
		{
			if (listener == null)
				throw new ArgumentException("invalid listener: null");
			lock (sync)
			{
				Own();
				listeners.RemoveAll(l => l.Value == listener);
			}
		}

		void Check(string provider)
		{
			if (!AllProviders.Contains(provider))
				throw new ArgumentException("provider doesn't exist: " + provider);
		}

		/// <summary>The device gets a GPS fix (`gps LAT LNG [ACCURACY]`): gps is enabled, the fix is the last known location and every listener hears of it.</summary>
		public static void SetFix(double lat, double lng, float accuracy)
		{
			bool wasOff;
			Location f;
			List<KeyValuePair<string, ILocationListener>> now;
			lock (sync)
			{
				Own();
				wasOff = !gpsEnabled;
				gpsEnabled = true;
				f = fix = new Location(GpsProvider) { Latitude = lat, Longitude = lng, Accuracy = accuracy };
				now = listeners.ToList();
			}
			foreach (var l in now)
				owner.Post(() =>
				{
					if (wasOff && l.Key == GpsProvider)
						l.Value.OnProviderEnabled(GpsProvider);
					l.Value.OnLocationChanged(f);
				});
		}

		/// <summary>The user turns GPS off (`gps off`): no fix, the gps provider disabled.</summary>
		public static void ClearFix()
		{
			bool wasOn;
			List<KeyValuePair<string, ILocationListener>> now;
			lock (sync)
			{
				Own();
				wasOn = gpsEnabled;
				gpsEnabled = false;
				fix = null;
				now = listeners.Where(l => l.Key == GpsProvider).ToList();
			}
			foreach (var l in now)
				if (wasOn)
					owner.Post(() => l.Value.OnProviderDisabled(GpsProvider));
		}
	}
}
