// A stand-in for the Google Mobile Ads plugin: there is no ad service here, so the banner prints what
// it does and keeps whether it is showing.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		public bool isShowing;
		string adUnitId;
		AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { isShowing = true; Console.WriteLine("Banner " + adUnitId + " loaded at " + position); }

		public void Show() { isShowing = true; Console.WriteLine("Banner shown"); }

		public void Hide() { isShowing = false; Console.WriteLine("Banner hidden"); }
	}
}
