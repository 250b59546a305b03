// Stand-in for the Google Mobile Ads plugin: no ad network; an interstitial loads at once and showing it prints one line.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	public class AdSize {
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd {
		/// <summary>
		/// How many interstitials were shown, and the ad unit id of the last one, for tests to read.
		/// </summary>
		public static int shownCount;
		public static string lastShownAdUnitId;

		IGoogleMobileAdsInterstitialClient client = new StandInInterstitialClient();

		public InterstitialAd(string adUnitId) {
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request) {
			client.LoadAd(request);
		}

		public bool IsLoaded() {
			return client.IsLoaded();
		}

		public void Show() {
			client.ShowInterstitial();
		}

		public void Destroy() {
			client.DestroyInterstitial();
		}
	}
}

namespace GoogleMobileAds.Common {
	/// <summary>
	/// Makes no request: loading marks the ad loaded; showing prints it and uses it up.
	/// </summary>
	internal class StandInInterstitialClient : IGoogleMobileAdsInterstitialClient {
		string adUnitId;
		bool loaded;

		public void CreateInterstitialAd(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void ShowInterstitial() {
			if (!loaded)
				return;
			loaded = false;
			InterstitialAd.shownCount++;
			InterstitialAd.lastShownAdUnitId = adUnitId;
			Console.WriteLine("[Ad] interstitial shown: " + adUnitId);
		}

		public void DestroyInterstitial() {
			loaded = false;
		}
	}
}
