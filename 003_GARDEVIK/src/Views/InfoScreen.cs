/*
 * Debug screen that shows the app version and the device UID and lets the BoughtExtra1 setting be
 * flipped. OnCreate binds the views and wires the two buttons; the send-logs button disables
 * itself when tapped, and OnResume enables it again. ShowProgressDialog creates a progress dialog
 * on first use and reuses it afterwards.
 */
using System;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Content.PM;
using AndroidHUD;

namespace GARDEVIK.Views
{
    [Activity(Label = "Debug console")]
    public class InfoScreen : Activity
    {
        private Button _btnSendLogs;
        private Button btnSwitchExtra1;
        private ProgressDialog _progressDialog;
        private TextView _textVersion;

        private TextView txtDeviceUid;

        public InfoScreen() 
		{
		}

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.InfoScreen);

            _textVersion = FindViewById<TextView>(Resource.Id.textVersion);
            _btnSendLogs = FindViewById<Button>(Resource.Id.btnSendLogs);
            btnSwitchExtra1 = FindViewById<Button>(Resource.Id.btnSwitchExtra1);
            txtDeviceUid = FindViewById<TextView>(Resource.Id.txtDeviceUid);

            _textVersion.Text = string.Format("Version: {0} (code: {1})", 
                PackageManager.GetPackageInfo(PackageName, 0).VersionName,
                PackageManager.GetPackageInfo(PackageName, 0).VersionCode);

            _btnSendLogs.Click += SendLogButtonTouched;
            btnSwitchExtra1.Click += OnBtnSwitchExtraTouched;
            txtDeviceUid.Text = string.Format("DeviceUID: {0}", AppSettings.DeviceUid);
        }

        private void OnBtnSwitchExtraTouched(object sender, EventArgs e)
        {
            // Each tap flips the stored value and shows the new one, so two taps bring it back to
            // where it began.
            AppSettings.BoughtExtra1 = !AppSettings.BoughtExtra1;
            Toast.MakeText(this, string.Format("State switched! ({0})", AppSettings.BoughtExtra1), ToastLength.Long).Show();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Re-enables the button that SendLogButtonTouched disabled, allowing one tap per visit
            // to the screen.
            _btnSendLogs.Enabled = true;
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        private void SendLogButtonTouched(object sender, EventArgs e)
        {
            _btnSendLogs.Enabled = false;
            Toast.MakeText(this, "Start uploading logs...", ToastLength.Short).Show();
        }

        private void ShowProgressDialog(string message)
        {
            if (_progressDialog == null)
                _progressDialog = new ProgressDialog(this);

            _progressDialog.SetMessage(message);
            // Show is posted to the UI thread so the method can be called from a background
            // thread; later calls reuse the same dialog and only replace its message.
            RunOnUiThread(() => _progressDialog.Show());
        }

        private void HideProgressDialog()
        {
            // Hide rather than dismiss, so the instance stays in _progressDialog for the next
            // ShowProgressDialog.
            if (_progressDialog != null && _progressDialog.IsShowing)
                _progressDialog.Hide();
        }
    }
}
