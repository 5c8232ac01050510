/*
 * Collects a name, email, password and terms agreement for a new account and submits them, as a
 * screen of the GARDEVIK.Views.Routes activity. CheckAndRegister validates the fields in a fixed
 * order and stops at the first problem with its own message. Only when all checks pass are the
 * values copied into the fragment's User and Register called. Register runs RegisterAsync and
 * reports through dialogs from the continuation, and a successful registration leaves this screen.
 * The same User object is handed to the agreement screen.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using DalroDex.GARDEVIKOnderweg;

using GARDEVIK;
using GARDEVIK.MyData;

namespace GARDEVIK.Fragments {

	public class UserRegister : GARDEVIK.Fragments.Base {
		private const string TAG = "Fragments.UserRegister";
		private Log log;

		private GARDEVIK.Views.Routes activityRoutes;
		private EditText tbUserName;
		private EditText tbUserEmail1;
		private EditText tbUserEmail2;
		private EditText tbUserPassword1;
		private EditText tbUserPassword2;
		private CheckBox cbTermsAndConditions;
		private Button btnRegister;
		private Button btnViewAgreement;
		/// <summary>
		/// Created once, and the same instance is passed to the UserAgreement fragment opened from
		/// this screen.
		/// </summary>
		private GARDEVIK.MyData.User user;

		public UserRegister() : base() {
			this.log = new Log(UserRegister.TAG);

			this.user = new GARDEVIK.MyData.User();
		}

		public override void OnAttach(Activity activity) {
			base.OnAttach(activity);

			activityRoutes = activity as GARDEVIK.Views.Routes;
		}
		
		public override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			this.log.Trace("OnCreateView() BEGIN");
			
			View view = inflater.Inflate(Resource.Layout.userregister, container, false);
			
			return view;
		}
		
		public override void OnViewCreated(View view, Bundle savedInstanceState) {
			base.OnViewCreated(view, savedInstanceState);
			
			this.tbUserName = view.FindViewById<EditText>(Resource.Id.edit_text_username);
			this.tbUserEmail1 = view.FindViewById<EditText>(Resource.Id.edit_text_useremail1);
			this.tbUserEmail2 = view.FindViewById<EditText>(Resource.Id.edit_text_useremail2);
			this.tbUserPassword1  = view.FindViewById<EditText>(Resource.Id.edit_text_userpassword1);
			this.tbUserPassword2  = view.FindViewById<EditText>(Resource.Id.edit_text_userpassword2);
			this.cbTermsAndConditions = view.FindViewById<CheckBox>(Resource.Id.check_box_termsandconditions);
			this.btnRegister = view.FindViewById<Button>(Resource.Id.button_register);
			this.btnViewAgreement = view.FindViewById<Button>(Resource.Id.button_viewagreement);

			// Ticking or unticking the terms box dismisses the soft keyboard.
			cbTermsAndConditions.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) => {
				CloseKeyboard();
			};
			
			btnRegister.Click += (object a, EventArgs c) => {
				CheckAndRegister();
			};
			
			btnViewAgreement.Click += (object a, EventArgs c) => {
				activityRoutes.OpenFragment(new UserAgreement(this.user), "useragreement");
			};
		}
		
		/// <summary>
		/// Checks run in order: a name of at least 2 characters after trimming (' A ' fails), then
		/// the email, then the password, then the terms box. The email must be valid and equal to
		/// its confirmation, ignoring case and surrounding spaces. The password must be valid and
		/// identical to its confirmation. Only the first failure is reported.
		/// </summary>
		private void CheckAndRegister() {

			if (tbUserName.Text.Trim().Length < 2) {
				GARDEVIK.Alert.Create(this.Activity, GARDEVIK.Resource.String.UserRegisterCaption, GARDEVIK.Resource.String.UserRegisterFaultyName).NeutralButton(Resource.String.OkCaption).Show();
			}
			else if (!GARDEVIK.MyData.User.IsValidUsername(tbUserEmail1.Text) || !tbUserEmail1.Text.Trim().ToLower().Equals(tbUserEmail2.Text.Trim().ToLower())) {
				GARDEVIK.Alert.Create(this.Activity, GARDEVIK.Resource.String.UserRegisterCaption, GARDEVIK.Resource.String.UserRegisterFaultyEmail).NeutralButton(Resource.String.OkCaption).Show();
			}
			else if (!GARDEVIK.MyData.User.IsValidPassword(tbUserPassword1.Text) || !tbUserPassword1.Text.Equals(tbUserPassword2.Text)) {
				GARDEVIK.Alert.Create(this.Activity, GARDEVIK.Resource.String.UserRegisterCaption, GARDEVIK.Resource.String.UserRegisterFaultyPassword).NeutralButton(Resource.String.OkCaption).Show();
			}
			else if (!cbTermsAndConditions.Checked) {
				GARDEVIK.Alert.Create(this.Activity, GARDEVIK.Resource.String.UserRegisterCaption, GARDEVIK.Resource.String.UserRegisterFaultyAgreement).NeutralButton(Resource.String.OkCaption).Show();
			}
			else {
				// Name trimmed, email trimmed and lower-cased, password unchanged, matching how
				// LoginCheck prepares the login values.
				user.Name = tbUserName.Text.Trim();
				user.Username = tbUserEmail1.Text.Trim().ToLower();
				user.Password = tbUserPassword1.Text;
				
				Register();
			}
		}
		
		/// <summary>
		/// Retry resends the values already stored on user without reading the form again.
		/// </summary>
		private void Register() {
			GARDEVIK.Hud.ShowPleaseWait(this.Activity);
			
			this.user.RegisterAsync().ContinueWith((t) => {
				GARDEVIK.Hud.Hide(this.Activity);
				
				if(t.Result.Success) {
					GARDEVIK.Alert.Create(this.Activity, GARDEVIK.Resource.String.UserRegisterCaption, GARDEVIK.Resource.String.UserRegisterSuccess).NeutralButton(Resource.String.OkCaption, delegate(object a, DialogClickEventArgs c) {
						// The dialog can't be cancelled; pressing OK asks the host to pop
						// 'user_register'.
						activityRoutes.PopFragment("user_register");
					}).SetCancelable(false).ShowInUIThread();
				}
				else {
					// Shows the service's message if there is one, otherwise the generic
					// registration failure text.
					GARDEVIK.Alert.Create(this.Activity, this.Activity.GetString(GARDEVIK.Resource.String.UserRegisterCaption), (!string.IsNullOrWhiteSpace(t.Result.ErrorMessage)) ? t.Result.ErrorMessage : this.Activity.GetString(GARDEVIK.Resource.String.UserRegisterFail)).PositiveButton(GARDEVIK.Resource.String.RetryCaption, delegate(object a, DialogClickEventArgs c) {
						Register();
					}).NegativeButton(GARDEVIK.Resource.String.AbortCaption).ShowInUIThread();
				}
			});
		}
	}
}
