// Stands in for Google Play Services maps (Xamarin.GooglePlayServices.Maps, old event-style binding):
// Android.Gms.Maps and Android.Gms.Maps.Model. A map holds its markers, lines and camera; the device's
// `map` commands raise its events; `screen` prints it through Describe.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Gms.Maps.Model;

namespace Android.Gms.Maps
{
	/// <summary>A fragment whose Map becomes ready once its view is created (after attach).</summary>
	public partial class SupportMapFragment : Android.Support.V4.App.Fragment
	{
		volatile GoogleMap map;

		public SupportMapFragment() { }

		public GoogleMap Map { get { return map; } }

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			if (map == null)
				GoogleMap.Current = map = new GoogleMap();
			// Returns an empty FrameLayout, so nothing is drawn; the real fragment returns a view
			// that renders the map.
			return new Android.Widget.FrameLayout(Activity);
		}
	}

	public sealed partial class GoogleMap : Java.Lang.Object
	{
		static GoogleMap current;
		readonly Android.App.Device device = Android.App.Device.Current;

		/// <summary>The last map that became ready on the running device (the device's `map` commands act on it).</summary>
		public static GoogleMap Current
		{
			get { var m = current; return m != null && m.device == Android.App.Device.Current ? m : null; }
			internal set { current = value; }
		}

		readonly List<Marker> markers = new List<Marker>();
		readonly List<Polyline> polylines = new List<Polyline>();
		Marker infoWindow;

		internal GoogleMap()
		{
			CameraPosition = new CameraPosition(new LatLng(0, 0), 2f);
			UiSettings = new UiSettings();
		}

		public event EventHandler<CameraChangeEventArgs> CameraChange;
		public event EventHandler<MarkerClickEventArgs> MarkerClick;
		public event EventHandler<InfoWindowClickEventArgs> InfoWindowClick;

		public CameraPosition CameraPosition { get; private set; }
		public UiSettings UiSettings { get; private set; }
		public bool MyLocationEnabled { get; set; }
		public bool TrafficEnabled { get; set; }

		public Marker AddMarker(MarkerOptions options)
		{
			var m = new Marker(this, options);
			lock (markers)
				markers.Add(m);
			return m;
		}

		public Polyline AddPolyline(PolylineOptions options)
		{
			var p = new Polyline(options.Points.ToList(), options.Color);
			lock (polylines)
				polylines.Add(p);
			return p;
		}

		public void Clear()
		{
			lock (markers)
				markers.Clear();
			lock (polylines)
				polylines.Clear();
			infoWindow = null;
		}

		/// <summary>Moves at once; like the real map, the camera change listener hears of it.</summary>
		public void MoveCamera(CameraUpdate update)
		{
			CameraPosition = update.Apply(CameraPosition);
			var h = CameraChange;
			if (h != null)
				h(this, new CameraChangeEventArgs(CameraPosition));
		}

		internal void Remove(Marker m)
		{
			lock (markers)
				markers.Remove(m);
			if (infoWindow == m)
				infoWindow = null;
		}

		Marker Find(string title)
		{
			lock (markers)
			{
				var start = markers.Where(m => m.Title != null && m.Title.StartsWith(title, StringComparison.OrdinalIgnoreCase)).ToList();
				return markers.FirstOrDefault(m => m.Title == title) ?? (start.Count == 1 ? start[0] : null);
			}
		}

		/// <summary>A finger drags and zooms the map (device command).</summary>
		public void MoveCameraTo(double lat, double lng, float zoom)
		{
			MoveCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(lat, lng), zoom));
		}

		/// <summary>A tap on the marker with this title (or the one title that starts so). Unhandled: the camera centres on it and its info window opens.</summary>
		public bool ClickMarker(string title)
		{
			var m = Find(title);
			if (m == null)
				return false;
			var e = new MarkerClickEventArgs(m);
			var h = MarkerClick;
			if (h != null)
				h(this, e);
			if (!e.Handled)
			{
				MoveCamera(CameraUpdateFactory.NewLatLngZoom(m.Position, CameraPosition.Zoom));
				infoWindow = m.Title != null ? m : null;
			}
			return true;
		}

		/// <summary>A tap on the info window of the marker with this title (or the one title that starts so).</summary>
		public bool ClickInfoWindow(string title)
		{
			var m = Find(title);
			if (m == null)
				return false;
			var h = InfoWindowClick;
			if (h != null)
				h(this, new InfoWindowClickEventArgs(m));
			return true;
		}

		/// <summary>Lines for the screen printout: camera, markers, polylines.</summary>
		public IEnumerable<string> Describe()
		{
			var c = CameraPosition;
			var lines = new List<string> { "map camera " + c.Target.Describe() + " zoom " + c.Zoom.ToString("0.##", CultureInfo.InvariantCulture) + (MyLocationEnabled ? " (my location shown)" : "") };
			lock (markers)
				foreach (var m in markers)
					lines.Add("map marker \"" + m.Title + "\" at " + m.Position.Describe() + (m.Snippet != null ? " - " + m.Snippet : "") + (m == infoWindow ? " [info window open]" : ""));
			lock (polylines)
				foreach (var p in polylines)
					lines.Add("map polyline " + p.Points.Count + " points, colour " + new Android.Graphics.Color(p.Color));
			return lines;
		}

		public partial class CameraChangeEventArgs : EventArgs
		{
			public CameraChangeEventArgs(CameraPosition position) { Position = position; }
			public CameraPosition Position { get; private set; }
		}

		public partial class MarkerClickEventArgs : EventArgs
		{
			public MarkerClickEventArgs(Marker marker) { Marker = marker; Handled = true; }
			public bool Handled { get; set; }
			public Marker Marker { get; private set; }
		}

		public partial class InfoWindowClickEventArgs : EventArgs
		{
			public InfoWindowClickEventArgs(Marker marker) { Marker = marker; }
			public Marker Marker { get; private set; }
		}
	}

	public sealed partial class UiSettings : Java.Lang.Object
	{
		internal UiSettings() { }
		public bool CompassEnabled { get; set; }
		public bool MyLocationButtonEnabled { get; set; }
		public bool ScrollGesturesEnabled { get; set; }
		public bool ZoomControlsEnabled { get; set; }
		public bool ZoomGesturesEnabled { get; set; }
	}

	public sealed partial class CameraUpdate : Java.Lang.Object
	{
		internal readonly Func<CameraPosition, CameraPosition> Apply;
		internal CameraUpdate(Func<CameraPosition, CameraPosition> apply) { Apply = apply; }
	}

	public sealed partial class CameraUpdateFactory : Java.Lang.Object
	{
		public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom)
		{
			return new CameraUpdate(c => new CameraPosition(latLng, zoom));
		}

		/// <summary>Centres on the bounds at the largest zoom that shows them on a 360x560 dp map.</summary>
		public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding)
		{
			return new CameraUpdate(c =>
			{
				double dLat = bounds.Northeast.Latitude - bounds.Southwest.Latitude, dLng = bounds.Northeast.Longitude - bounds.Southwest.Longitude;
				double z = Math.Min(Math.Log((360 - 2 * padding) * 360.0 / 256 / Math.Max(dLng, 1e-6), 2), Math.Log((560 - 2 * padding) * 170.0 / 256 / Math.Max(dLat, 1e-6), 2));
				var center = new LatLng((bounds.Northeast.Latitude + bounds.Southwest.Latitude) / 2, (bounds.Northeast.Longitude + bounds.Southwest.Longitude) / 2);
				// Zoom is rounded down to a whole level and held between 2 and 21, unlike the real
				// update, which can pick a fractional zoom; for example, bounds one degree square
				// with no padding give log2(506.25) ≈ 8.98 and log2(371.875) ≈ 8.54, so zoom 8.
				return new CameraPosition(center, (float)Math.Max(2, Math.Min(21, Math.Floor(z))));
			});
		}
	}
}

