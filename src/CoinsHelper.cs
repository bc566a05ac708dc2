/*
 * Keeps the coin balance in PlayerPrefs under one key and mirrors it into a static Text label,
 * which the last instance to run Awake registers. Each change saves first and then calls
 * updateCoins, so the label follows the stored value. The overloads taking a MonoBehaviour show a
 * toast before changing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsHelper : MonoBehaviour {

	private static string gameCoins = "game_coins";

	public Text TextCoins;

	public static Text textCoinsStatic;

	void Awake(){
		textCoinsStatic = TextCoins;
		updateCoins ();
	}

	public static int getCoins(){
		return PlayerPrefs.GetInt (gameCoins, 0);
	}

	public static string getCoinsString(){
		return PlayerPrefs.GetInt (gameCoins, 0).ToString();
	}

	public static void saveCoins(int coins){
		PlayerPrefs.SetInt (gameCoins, coins);
	}


	public static void upCoins(int coins){
		// Zero or negative amounts are ignored, so nothing is saved or refreshed for them.
		if (coins > 0) {
			saveCoins (getCoins () + coins);
			updateCoins ();
		}
	}

	public static void upCoins(MonoBehaviour mb, int coins){
		Util.showToast (mb, "+ " + coins, 1.5f);
		upCoins (coins);
	}

	public static void downCoins(int coins){
		saveCoins (getCoins () - coins);
		updateCoins ();
	}

	public static void downCoins(MonoBehaviour mb, int coins){
		Util.showToast (mb, "- " + coins, 1.5f);
		downCoins (coins);
	}

	public static bool haveCoins(int coins){
		return getCoins () >= coins;
	}

	public static void updateCoins(){
		// Stays null until an instance has run Awake; before then only the stored value changes.
		if (textCoinsStatic != null) {
			textCoinsStatic.text = "" + getCoins();
		}
	}
}
