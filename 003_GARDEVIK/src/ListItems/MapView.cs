/*
 * A list row hosting a Google map, used to show a route as a polyline fitted into view. The
 * constructor places a new SupportMapFragment into the row's map_view container; SetPolyline then
 * waits on a background task until that fragment's map exists and draws on the UI thread.
 * didDrawPolyline keeps later calls from redrawing unless forced.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Support.V4.App;

namespace GARDEVIK.ListItems
{
	class MapView : LinearLayout
	{
		const string TAG = "ListItems.MapView";
		Log log;

		SupportMapFragment mapFragment;
		GoogleMap map;

		bool didDrawPolyline;

		public MapView(FragmentActivity context) : base(context)
		{
			log = new Log(TAG);
			context.LayoutInflater.Inflate(Resource.Layout.ListItemMap, this);

			this.mapFragment = new SupportMapFragment();
			// The fragment is added through the activity's fragment manager, so its map is not
			// ready at once; SetPolyline waits for it.
			context.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.map_view, this.mapFragment).Commit();
		}

		public static MapView Load(FragmentActivity context, View convertView)
		{
			MapView row = convertView as MapView;
			if (row == null)
			{
				row = new MapView(context);
			}
			return row;
		}

		public void SetPolyline(Activity activity, bool force, List<GARDEVIK.MyData.Location> points)
		{
			// allow the map to load...
			Task.Factory.StartNew(() =>
			{
				// Polls every 250 ms on a worker thread with no time limit, so the loop runs until
				// the map exists.
				while (this.mapFragment == null || this.mapFragment.Map == null)
				{
					log.Debug("SetPolyline() Map not loaded yet, wait for it...");
					Task.Delay(250).Wait();
				}
				map = mapFragment.Map;
				log.Debug("SetPolyline() Map loaded!");

				activity.RunOnUiThread(() =>
				{
					try
					{
						if (this.mapFragment.View != null)
						{
							this.mapFragment.View.Focusable = true;
							this.mapFragment.View.Clickable = true;
							this.mapFragment.View.DuplicateParentStateEnabled = false;
						}

						// Draws on the first call and whenever force is set; otherwise the earlier
						// drawing stays.
						if (!didDrawPolyline || force)
						{
							// Clear removes the previous polyline before the new one is added.
							this.map.Clear();
							this.map.MyLocationEnabled = true;
							this.map.TrafficEnabled = false;
							this.map.UiSettings.MyLocationButtonEnabled = false;
							this.map.UiSettings.CompassEnabled = false;
							this.map.UiSettings.ZoomControlsEnabled = false;
							this.map.UiSettings.ZoomGesturesEnabled = true;
							this.map.UiSettings.ScrollGesturesEnabled = true;

							LatLngBounds.Builder builder = new LatLngBounds.Builder();

							PolylineOptions polylineOptions = new PolylineOptions();
							polylineOptions.InvokeColor(this.Resources.GetColor(Resource.Color.appcolor));

							foreach (MyData.Location l in points)
							{
								LatLng latLng = new LatLng(l.Latitude, l.Longitude);
								polylineOptions.Points.Add(latLng);
								builder.Include(latLng);
							}

							this.map.AddPolyline(polylineOptions);

							// The camera fits the bounds of every point with 2 pixels of padding.
							CameraUpdate center = CameraUpdateFactory.NewLatLngBounds(builder.Build(), 2);
							this.map.MoveCamera(center);

							this.didDrawPolyline = true;
						}
					}
					catch (Exception ex)
					{
						// Any failure while drawing is logged and not rethrown, so the row stays
						// in the list.
						log.Exception(ex, "SetPolyline() Exception: {0}", ex.Message);
					}
				});
			});
		}

		class MyOnTouchListener : Java.Lang.Object, View.IOnTouchListener
		{
			public MyOnTouchListener() { }

			public bool OnTouch(View v, MotionEvent e)
			{
				return e.Action == MotionEventActions.Move;
			}
		}
	}
}