namespace Android.Gms.Maps.Model
{
	public sealed partial class LatLng : Java.Lang.Object
	{
		/// <summary>
		/// Latitude and longitude are kept as given; the real LatLng clamps latitude to -90..90 and
		/// wraps longitude into -180..180.
		/// </summary>
		public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
		public double Latitude { get; private set; }
		public double Longitude { get; private set; }
		internal string Describe() { return Latitude.ToString("0.#####", CultureInfo.InvariantCulture) + "," + Longitude.ToString("0.#####", CultureInfo.InvariantCulture); }
		/// <summary>
		/// Prints each number to at most five decimals, where the real ToString prints them in
		/// full.
		/// </summary>
		public override string ToString() { return "lat/lng: (" + Describe() + ")"; }
	}

	public sealed partial class CameraPosition : Java.Lang.Object
	{
		public CameraPosition(LatLng target, float zoom) { Target = target; Zoom = zoom; }
		public LatLng Target { get; private set; }
		public float Zoom { get; private set; }
	}

	public sealed partial class Marker : Java.Lang.Object
	{
		readonly Android.Gms.Maps.GoogleMap map;

		internal Marker(Android.Gms.Maps.GoogleMap map, MarkerOptions o)
		{
			this.map = map;
			Title = o.Title;
			Snippet = o.Snippet;
			// A marker with no position is placed at 0,0 here; the real map rejects MarkerOptions
			// without a position.
			Position = o.Position ?? new LatLng(0, 0);
		}

