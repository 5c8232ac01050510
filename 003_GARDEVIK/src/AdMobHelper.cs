using System;
using Android.App;
using Android.Views;
using Android.Gms.Ads;

namespace GARDEVIK
{
	/// <summary>
	/// Builds and loads the AdMob banner that MainActivity puts into its adLayout.
	/// </summary>
	static class AdMobHelper
	{
		public static View CreateAdView(Activity activity, string adUnitId)
		{
			return new AdView(activity) { AdUnitId = adUnitId, AdSize = AdSize.SmartBanner };
		}

		public static void LoadAd(View adView)
		{
			((AdView)adView).LoadAd(new AdRequest.Builder().Build());
		}
	}
}
