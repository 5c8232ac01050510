/*
 * Hosts the route list fragment and opens the other route and account screens in the same
 * container. OnCreate adds the list and wires the top-bar image buttons to reload routes and start
 * a new route. Both the back-stack listener and OnResume call OnFragmentResume on the fragment now
 * on top, and the listener shows those buttons only while the list is there. Push registration
 * starts through GcmService.RegisterAsync whenever a session id exists, at creation and on each
 * return to the list; OnStop stops location updates.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using GARDEVIK.Fragments;
using AppSettings = GARDEVIK.AppSettings;
using Object = Java.Lang.Object;


namespace GARDEVIK.Views 
{
	[Android.App.Activity(Label = "Routes", WindowSoftInputMode = SoftInput.AdjustResize)]
	public class Routes : FragmentActivity 
	{
        private const string TAG = "Views.Routes";
        private Log log;

        private TextView barTitle;

	    private Button btnTopLeft;
        private Button btnTopRight;
        private ImageButton imgBtnTopRight;
	    private ImageButton imgBtnTopLeft;

        private GARDEVIK.Fragments.Routes fragmentRoutes;

	    public Routes()
        {
            log = new Log(TAG);
		}

        protected override void OnCreate(Bundle bundle)
		{
            log.Trace("OnCreate()");

            base.OnCreate(bundle);
            // Set before any fragment is added below.
            SettingsHandler.SetContext(ApplicationContext);
		
			//Set our view from the "main" layout resource
			SetContentView(Resource.Layout.RoutesContainer);

			barTitle = FindViewById<TextView>(Resource.Id.top_bar_title);

            btnTopLeft = FindViewById<Button>(Resource.Id.btnTopLeft);
			btnTopRight = FindViewById<Button>(Resource.Id.btnTopRight);

		    imgBtnTopRight = FindViewById<ImageButton>(Resource.Id.imgBtnTopRight);
		    imgBtnTopLeft = FindViewById<ImageButton>(Resource.Id.imgBtnTopLeft);

            barTitle.SetText("Routes", TextView.BufferType.Normal);

            btnTopLeft.Visibility = btnTopRight.Visibility = ViewStates.Gone;

            imgBtnTopRight.SetBackgroundDrawable(Resources.GetDrawable(Resource.Drawable.refresh));
            imgBtnTopLeft.SetBackgroundResource(Resource.Drawable.plus);

            // fragmentRoutes is assigned further down; clicks are delivered only after OnCreate
            // returns, so it is set by then.
            imgBtnTopRight.Click += (sender, e) => fragmentRoutes.ReloadRoutes(true);
            imgBtnTopLeft.Click += (sender, e) => NewRoute();

            SupportFragmentManager.BackStackChanged += FragmentManagerBackStackChanged;

            fragmentRoutes = new GARDEVIK.Fragments.Routes();
            SupportFragmentManager.BeginTransaction()
				.Add(Resource.Id.container, fragmentRoutes)
				.Commit();

            if (!string.IsNullOrWhiteSpace(AppSettings.SessionId))
            {
                // RegisterAsync returns at once once a token has reached the backend, so calling
                // it on every create adds no repeated registration.
                GcmService.RegisterAsync(this);
            }
		}

        private void FragmentManagerBackStackChanged(object sender, System.EventArgs e)
        {
            log.Trace("FragmentManagerBackStackChanged()");

            var currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.container);
            log.Debug("FragmentManagerBackStackChanged() Current fragment: {0}", currentFragment);

            if (currentFragment != null)
            {
                // Every fragment placed in the container must derive from Fragments.Base, or this
                // cast throws.
                var currentBaseFragment = (GARDEVIK.Fragments.Base)currentFragment;
                currentBaseFragment.OnFragmentResume();
            }

            if (currentFragment != null && currentFragment is GARDEVIK.Fragments.Routes)
            {
                // The reload and new-route buttons belong to the list only; any other fragment on
                // top hides them.
                imgBtnTopLeft.Visibility = imgBtnTopRight.Visibility = ViewStates.Visible;

                // Catches a session id stored while another fragment was on top, such as after a
                // login, once the list is showing again.
                if (!string.IsNullOrWhiteSpace(AppSettings.SessionId))
                {
                    GcmService.RegisterAsync(this);
                }
            }
            else
            {
                imgBtnTopLeft.Visibility = imgBtnTopRight.Visibility = ViewStates.Gone;
            }
        }

        protected override void OnStart()
        {
            log.Trace("OnStart()");
            base.OnStart();
        }

        protected override void OnResume()
        {
            log.Trace("OnResume()");
            base.OnResume();

            var currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.container);
            log.Debug("OnResume() Current fragment: {0}", currentFragment);

            if (currentFragment != null)
            {
                var currentBaseFragment = (GARDEVIK.Fragments.Base) currentFragment;
                currentBaseFragment.OnFragmentResume();
            }
        }

        protected override void OnPause()
        {
            log.Info("OnPause()");
            base.OnPause();
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Location updates stop whenever the activity is no longer visible.
            LocationListener.Stop();
        }

        #region Fragment stuff

        // add nameAsBackstack if we want to be able to go back to last too, for example nested fragments
        public void OpenFragment(Android.Support.V4.App.Fragment fragment, string name = null)
        {
            var fragmentTransaction = SupportFragmentManager.BeginTransaction();
            // Set before Replace so the animations apply to it; the same pair serves both the
            // forward change and the pop.
            fragmentTransaction.SetCustomAnimations(Resource.Animation.enter, Resource.Animation.exit, Resource.Animation.enter, Resource.Animation.exit);

            fragmentTransaction.Replace(Resource.Id.container, fragment);

            // Without a name no back-stack entry is made, so Back cannot undo this replace.
            if (!string.IsNullOrWhiteSpace(name))
            {
                fragmentTransaction.AddToBackStack(name);
            }

            fragmentTransaction.Commit();
        }

        public void CloseFragment(Android.Support.V4.App.Fragment fragment)
        {
            log.Trace("CloseFragment() fragment={0}", fragment);
            // Removes the fragment directly, leaving the back stack as it is.
            SupportFragmentManager.BeginTransaction().Remove(fragment).Commit();
        }

        public void CloseCurrentFragment()
        {
            log.Trace("CloseCurrentFragment()");
            // Pops only the top entry, and like PopFragment it runs later, when the fragment
            // manager executes pending transactions.
            SupportFragmentManager.PopBackStack();
        }

	    public void PopFragment(string name = null)
	    {
	        log.Trace("PopFragment()");
	        // Inclusive: the named entry is popped too, not only those above it.
	        SupportFragmentManager.PopBackStack(name, Android.Support.V4.App.FragmentManager.PopBackStackInclusive);
	    }

	    public void PopFragmentImmediate(string name)
	    {
	        log.Trace("PopFragmentImmediate()");
	        // Unlike PopFragment, the pop has finished when this method returns, so fragment state
	        // can be read right after the call.
	        SupportFragmentManager.PopBackStackImmediate(name, Android.Support.V4.App.FragmentManager.PopBackStackInclusive);
	    }

        #endregion Fragment stuff

        #region Open fragments

        public void OpenUserLogin()
        {
            OpenFragment(new UserLogin(), "user_login");
        }

        public void OpenUserRegister()
        {
            var loginFragment = SupportFragmentManager.FindFragmentByTag("user_login");
            if (loginFragment != null && loginFragment.IsInLayout)
            {
                SupportFragmentManager.PopBackStack();
            }

            OpenFragment(new UserRegister(), "user_register");
        }
	
        private void NewRoute()
        {
            if (string.IsNullOrWhiteSpace(AppSettings.SessionId))
            {
                OpenUserLogin();
                return;
            }

            // Without a session the login screen opens instead; with one, the settings fragment
            // gets a new Traject to fill in.
            OpenFragment(new TrajectSettings(new MyData.Traject()), "new_route");
        }

        #endregion Open fragments
	}
}
