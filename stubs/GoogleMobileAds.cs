// Stand-in for the Google Mobile Ads SDK. There is no ad network here: a banner prints where it
// shows, an interstitial finishes loading on the next frame, and showing one prints a line.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public static class MobileAds {
		public static void Initialize(string appId) { Debug.Log("MobileAds initialized: " + appId); }
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class BannerView {
		readonly string adUnitId;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { Debug.Log("Banner " + adUnitId + " shown at the " + position); }
	}

	public class InterstitialAd {
		readonly string adUnitId;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { new GameObject("AdLoad").AddComponent<AdLoad>().ad = this; }
		internal void Loaded() { OnAdLoaded?.Invoke(this, EventArgs.Empty); }
		public void Show() { Debug.Log("Interstitial " + adUnitId + " shown"); }
	}

	class AdLoad : MonoBehaviour {
		internal InterstitialAd ad;

		void Update() {
			ad.Loaded();
			Destroy(gameObject);
		}
	}
}
