// Stand-in for the Google Mobile Ads SDK: banners and interstitials load at once and print a line when shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder {
			public Builder AddTestDevice (string deviceId) {
				return this;
			}

			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class CustomNativeEventArgs : EventArgs { }

// The stand-in's loads never fail and nothing is closed by a user, so these events are never raised.
#pragma warning disable 67
	public class BannerView {
		private AdPosition position;
		private bool shown = false;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.position = position;
		}

		public void LoadAd (AdRequest request) {
			if (OnAdLoaded != null) {
				OnAdLoaded (this, EventArgs.Empty);
			}
		}

		public void Show () {
			if (!shown) {
				shown = true;
				Debug.Log ("Ad: banner shown (" + position.ToString ().ToLower () + ")");
			}
		}

		public void Hide () {
			if (shown) {
				shown = false;
				Debug.Log ("Ad: banner hidden");
			}
		}

		public void Destroy () {
			Hide ();
		}
	}

	public class InterstitialAd {
		private bool loaded = false;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			if (loaded) {
				loaded = false;
				Debug.Log ("Ad: interstitial shown");
				// Nothing is drawn, so the shown ad is closed at once.
				if (OnAdClosed != null) {
					OnAdClosed (this, EventArgs.Empty);
				}
			}
		}

		public void Destroy () {
			loaded = false;
		}
	}
#pragma warning restore 67
}
