/*
 * Keeps one process-wide Android location registration in static fields. Begin creates the
 * callback object, gets the LocationManager from the application context and registers for updates
 * from the best enabled coarse provider. Pause unregisters but keeps the manager, and Stop
 * unregisters and drops both objects. LastKnownLocation returns an explicitly set location first,
 * and otherwise the manager's last fix for the chosen provider. The callbacks only log, so
 * positions are read on demand rather than kept from updates.
 */
using System;
using Android.App;
using Android.Locations;
using Android.OS;

namespace GARDEVIK
{
    public class LocationListener: Java.Lang.Object
    {
        #region Fields

        private const string TAG = "LocationListener";
        private Log log;

        private static string _bestProvider;
        private static LocationManager _locManager;
        private static LocationListenerCallbacks _locListener;

        /// <summary>
        /// Once set through LastKnownLocation, this value is returned instead of any device fix
        /// until it is set back to null.
        /// </summary>
        static MyData.Location _lastKnownLocation = null;

        #endregion

        #region Constructor

        public LocationListener()
        {
            log = new Log(TAG);
        }

        #endregion

        #region Properties

        public static MyData.Location LastKnownLocation
        {
            get 
            {
                if (_lastKnownLocation != null)
                {
                    return _lastKnownLocation;
                }

                if (_locManager != null && _bestProvider != null)
                {
                    // Each read queries the manager again and builds a new MyData.Location from
                    // the latitude, longitude and accuracy; nothing is cached here.
                    Location location = _locManager.GetLastKnownLocation(_bestProvider);
                    if (location == null)
                    {
                       Log.warning(TAG, "LastKnownLocation.GET: No last location!");
                       return null;
                    }

                    Log.debug(TAG, "LastKnownLocation.GET: lat={0}, lng={1}, accuracy={2}, provider={3}", location.Latitude, location.Longitude, location.Accuracy, location.Provider);

                    return new MyData.Location(location.Latitude, location.Longitude, location.Accuracy);
                }

                // This is reached before Begin, after Stop, or when no provider was enabled at the
                // last request.
                Log.warning(TAG, "LastKnownLocation.GET: No Location manager active!");
                return null;
            }

            set
            {
                _lastKnownLocation = value;
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Calling Begin again reuses the existing listener and manager and reruns the provider
        /// choice, so a provider enabled since the previous call can be picked up.
        /// </summary>
        public static void Begin()
        {
            // Init listener
            if (_locListener == null)
            {
                _locListener = new LocationListenerCallbacks();
            }

            // Init Location manager
            if (_locManager == null)
            {
                _locManager = Android.App.Application.Context.GetSystemService(Android.Content.Context.LocationService) as LocationManager;
            }

            // Request
            RequestUpdatesWithBestProvider();
        }

        /// <summary>
        /// Unregisters without disposing the manager, so LastKnownLocation keeps working and Begin
        /// can resume with the same objects.
        /// </summary>
        public static void Pause()
        {
            if (_locManager != null)
            {
                _locManager.RemoveUpdates(_locListener);
            }
        }

        /// <summary>
        /// Unregisters updates; after Stop, LastKnownLocation returns null unless a value was set,
        /// and Begin must create a new manager.
        /// </summary>
        public static void Stop()
        {
            if (_locManager != null)
            {
                _locManager.RemoveUpdates(_locListener);
                _locManager.Dispose();
                _locManager = null;
            }

            if (_locListener != null)
            {
                _locListener = null;
            }
        }
        
        private static void RequestUpdatesWithBestProvider()
        {
            try
            {
                // The earlier registration is removed first, so each call leaves only the
                // registration for the newly chosen provider; the empty catch ignores a failed
                // removal.
                if (_locListener != null)
                {
                    _locManager.RemoveUpdates(_locListener);
                }
            }
            catch { }

            Criteria criteriaForLocationService = new Criteria
            {
                Accuracy = Accuracy.Coarse
            };

            // Passing true limits the choice to enabled providers; the result is null when none is
            // enabled, and then nothing is requested.
            _bestProvider = _locManager.GetBestProvider(criteriaForLocationService, true);

            if (_bestProvider != null)
            {
                // Passes 500 ms as the minimum time hint and 10 meters as the minimum distance
                // between updates.
                _locManager.RequestLocationUpdates(_bestProvider, 500, 10, _locListener);
            }
        }

        #endregion

        #region Subclasses

        class LocationListenerCallbacks : Java.Lang.Object, ILocationListener
        {
            #region Fields

            Log log;

            #endregion

            #region Constructor

            public LocationListenerCallbacks()
            {
                log = new Log("LocationListenerCallbacks");
            }

            #endregion

            #region Implementation of ILocationListener

            /// <summary>
            /// Only logs; the fix delivered here is not stored, so LastKnownLocation relies on the
            /// manager's own last known value.
            /// </summary>
            public void OnLocationChanged(Location location)
            {
                log.Debug("Location changed: lat={0}, lng={1}", location.Latitude, location.Longitude);
            }

            public void OnProviderDisabled(string provider)
            {
                log.Debug(provider + " disabled by user");
            }

            public void OnProviderEnabled(string provider)
            {
                log.Debug(provider + " enabled by user");
            }

            public void OnStatusChanged(string provider, Availability status, Bundle extras)
            {
                log.Debug(provider + " availability has changed to " + status.ToString());
            }

            #endregion

        }

        #endregion
    }
}
