// Stand-in for the Google Mobile Ads SDK (an ad service: not rebuilt). Once initialised, an ad that is
// asked for is served at once, blank; showing one prints a line and counts it as seen.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
	/// <summary>The blank ad server behind the stand-in's ad views.</summary>
	public static class BlankAdServer
	{
		public static bool Initialized { get; internal set; }

		internal static void Show(string kind, string adUnitId)
		{
			Console.WriteLine("[ads] AdMob " + kind + " " + adUnitId + " shown");
		}
	}
}

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) { BlankAdServer.Initialized = true; }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public enum AdSize { Banner }

	public enum AdPosition { Bottom }

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = BlankAdServer.Initialized;
			if (loaded && OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
			if (!loaded && OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "not initialised" });
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			BlankAdServer.Show("interstitial", adUnitId);
			loaded = false;
		}

		public void Destroy() { loaded = false; }
	}

	public class BannerView
	{
		readonly string adUnitId;
		bool loaded;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { loaded = BlankAdServer.Initialized; }

		public void Show()
		{
			if (loaded) BlankAdServer.Show("banner", adUnitId);
		}

		public void Hide() { }

		public void Destroy() { loaded = false; }
	}
}
