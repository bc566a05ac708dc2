/*
 * Grants a daily coin bonus. On enable it compares today's date with the last saved day; if at
 * least one day has passed, it records a target balance, shows a toast canvas with the coin
 * animation and saves today. On disable it raises the balance to that target, adding any coins the
 * animation did not deliver.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DailyCoinsManager :  MonoBehaviour{

	public static int coinsToUp = 10;

	public GameObject coinsUpMeter;

	private int finishCoins;

	private void OnEnable(){
		DateTime today = new DateTime(DateTime.Today.Ticks);
		// On first run nothing is stored, so this is tick 0 and the gap is many days, which grants
		// the bonus.
		DateTime lastSave = new DateTime(getTicks());
		TimeSpan ts = today - lastSave;
		if (ts.Days >= 1) {
			finishCoins = CoinsHelper.getCoins() + coinsToUp;
			showToast (Idioma.getText ("daily_coins").Replace ("{n}", coinsToUp + ""), 3.5f);
			saveTicks ();
		}
	}

	private void OnDisable(){
		// For example, balance 50 with target 60 and seven coins landed gives 57, so 3 are added;
		// with no bonus the target is 0 and the negative amount is ignored.
		CoinsHelper.upCoins (finishCoins - CoinsHelper.getCoins ());
		finishCoins = 0;
	}
 
	public void saveTicks()
	{
		PlayerPrefs.SetString("dailyCoins", DateTime.Today.Ticks.ToString());
	}

	public long getTicks()
	{
		return long.Parse(PlayerPrefs.GetString("dailyCoins", "0"));
	}


	public void showToast(string text, float seconds){
		// If any Toast-tagged object already exists, no canvas is shown, although the caller still
		// saves today's ticks.
		if (GameObject.FindGameObjectsWithTag ("Toast").Length == 0) {
			var prefCanvas = Resources.Load("CanvasToastDailyCoins") as GameObject;
			GameObject canvas = (GameObject) Instantiate(prefCanvas);
			canvas.transform.Find ("Toast").transform.Find ("TextToast").GetComponent<Text>().text = text;
			canvas.GetComponentInChildren<CoinsEffect> ().coinsUpMeter = coinsUpMeter;
			StartCoroutine (showToast (seconds));
		}
	}

	private IEnumerator showToast(float seconds){
		
		yield return new WaitForSeconds(seconds);

		// Destroys every Toast-tagged object, not only the one this component created.
		GameObject[] toasts = GameObject.FindGameObjectsWithTag ("Toast");
		foreach (GameObject toast in toasts) {
			Destroy (toast);
		}
	}
}
