/*
 * Common base for the app's fragments, adding an overridable resume hook and helpers that hide or
 * show the soft keyboard through the activity's InputMethodManager.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using GARDEVIK.GoogleAPI;
using GARDEVIK.ListItems;
using GARDEVIK.MyData;
using Java.Lang;
using Android.Views.InputMethods;


namespace GARDEVIK.Fragments
{
	public class Base : Android.Support.V4.App.Fragment
	{
		public Base() : base()
		{
		}

		/// <summary>
		/// Does nothing here; subclasses such as RouteDetails override it to run their own resume
		/// steps.
		/// </summary>
		public virtual void OnFragmentResume()
		{

		}

		public void CloseKeyboard()
		{
			// Hides only when some view has focus, as that view's window token is needed for the
			// call.
			if (this.Activity.CurrentFocus != null)
			{
				InputMethodManager input = (InputMethodManager)this.Activity.GetSystemService(Context.InputMethodService);
				input.HideSoftInputFromWindow(this.Activity.CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
			}

		}

		public void ShowKeyboard(View view)
		{
			InputMethodManager input = (InputMethodManager)this.Activity.GetSystemService(Context.InputMethodService);
			input.ShowSoftInput(view, Android.Views.InputMethods.ShowFlags.Implicit);
		}

	}
}
