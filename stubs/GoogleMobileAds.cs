// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no ad service. An ad is loaded once
// asked for; showing, hiding and placing the banner and showing the interstitial are printed.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom, TopRight }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class BannerView
	{
		AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }
		public void LoadAd (AdRequest request) { }
		public void SetPosition (AdPosition adPosition) { position = adPosition; }
		public void Show () { Console.WriteLine ("AdMob: banner shown at " + position); }
		public void Hide () { Console.WriteLine ("AdMob: banner hidden"); }
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd (string adUnitId) { }
		public void LoadAd (AdRequest request) { loaded = true; }
		public bool IsLoaded () { return loaded; }

		public void Show ()
		{
			loaded = false;
			Console.WriteLine ("AdMob: interstitial shown");
		}
	}
}
