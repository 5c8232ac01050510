/*
 * Hosts a map fragment showing camera markers and, optionally, one marker for a message placed in
 * the static GARDEVIKMessageOnMap before the activity resumes. Each OnResume starts a background
 * task that waits for the map, then on the UI thread sets up map options and handlers once, moves
 * the camera, and adds the camera markers and the message marker. OnPause clears the static
 * message and removes its marker, so a message shows only for the visit it was set for. Tapping a
 * camera marker's info window replaces the map with a camera viewer fragment kept on the back
 * stack.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using DalroDex.Settings;
using Object = Java.Lang.Object;
using GARDEVIK.MyData;

namespace GARDEVIK.Views
{
    [Android.App.Activity(Label = "MapView")]
    public class MapView : FragmentActivity
	{
        private const string TAG = "MapView";
        private Log log;

        private Button btnTopLeft;
        private Button btnTopRight;
        private ImageButton imgBtnTopLeft;
        private ImageButton imgBtnTopRight;
        private TextView topTitle;

        private SupportMapFragment mapFragment;
        private GoogleMap map;
        private Marker gardevikMessageMarker;

        /// <summary>
        /// Set after the first move to the default view; OnPause clears it only when a message
        /// marker was shown, so the next resume without a message moves the camera back to the
        /// default view.
        /// </summary>
        private bool didZoomToNetherlands;
        /// <summary>
        /// Guards the one-time setup in LoadMapAndData, so repeated resumes do not attach the map
        /// handlers twice.
        /// </summary>
        private bool didSetMapGeneralSettings;
        /// <summary>
        /// The camera markers are added to this activity's map once, also when the static list was
        /// loaded by an earlier one.
        /// </summary>
        private bool didAddCameraMarkers;

        /// <summary>
        /// Read when the map loads after each resume and cleared on pause; it must be set before
        /// the activity resumes to appear.
        /// </summary>
        public static GardevikMessage GARDEVIKMessageOnMap { get; set; }

        public MapView()
        {
            log = new Log(TAG);
        }

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

            //Set our view from the "main" layout resource
			SetContentView(Resource.Layout.MapForMVIDFull);

            mapFragment = new SupportMapFragment();
            SupportFragmentManager.BeginTransaction()
                .Add(Resource.Id.map_container, mapFragment)
                .Commit();

            // Can still be null here, since Commit only schedules the fragment; LoadMapAndData
            // waits for the map and reads it again.
            map = mapFragment.Map;

            // set top-bar stuff
            btnTopLeft = FindViewById<Button>(Resource.Id.btnTopLeft);
            imgBtnTopLeft = FindViewById<ImageButton>(Resource.Id.imgBtnTopLeft);
            btnTopRight = FindViewById<Button>(Resource.Id.btnTopRight);
            imgBtnTopRight = FindViewById<ImageButton>(Resource.Id.imgBtnTopRight);
            topTitle = FindViewById<TextView>(Resource.Id.top_bar_title);

            btnTopLeft.Visibility = btnTopRight.Visibility = ViewStates.Gone;
            imgBtnTopLeft.Visibility = imgBtnTopRight.Visibility = ViewStates.Gone;

            topTitle.Text = "Kaart";
		}

        protected override void OnResume()
        {
            base.OnResume();
            // Runs on every resume; the flags keep the one-time steps from repeating.
            LoadMapAndDataAsync();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
	    {

	        return base.OnCreateOptionsMenu(menu);
	    }

        protected override void OnPause()
        {
            base.OnPause();
            GARDEVIKMessageOnMap = null;

            if (gardevikMessageMarker != null)
            {
                gardevikMessageMarker.Remove();
                // Dispose releases the managed wrapper after the marker has left the map.
                gardevikMessageMarker.Dispose();
                gardevikMessageMarker = null;

                didZoomToNetherlands = false; // reset here, so zoom will happen again on next load..
            }
        }

	    public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ToString() == "Kaart Details")
            {
                var builder = new AlertDialog.Builder(this);
                builder.SetMultiChoiceItems(new[] { "Files", "Wegwerkzaamheden", "Ongeval", "Overige" }, new[] { ApplicationSettings.Application.MapShowFiles, ApplicationSettings.Application.MapShowWerkzaamheden, ApplicationSettings.Application.MapShowOngeval, ApplicationSettings.Application.MapShowOther }, (sender, e) =>
                {

                });
                builder.SetPositiveButton("Ok", (a, c) =>
                {

                });
                builder.Show();
            }

            return base.OnOptionsItemSelected(item);
        }
        private void LoadMapAndDataAsync()
        {
            Task.Factory.StartNew(LoadMapAndData);
        }

        private void LoadMapAndData()
        {
            // Polls every 250 ms on the background thread until the fragment has created its map,
            // with no time limit.
            while (mapFragment == null || mapFragment.Map == null)
            {
                log.Debug("LoadMapAndData() Map not loaded yet, wait for it...");
                Task.Delay(250).Wait();
            }

            map = mapFragment.Map;
            log.Debug("LoadMapAndData() Map loaded!");

            // Map objects must be used on the UI thread, so all setup and marker work is posted
            // there.
            RunOnUiThread(() =>
            {
                if (!didSetMapGeneralSettings)
                {
                    didSetMapGeneralSettings = true;

                    map.MyLocationEnabled = true;
                    map.TrafficEnabled = false;

                    map.CameraChange += (sender, e) =>
                    {
                        log.Debug("CameraChange() Lat={0}, Lng={1}, Zoom={2}", e.Position.Target.Latitude, e.Position.Target.Longitude, e.Position.Zoom);
                    };

                    map.MarkerClick += (sender, e) =>
                    {
                        log.Debug("MarkerClick() Title={0}", e.Marker.Title);
                        // Leaving Handled false lets the map run its default behaviour: centring
                        // on the marker and opening its info window.
                        e.Handled = false;
                    };

                    map.InfoWindowClick += (sender, e) =>
                    {
                        log.Debug("InfoWindowClick() Title={0}", e.Marker.Title);

                        // Markers are matched to cameras by title, and the first camera with that
                        // name wins; the message marker's title is the full message, which matches
                        // no camera unless a name equals it, and then the toast appears.
                        var cam = Cameras.List.Find(c => c.Name.Equals(e.Marker.Title));

                        if (cam != null)
                        {
                            log.Debug("InfoWindowClick() Camera: Name={0}, Location={1}", cam.Name, cam.Location);
                            OpenCameraViewer(cam);
                        }
                        else
                        {
                            log.Warning("InfoWindowClick() Camera: No cam found!");
                            Toast.MakeText(this, "Sorry, camera niet gevonden", ToastLength.Short).Show();
                        }
                    };
                }

                // With a message to show, the default view is skipped, because
                // CheckAndShowGardevikMessageMarker moves the camera to the message instead.
                if (GARDEVIKMessageOnMap == null)
                {
                    ShowNetherlands();
                }

                LoadCameras();
                CheckAndShowGardevikMessageMarker();
            });
        }

        public void ShowNetherlands()
        {
            if (didZoomToNetherlands)
            {
                return;
            }

            var cameraUpdate = CameraUpdateFactory.NewLatLngZoom(new LatLng(52.1692668975499, 5.19324146211147), 7f);
            map.MoveCamera(cameraUpdate);
            didZoomToNetherlands = true;
        }

        private void LoadCameras()
        {
            // The list is loaded once; a cached list gets its markers on a new map, and a reload
            // adds none.
            if (Cameras.List.Count > 0)
            {
                if (!didAddCameraMarkers)
                {
                    didAddCameraMarkers = true;
                    Cameras.List.ForEach(AddCameraMarker);
                }
                return;
            }

            // With an empty list, it is loaded first, and whatever it holds when the load task
            // ends gets its markers on the UI thread.
            Cameras.LoadListAsync().ContinueWith(t =>
            {
                RunOnUiThread(() =>
                {
                    didAddCameraMarkers = true;
                    foreach (var cam in Cameras.List)
                    {
                        AddCameraMarker(cam);
                    }
                });
            });
        }

        private void AddCameraMarker(Camera cam)
        {
            var marker = new MarkerOptions();
            marker.SetPosition(new LatLng(cam.Location.Latitude, cam.Location.Longitude));
            marker.SetTitle(cam.Name);
            marker.SetSnippet("Kijk live naar deze camera");
            marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.camera_dark));
            // Centres the icon on the camera's position instead of using the default bottom-centre
            // anchor.
            marker.Anchor(0.5f, 0.5f);
            map.AddMarker(marker);
        }

        private void CheckAndShowGardevikMessageMarker()
        {
            if (GARDEVIKMessageOnMap != null)
            {
                var marker = new MarkerOptions();
                marker.SetPosition(new LatLng(GARDEVIKMessageOnMap.LocationBegin.Latitude, GARDEVIKMessageOnMap.LocationBegin.Longitude));
                marker.SetTitle(GARDEVIKMessageOnMap.FullMessage);
                // The marker is kept so OnPause can remove it.
                gardevikMessageMarker = map.AddMarker(marker);

                // Zoom 11 comes in much closer than the zoom 7 default view.
                var cameraUpdate = CameraUpdateFactory.NewLatLngZoom(marker.Position, 11f);
                map.MoveCamera(cameraUpdate);
            }
        }

        private void OpenCameraViewer(Camera cam)
        {
            Android.Support.V4.App.FragmentTransaction fragmentTransaction = SupportFragmentManager.BeginTransaction();
            // Replaces the map fragment itself; the named back-stack entry lets Back restore the
            // map.
            fragmentTransaction.Replace(Resource.Id.map_container, new Fragments.CameraViewer(cam));
            fragmentTransaction.AddToBackStack("camera_viewer").Commit();
        }
	}
}
