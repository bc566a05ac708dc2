/// <summary>
/// Holds app-wide configuration strings: the Google Play public key, AdMob banner and interstitial
/// unit IDs for each platform, and key names, one of which marks the first-run coin grant in
/// PlayerPrefs.
/// </summary>
public class AppParams {

	//Clau google developer console application
	public static string googlePublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";


	//ADMOB
	public static string admobAndroidSmallid = "YOUR_ADMOB_ANDROID_BANNER_ID";
	public static string admobAndroidFullid = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";

	public static string admobIphoneSmallid = "YOUR_ADMOB_IPHONE_BANNER_ID";
	public static string admobIphoneFullid = "YOUR_ADMOB_IPHONE_INTERSTITIAL_ID";

	public static string deleteDBB = "DELETE_DBB_28";
	public static string firtsTimeCoins = "firts_time_coins_1";
}
