// Stands in for Google Mobile Ads (Android.Gms.Ads, the AdMob banner): a blank view that keeps its ad
// unit id and size and counts the ads it was asked to load; no ad is ever fetched or shown.
using Android.Content;

namespace Android.Gms.Ads
{
	public sealed partial class AdSize : Java.Lang.Object
	{
		readonly string name;
		AdSize(string name) { this.name = name; }
		public static readonly AdSize SmartBanner = new AdSize("smart_banner");
		public override string ToString() { return name; }
	}

	public sealed partial class AdRequest : Java.Lang.Object
	{
		AdRequest() { }

		public sealed partial class Builder : Java.Lang.Object
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public sealed partial class AdView : Android.Views.ViewGroup
	{
		public AdView(Context context) : base(context) { }

		public string AdUnitId { get; set; }
		public AdSize AdSize { get; set; }
		public int LoadCount { get; private set; }

		public void LoadAd(AdRequest request) { LoadCount++; }

		internal override string Describe()
		{
			string b = base.Describe();
			return AdSize + " unit=" + AdUnitId + " loads=" + LoadCount + (b.Length > 0 ? " " + b : "");
		}
	}
}
