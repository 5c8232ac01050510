/*
 * Holds app-wide static state that screens share: the current route and a main route, several
 * boolean flags, a selected location and the device location. GetQuickLocationFix returns
 * MyLocation when it is set. Otherwise it tries the last known fix from a location manager,
 * choosing the best enabled provider for coarse accuracy.
 */
using System;
using Android.Content;
using Android.Locations;
using DalroDex.GoogleAPI;
using DalroDex.Settings;

namespace DalroDex.GARDEVIKOnderweg
{
    class Constants
    {
        private const string TAG = "Constants";

        internal static DalroDex.Settings.Route Route;

        internal static DalroDex.Settings.Route MainRoute;

        internal static bool IsNewRoute;

        internal static bool IsAlternative;

        internal static bool IsDeleted;

        internal static bool ForceReloadRoutes;

        internal static bool IsSearchingAddress;

        internal static LocationPoint SelectedLocation = null;

        public static string youtubeThuiswerkAdvies = "http://www.youtube.com/watch?v=RtoV2njRjjM";
        public static string youtubeAlternatief = "http://www.youtube.com/watch?v=WesXIyxAYwM";

        static LocationManager _locationManager;
        static GARDEVIK.LocationListener _locationListener;

        public static Location MyLocation {get;set;}

        internal static Location GetQuickLocationFix()
        {
            try
            {
                // The fix found here is returned directly and not stored in MyLocation, so every
                // call made while MyLocation is null asks the manager again. With no enabled
                // provider, or when a call throws, control falls through and MyLocation is
                // returned.
                if (MyLocation == null && _locationManager != null)
                {
                    Criteria criteriaForLocationService = new Criteria
                    {
                        Accuracy = Accuracy.Coarse
                    };

                    string bestProvider = _locationManager.GetBestProvider(criteriaForLocationService, true);
                    GARDEVIK.Log.debug(TAG, "GetQuickLocationFix() provider: '{0}'", bestProvider);

                    if (bestProvider != null)
                    {
                        return _locationManager.GetLastKnownLocation(bestProvider);
                    }
                }
            }
            catch (Exception ex) { GARDEVIK.Log.exception(TAG, ex, "GetQuickLocationFix() Exception: {0}", ex.Message); }

            return MyLocation;
        }


    }
}
