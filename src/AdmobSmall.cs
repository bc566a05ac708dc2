/*
 * Shows a single banner ad at the top or bottom of the screen, shared by every instance through
 * static fields. Start requests a banner only when ads are enabled, debug mode is off and
 * loadFirst is set; otherwise it tears down any existing banner. The load events drive the static
 * isLoaded flag: a successful load shows the banner, and closing it starts a fresh request.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobSmall : MonoBehaviour
{
	/// <summary>
	/// Static, so all AdmobSmall objects work on the same banner and removeBanner needs no
	/// instance.
	/// </summary>
	private static BannerView bannerView = null;

	public bool isTop = false;
	public  static bool isLoaded = false;
	public bool loadFirst = true;

	public void Start ()
	{
		if (Admob.isAdmob () && !Logs.isDebug && loadFirst) {
			if (!isLoaded) {
				RequestBanner ();
			}
		}else{
			removeBanner();
		}
	}

	private void RequestBanner ()
	{
		string adUnitId = string.Empty;
		if (Platform.isAndroid ()) {
			adUnitId = AppParams.admobAndroidSmallid;
		}else if (Platform.isIPhone()) {
			adUnitId = AppParams.admobIphoneSmallid;
		}
		
		// Platforms other than Android and iPhone leave the ID empty, so no request is made;
		// isLoaded blocks a new load while a loaded banner exists.
		if (!isLoaded && !adUnitId.Equals(string.Empty)) {
			// Destroys any previous banner first, so only one native view exists at a time.
			removeBanner();
			bannerView = new BannerView (adUnitId, AdSize.SmartBanner, isTop ? AdPosition.Top : AdPosition.Bottom);
			bannerView.OnAdLoaded += HandleAdLoaded;
			bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
			bannerView.OnAdClosed += HandleAdClosed;
			bannerView.LoadAd (createAdRequest ());
		}
	}

	private AdRequest createAdRequest ()
	{
		AdRequest.Builder adBuilder = new AdRequest.Builder ();
		adBuilder.AddTestDevice (AdRequest.TestDeviceSimulator);
		foreach(string device in Admob.testDevices) {
			if (! String.IsNullOrEmpty(device)) {
				adBuilder.AddTestDevice (device);
			}
		}
		return adBuilder.Build ();
	}

	public static void removeBanner ()
	{
		isLoaded = false;
		if (bannerView != null) {
			bannerView.Hide();
			bannerView.Destroy();
		}
	}

	public void showBanner ()
	{
		if (bannerView != null && isLoaded) {
			bannerView.Show();
		}
	}
	
	public void HandleAdLoaded (object sender, EventArgs args)
	{
		isLoaded = true;
		showBanner ();
	}

	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		isLoaded = false;
		showBanner ();
	}

	public void HandleAdClosed (object sender, EventArgs args)
	{
		isLoaded = false;
		// A closed banner is replaced by loading a new one.
		RequestBanner ();
	}
}
