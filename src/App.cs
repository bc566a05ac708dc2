/*
 * Sets up the app at launch: copies the debug flag into Logs, leaves full screen, saves the
 * language once, and grants 250 starting coins on the first run.
 */
using UnityEngine;

public class App : MonoBehaviour
{

	public bool isDebugZenberio = true;

	private void Awake ()
	{
		Logs.isDebug = isDebugZenberio;
		Screen.fullScreen = false;
		if(!Idioma.isSavedIdioma()){
			Idioma.saveIdioma();
		}
	}

	private void Start ()
	{
		if (isFirstCoins ()) {
			saveFirstCoins (true);
			CoinsHelper.upCoins (250);
		}
	}

	public static void saveFirstCoins (bool firtsCoins)
	{
		PlayerPrefs.SetInt (AppParams.firtsTimeCoins, firtsCoins ? 1 : 0);
	}
	
	public static  bool isFirstCoins ()
	{
		// Default 0 means no flag has been saved yet, so the bonus is still owed.
		return PlayerPrefs.GetInt (AppParams.firtsTimeCoins, 0) == 0;
	}
}
