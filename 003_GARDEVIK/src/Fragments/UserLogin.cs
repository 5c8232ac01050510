/*
 * Signs a user in with the email and password from a form, as a screen inside the
 * GARDEVIK.Views.Routes activity. The login button trims and lower-cases the email and checks its
 * format. Only then does it start LoginAsync on the single User object held by the fragment. The
 * result comes back in a task continuation that shows its dialogs through ShowInUIThread. Success
 * closes this fragment through the host, while the register and password buttons hand off to the
 * host or an external web page.
 */
using System;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Net;

namespace GARDEVIK.Fragments {
	public class UserLogin : GARDEVIK.Fragments.Base {
		private  const string TAG = "Fragments.UserLogin";
		private Log log;

		/// <summary>
		/// One User instance for the fragment's life; each login attempt overwrites its username
		/// and password.
		/// </summary>
		private GARDEVIK.MyData.User user;
		private EditText tbUserEmail;
		private EditText tbUserPassword;
		private Button btnLogin;
		private Button btnRegister;
		private Button btnPasswordForget;
		private ListView listView;
		private GARDEVIK.Views.Routes activityRoutes;

		public UserLogin() : base() {
			this.log = new Log(UserLogin.TAG);

			this.user = new GARDEVIK.MyData.User();
		}

		public override void OnAttach(Activity activity) {
			base.OnAttach(activity);

			// Under any other host activityRoutes stays null, and both the register button and the
			// close after a successful login call it.
			if (activity is GARDEVIK.Views.Routes) {
				activityRoutes = (GARDEVIK.Views.Routes)activity;
			}
		}

		public override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			this.log.Trace("OnCreateView() BEGIN");
			
			View view = inflater.Inflate(Resource.Layout.userlogin, container, false);
			
			return view;
		}
		
		public override void OnViewCreated(View view, Bundle savedInstanceState) {
			this.log.Trace("OnViewCreated() BEGIN");
			
			base.OnViewCreated(view, savedInstanceState);
			
			this.tbUserEmail = view.FindViewById<EditText>(Resource.Id.edit_text_useremail);
			this.tbUserPassword = view.FindViewById<EditText>(Resource.Id.edit_text_userpassword);
			this.btnLogin = view.FindViewById<Button>(Resource.Id.button_login);
			this.btnRegister = view.FindViewById<Button>(Resource.Id.button_register);
			this.btnPasswordForget = view.FindViewById<Button>(Resource.Id.button_passwordforget);
			
			btnLogin.Click += (object sender, EventArgs e) => {
				LoginCheck();
			};
			
			btnRegister.Click += (object sender, EventArgs e) => {
				Register();
			};
			
			btnPasswordForget.Click += (object a, EventArgs c) => {
				OpenPasswordForget();
			};
		}
		private void LoginCheck() {
			this.user.Username = tbUserEmail.Text.Trim().ToLower();
			this.user.Password = tbUserPassword.Text;
			
			if (!GARDEVIK.EmailValidator.IsValidAddress(this.user.Username)) {
				GARDEVIK.Alert.Create(this.Activity, Resource.String.Gebruikersnaam, Resource.String.IncorrectEmailMessage).NeutralButton(Resource.String.OkCaption).Show();
			}
			else {
				Login();
			}
		}
		/// <summary>
		/// Hides the wait indicator as soon as the task completes, then shows the result. Retry
		/// calls this again with the values already stored on user, so the fields are not read
		/// again.
		/// </summary>
		private void Login() {
			this.log.Trace("Login()");
		
			GARDEVIK.Hud.ShowPleaseWait(this.Activity);
			
			this.user.LoginAsync().ContinueWith((t) => {
				GARDEVIK.MyData.UserResult result = t.Result;
				
				GARDEVIK.Hud.Hide(this.Activity);
				
				if (result.Success) {
					try {
						// The dialog can't be cancelled and OK is its only button, so the fragment
						// closes only after the user acknowledges.
						GARDEVIK.Alert.Create(this.Activity, Resource.String.MessageCaption, Resource.String.UserLoginResultSuccess).NeutralButton(Resource.String.OkCaption, delegate (object a, DialogClickEventArgs c) {
							activityRoutes.CloseCurrentFragment();
						}).SetCancelable(false).ShowInUIThread();
					}
					catch(Exception e) {
						this.log.Exception(e, "Login() Success alert exception: {0}", e.Message);
					}
				}
				else {
					// Prefer the service's message, otherwise show a generic failure text; Abort
					// just dismisses.
					if (!string.IsNullOrWhiteSpace(result.ErrorMessage)) {
						GARDEVIK.Alert.Create(this.Activity, GetString(GARDEVIK.Resource.String.ErrorCaption), result.ErrorMessage).NegativeButton(GARDEVIK.Resource.String.AbortCaption, delegate(object a, DialogClickEventArgs c) {
							
						}).PositiveButton(GARDEVIK.Resource.String.RetryCaption, delegate(object a, DialogClickEventArgs c) {
							Login();
						}).ShowInUIThread();
					}
					else {
						GARDEVIK.Alert.Create(this.Activity, GARDEVIK.Resource.String.ErrorCaption, GARDEVIK.Resource.String.UserLoginResultFail).NegativeButton(GARDEVIK.Resource.String.AbortCaption, delegate(object a, DialogClickEventArgs c) {
							
						}).PositiveButton(GARDEVIK.Resource.String.RetryCaption, delegate(object a, DialogClickEventArgs c) {
							Login();
						}).ShowInUIThread();
					}
				}
			});
		}
		
		private void Register() {
			
			activityRoutes.OpenUserRegister();
						
		}
		/// <summary>
		/// Opens a fixed password-reset web page with a view intent, outside the app.
		/// </summary>
		private void OpenPasswordForget() {
			Android.Net.Uri uri = Android.Net.Uri.Parse("http://www.routeservice.example/account/resetpass");
			Intent intent = new Intent(Intent.ActionView, uri);
                    
			StartActivity(intent);
		}
	}
}