		public string Title { get; private set; }
		internal string Snippet { get; private set; }
		internal LatLng Position { get; private set; }

		public void Remove() { map.Remove(this); }
	}

	public sealed partial class MarkerOptions : Java.Lang.Object
	{
		internal string Title;
		internal string Snippet;
		internal BitmapDescriptor Icon;

		public MarkerOptions() { }

		public LatLng Position { get; private set; }

		public MarkerOptions SetPosition(LatLng latlng) { Position = latlng; return this; }
		public MarkerOptions SetTitle(string title) { Title = title; return this; }
		public MarkerOptions SetSnippet(string snippet) { Snippet = snippet; return this; }
		/// <summary>
		/// The icon is kept but never drawn, and Describe does not print it.
		/// </summary>
		public MarkerOptions InvokeIcon(BitmapDescriptor icon) { Icon = icon; return this; }
		/// <summary>
		/// The anchor is ignored here; the real call sets which point of the icon is pinned to the
		/// position.
		/// </summary>
		public MarkerOptions Anchor(float u, float v) { return this; }
	}

	public sealed partial class BitmapDescriptor : Java.Lang.Object
	{
		internal readonly int ResourceId;
		internal BitmapDescriptor(int resourceId) { ResourceId = resourceId; }
	}

	public sealed partial class BitmapDescriptorFactory : Java.Lang.Object
	{
		public static BitmapDescriptor FromResource(int resourceId) { return new BitmapDescriptor(resourceId); }
	}

	public sealed partial class PolylineOptions : Java.Lang.Object
	{
		internal int Color = unchecked((int)0xFF000000);

		public PolylineOptions() { Points = new List<LatLng>(); }

		public IList<LatLng> Points { get; private set; }

		public PolylineOptions InvokeColor(int color) { Color = color; return this; }
	}

	public sealed partial class Polyline : Java.Lang.Object
	{
		internal readonly IList<LatLng> Points;
		internal readonly int Color;
		internal Polyline(IList<LatLng> points, int color) { Points = points; Color = color; }
	}

	public sealed partial class LatLngBounds : Java.Lang.Object
	{
		internal LatLngBounds(LatLng southwest, LatLng northeast) { Southwest = southwest; Northeast = northeast; }
		internal LatLng Southwest { get; private set; }
		internal LatLng Northeast { get; private set; }

		public sealed partial class Builder : Java.Lang.Object
		{
			double south = double.MaxValue, west = double.MaxValue, north = double.MinValue, east = double.MinValue;

			public Builder() { }

			public Builder Include(LatLng point)
			{
				south = Math.Min(south, point.Latitude);
				north = Math.Max(north, point.Latitude);
				west = Math.Min(west, point.Longitude);
				east = Math.Max(east, point.Longitude);
				return this;
			}

			public LatLngBounds Build()
			{
				if (south > north)
					throw new InvalidOperationException("no included points");
				return new LatLngBounds(new LatLng(south, west), new LatLng(north, east));
			}
		}
	}
}
