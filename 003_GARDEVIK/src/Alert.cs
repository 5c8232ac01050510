/*
 * Builds Android alert dialogs through a fluent API. A Create overload picks the plain theme below
 * Honeycomb and Holo Light otherwise, then sets the title and message. Button methods wrap the
 * builder's setters and return the same Alert so calls can chain, and ShowInUIThread can end the
 * chain. When the context is an Activity it is kept, and the resource-id button overloads and
 * ShowInUIThread depend on it.
 */
using System;
using Android.App;
using Android.Content;

namespace GARDEVIK {

	class Alert : AlertDialog.Builder {

		/// <summary>
		/// Set only when Create receives an Activity context. The int button overloads read their
		/// text through it, so they need an Alert created from an Activity.
		/// </summary>
		private Android.App.Activity activity;

		public Alert(Context context) : base(context) {}
		public Alert(Context context, int theme) : base(context, theme) {}

		public static Alert Create(Context context, int titleResourceId, int messageResourceId) {
			Alert alert;
			if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.Honeycomb) {
				alert = new Alert(context);
			} else {
				alert = new Alert(context, AlertDialog.ThemeHoloLight);
			}
			alert.SetTitle(titleResourceId);
			alert.SetMessage(messageResourceId);

			if (context is Android.App.Activity) {
				alert.activity = (Android.App.Activity)context;
			}
			return alert;
		}

		public static Alert Create(Context context, String title, String message) {
			Alert alert;
			if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.Honeycomb) {
				alert = new Alert(context);
			} else {
				alert = new Alert(context, AlertDialog.ThemeHoloLight);
			}
			alert.SetTitle(title);
			alert.SetMessage(message);

			if (context is Android.App.Activity) {
				alert.activity = (Android.App.Activity)context;
			}

			return alert;
		}

		/// <summary>
		/// Resolves the title through the given context rather than the stored activity, so this
		/// overload works with any Context before delegating to the string version.
		/// </summary>
		public static Alert Create(Context context, int titleResourceId, String message) {
			return Create(context, context.GetString(titleResourceId), message);
		}

		public Alert NegativeButton(String text, EventHandler<DialogClickEventArgs> handler) {
			base.SetNegativeButton(text, handler);
			return this;
		}
		public Alert NegativeButton(int text, EventHandler<DialogClickEventArgs> handler) {
			base.SetNegativeButton(this.activity.GetString(text), handler);
			return this;
		}
		public Alert NegativeButton(int text) {
			// A no-op handler gives a button that only dismisses the dialog.
			var handler = new EventHandler<DialogClickEventArgs>((s,e) => {});
			base.SetNegativeButton(this.activity.GetString(text), handler);
			return this;
		}

		public Alert NeutralButton(String text, EventHandler<DialogClickEventArgs> handler) {
			base.SetNeutralButton(text, handler);
			return this;
		}
		public Alert NeutralButton(int text, EventHandler<DialogClickEventArgs> handler) {
			base.SetNeutralButton(this.activity.GetString(text), handler);
			return this;
		}
		public Alert NeutralButton(int text) {
			var handler = new EventHandler<DialogClickEventArgs>((s,e) => {});
			base.SetNeutralButton(this.activity.GetString(text), handler);
			return this;
		}

		public Alert PositiveButton(String text, EventHandler<DialogClickEventArgs> handler) {
			base.SetPositiveButton(text, handler);
			return this;
		}
		public Alert PositiveButton(int text, EventHandler<DialogClickEventArgs> handler) {
			PositiveButton(this.activity.GetString(text), handler);
			return this;
		}
		public Alert PositiveButton(int text) {
			var handler = new EventHandler<DialogClickEventArgs>((s,e) => {});
			this.PositiveButton(this.activity.GetString(text), handler);
			return this;
		}

		public Alert ShowInUIThread() {
			if (this.activity != null) {
				// Show is posted to the activity's UI thread, so chains started from a task
				// continuation can display the dialog. Without an activity it shows on the calling
				// thread.
				this.activity.RunOnUiThread(() => {this.Show();});
			} else {
				base.Show();
			}
			return this;
		}


		public Alert SetCancelable(Boolean cancelable) {
			base.SetCancelable(cancelable);
			return this;
		}
	}
}
