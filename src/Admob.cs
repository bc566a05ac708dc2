/*
 * Stores in PlayerPrefs, under the key "isAdmob", whether ads are enabled, and lists the device
 * IDs that ad requests mark as test devices.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Admob
{
	public static void setIsAdmob(bool isAdmob){
		PlayerPrefs.SetInt ("isAdmob", isAdmob ? 1 : 0);
	}

	public static bool isAdmob(){
		// No saved value defaults to 1, so ads count as enabled until turned off.
		return PlayerPrefs.GetInt ("isAdmob", 1) == 1;
	}
	
	public static string[] testDevices = new string[]{
		"1324631E6A0B69C913A79290C88C2DB6", 
		"1582F11B91C11D88923DF4B0FEF98F75", 
		"9413175638859BA19D6B9D58076AC083",
		"3801B648B08E21936A8EC92D0098A4D0",
		"87E573514B88892F1DE96063B3A3645C",
		"8ca120356815a6ab42d70af8abe04715",
	};
}
