/*
 * Shows a portrait splash screen while a background task does the startup work, then starts
 * MainActivity on the UI thread. The work opens the database connections, creates or updates the
 * tables, passes the application context to the settings handler and records the app version.
 * OnCreate starts this work and returns at once. OnResume sets the splash drawable as the window
 * background. The continuation does not read the boolean result, so MainActivity starts whether or
 * not initialization succeeded.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.OS;
using Android.Graphics.Drawables;
using Android.Graphics;


using DisplayMetricsDensity = Android.Util.DisplayMetricsDensity;

namespace GARDEVIK.Views
{
    /// <summary>
    /// NoHistory drops this activity from the back stack once MainActivity starts, so Back does not
    /// return to the splash.
    /// </summary>
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
    public class Splash : Activity
    {
        #region Fields ...

        private const string TAG = "Splash";
        private Log log;

        #endregion


        #region Public methods ...

        public Splash()
            : base()
        {
            log = new Log(TAG);
        }

        #endregion

        #region Overriden methods ...

        protected override void OnCreate(Bundle bundle)
        {
            log.Trace("OnCreate() BEGIN");
            base.OnCreate(bundle);

            RequestedOrientation = ScreenOrientation.Portrait;

            // ContinueWith may run off the UI thread, so StartActivity is marshalled back through
            // RunOnUiThread.
            InitAsync().ContinueWith(t => RunOnUiThread(() =>
            {
                log.Info("Init() Start MainActivity");

                StartActivity(typeof(MainActivity));
            }));

            log.Trace("OnCreate() END");
        }

        protected override void OnResume()
        {
            log.Trace("OnResume() BEGIN");
            base.OnResume();

            Window.SetBackgroundDrawableResource(Resource.Drawable.Splash);

            log.Trace("OnResume() END");
        }

        #endregion


        #region Private methods ...

        private async Task<bool> InitAsync()
        {
            return await Task.Factory.StartNew(() => Init());
        }

        /// <summary>
        /// Returns true only when the database, settings and package-info steps all finish; any
        /// exception is logged and gives false, with the inner catch marking package-info failures
        /// apart from database ones.
        /// </summary>
        private bool Init()
        {
            try
            {
                DB.OpenConnections();
                DB.CreateAndUpdateTables();
                SettingsHandler.SetContext(this.ApplicationContext);

                try
                {
                    var pi = PackageManager.GetPackageInfo(PackageName, 0);
                    AppSettings.AppVersion = pi.VersionCode;
                    // For example, VersionName "1.2" and VersionCode 15 give "v1.2.15".
                    AppSettings.AppVersionString = String.Format("v{0}.{1}", pi.VersionName, pi.VersionCode);

                    log.Info("SDK Version: {0}", Android.OS.Build.VERSION.Release);
                    log.Info("Init() Device: {0} - {1}", Android.OS.Build.Manufacturer, Android.OS.Build.Model);
                    log.Info("Init() App version: {0} ({1})", pi.VersionName, pi.VersionCode);
                    log.Info("Init() Display: {0} ({1}x{2})", GetDisplayMetricsString(), Resources.DisplayMetrics.WidthPixels, Resources.DisplayMetrics.HeightPixels);

                    return true;
                }
                catch (Exception e)
                {
                    log.Error("Exception during getting package info (versioncode): {0}", e.Message);
                }
            }
            catch (Exception e)
            {
                log.Error("Exception during SplashActivity::Init, exception: {0}", e.Message);
            }

            return false;
        }

        /// <summary>
        /// Maps the four named density buckets to short labels; any other density falls back to the
        /// ToString text of its DisplayMetricsDensity value.
        /// </summary>
        private string GetDisplayMetricsString()
        {
            switch (Resources.DisplayMetrics.DensityDpi)
            {
                case DisplayMetricsDensity.Low:
                    return "LDPI";

                case DisplayMetricsDensity.Medium:
                    return "MDPI";

                case DisplayMetricsDensity.High:
                    return "HDPI";

                case DisplayMetricsDensity.Xhigh:
                    return "XHDPI";
            }
            return Resources.DisplayMetrics.DensityDpi.ToString();
        }

        #endregion
    }
}
