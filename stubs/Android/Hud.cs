// Stands in for the AndHUD component (namespace AndroidHUD): the progress/success HUD over the screen,
// and for the library resource classes that the app's generated Resource.UpdateIdValues fills in
// (AndroidHUD.Resource, Gcm.Client.Resource).
using System;
using Android.App;
using Android.Content;

namespace AndroidHUD
{
	public enum MaskType { None = 1, Clear = 2, Black = 3 }

	public partial class AndHUD
	{
		static readonly AndHUD shared = new AndHUD();

		public static AndHUD Shared { get { return shared; } }

		public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, bool centered = true, Action cancelCallback = null)
		{
			// The centered argument is not passed on to the device, so it changes nothing here,
			// whereas AndHUD uses it to lay out the HUD.
			Device.Current.ShowHud(new Device.Hud { Owner = context as Activity, Status = status, Progress = progress, Mask = maskType, Click = clickCallback, Cancel = cancelCallback }, timeout);
		}

		public void ShowSuccess(Context context, string status = null, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
		{
			Device.Current.ShowHud(new Device.Hud { Owner = context as Activity, Status = status, Progress = -1, Success = true, Mask = maskType, Click = clickCallback, Cancel = cancelCallback }, timeout);
		}

		public void Dismiss(Context context = null) { Device.Current.ShowHud(null, null); }
	}

	public partial class Resource
	{
		public partial class Attribute
		{
			public static int ahBarColor, ahBarLength, ahBarWidth, ahCircleColor, ahDelayMillis, ahRadius, ahRimColor, ahRimWidth, ahSpinSpeed, ahText, ahTextColor, ahTextSize;
		}

		public partial class Drawable
		{
			public static int ic_errorstatus, ic_successstatus, roundedbg, roundedbgdark;
		}

		public partial class Id
		{
			public static int loadingImage, loadingProgressBar, loadingProgressWheel, textViewStatus;
		}

		public partial class Layout
		{
			public static int loading, loadingimage, loadingprogress;
		}

		public partial class String
		{
			public static int library_name;
		}

		public partial class Styleable
		{
			public static int[] ProgressWheel;
			public static int ProgressWheel_ahBarColor, ProgressWheel_ahBarLength, ProgressWheel_ahBarWidth, ProgressWheel_ahCircleColor, ProgressWheel_ahDelayMillis, ProgressWheel_ahRadius, ProgressWheel_ahRimColor, ProgressWheel_ahRimWidth, ProgressWheel_ahSpinSpeed, ProgressWheel_ahText, ProgressWheel_ahTextColor, ProgressWheel_ahTextSize;
		}
	}
}

namespace Gcm.Client
{
	public partial class Resource
	{
		public partial class String
		{
			public static int library_name;
		}
	}
}
