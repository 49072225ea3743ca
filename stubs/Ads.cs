// Stand-in for the ad networks (UnityEngine.Advertisements, GoogleMobileAds.Api): no ad is
// served here. A rewarded video is always ready and reports Finished; an interstitial loads on
// the next frame and, when shown, prints and closes.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId) { return true; }

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("ad: video " + placementId + " shown");
			options.resultCallback(ShowResult.Finished);
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			UnityEngine.Engine.NextFrame(() =>
			{
				loaded = true;
				if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			Console.WriteLine("ad: interstitial " + adUnitId + " shown");
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy() { loaded = false; }
	}
}
