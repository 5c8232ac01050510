/*
 * Base for the fragments hosted by the OnRoute activity. OnAttach keeps the host as
 * OnRouteActivity when it is a Views.OnRoute and null otherwise. OnRoute and SetTitle go through
 * that host, returning null or doing nothing when there is none. OnBackStackChanged is an empty
 * hook that the activity calls on the top fragment.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;


using GARDEVIK.MyData;
using GARDEVIK.Views;

namespace GARDEVIK.Fragments
{
	public class OnRouteBase : Android.Support.V4.App.Fragment
	{
		public OnRouteBase () : base()
		{
		}

		public Views.OnRoute OnRouteActivity { get; private set; }

		public MyData.OnRoute OnRoute
		{
			get {
				if (OnRouteActivity != null)
				{
					return OnRouteActivity.OnTrip;
				}
				
				return null;
			}
		}

		public override void OnAttach(Android.App.Activity activity)
		{
			base.OnAttach(activity);

			OnRouteActivity = activity as Views.OnRoute;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public virtual void OnBackStackChanged()
		{
		}

		public void SetTitle(string text)
		{
			if (OnRouteActivity != null)
			{
				OnRouteActivity.SetTopTitle(text);
			}
		}

	}
}
