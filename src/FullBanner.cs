/*
 * Shows full-screen interstitial ads from one persistent instance, preferring an AdMob ad and
 * falling back to a Unity Ads video when AdMob has nothing loaded. Static callers either show once
 * per run or respect a cooldown stored in nextTimeAd. Each shown ad pushes that cooldown 40 or 80
 * seconds into the future. A closed AdMob ad, or a failed readiness check, starts loading the next
 * one.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class FullBanner : MonoBehaviour
{
	private InterstitialAd interstitial;
	/// <summary>
	/// The default DateTime lies far in the past, so the first showInterstitial call passes the
	/// cooldown check.
	/// </summary>
	private static DateTime nextTimeAd;
	private static FullBanner instance = null;
	
	private const int SECONDS_AFTER_ADMOB = 40;
	private const int SECONDS_AFTER_UNITY = 80;

	private static bool isShowed = false;
	/// <summary>
	/// isShowed is static and is only ever set to true, so this path shows at most one ad while the
	/// app runs.
	/// </summary>
	public static void showInterstitialOneTime ()
	{
		if (instance != null && !isShowed) {
			instance.showInterstitialSure ();
		}
	}
	
	public static void showInterstitial ()
	{
		if (instance != null && HaPassatTemps()) {
			instance.showInterstitialSure ();
		}
	}

	void Awake ()
	{
		// When ads are disabled, this object does not register itself as the instance.
		if (Admob.isAdmob ()) {
			if (instance == null) {
				instance = this;
				// Survives scene loads so the loaded ad outlives the scene; copies that wake in
				// later scenes destroy themselves.
				DontDestroyOnLoad (gameObject);
				LoadInterstitialAdmob ();
			} else if (instance != this) {
				Destroy(gameObject);
			}
		}
	}

	private void showInterstitialSure ()
	{
		if (Admob.isAdmob ()) {
			if (isAdmobReady ()) {
				isShowed = true;
				AddTime (SECONDS_AFTER_ADMOB);
				interstitial.Show ();
			} else if (Advertisement.IsReady ()) {
				isShowed = true;
				AddTime (SECONDS_AFTER_UNITY);
				Advertisement.Show ();
			}
		}
	}


	private static bool HaPassatTemps ()
	{
		// Positive once the cooldown has passed. For example, an AdMob ad shown at time t sets
		// nextTimeAd to t+40s, so a call at t+30s yields -10 and is refused.
		double difSeconds = DateTime.UtcNow.Subtract (nextTimeAd).TotalSeconds;
		Logs.info ("Sha de mostrar anunci: "+(difSeconds > 0) + " tempspassat: " + difSeconds);
		return difSeconds > 0;
	}

	private void AddTime (int seconds)
	{
		nextTimeAd = DateTime.UtcNow.AddSeconds (seconds);
	}

	//admob

	private bool isAdmobReady ()
	{
		// A failed check starts a fresh load so a later call may find an ad; this call then falls
		// back to Unity Ads.
		bool b = interstitial != null && interstitial.IsLoaded ();
		if (!b) {
			LoadInterstitialAdmob ();
		}
		return b;
	}

	private void LoadInterstitialAdmob ()
	{
		string adUnitId = string.Empty;
		if (Platform.isAndroid ()) {
			adUnitId = AppParams.admobAndroidFullid;
		}else if (Platform.isIPhone()) {
			adUnitId = AppParams.admobIphoneFullid;
		}
		
		// The old ad is destroyed before it is replaced.
		if (interstitial != null) {
			interstitial.Destroy ();
		}
		if (! adUnitId.Equals (string.Empty)) {
			interstitial = new InterstitialAd (adUnitId);
			interstitial.OnAdClosed += HandleInterstitialClosed;
			interstitial.LoadAd (createAdRequest ());
		}
	}

	private AdRequest createAdRequest ()
	{
		AdRequest.Builder adBuilder = new AdRequest.Builder ();
		adBuilder.AddTestDevice (AdRequest.TestDeviceSimulator);
		foreach(string device in Admob.testDevices) {
			adBuilder.AddTestDevice (device);
		}
		return adBuilder.Build ();
	}

	public void HandleInterstitialClosed (object sender, EventArgs args)
	{
		LoadInterstitialAdmob ();
	}

}
