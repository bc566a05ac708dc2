/*
 * After a one-second wait, spawns one CoinEffect per daily coin at the new-coins panel, 0.15 s
 * apart, each flying to the meter. It hides the coin packet 0.2 s after the last spawn. The label
 * starts at "+coinsToUp", and each coin lowers it by one as it starts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CoinsEffect : MonoBehaviour {

	public GameObject coinEffectPref;
	public GameObject coinsNewCoins;
	public GameObject coinsUpMeter;
	public GameObject paquetCoin;
	public Text textCoinDown;

	// Use this for initialization
	void Start () {
		textCoinDown.text = "+" + DailyCoinsManager.coinsToUp;

		StartCoroutine (createCoinsEffect ());
	}
		
	private IEnumerator createCoinsEffect(){
		Transform coinsPanel = coinsNewCoins.transform;

		yield return new WaitForSeconds (1);

		// The static count is read on every pass; if it is 0, no coins spawn and the packet hides
		// after about 1.2 s.
		for (int i = 0; i < DailyCoinsManager.coinsToUp; i++) {
			GameObject prefab = Instantiate (coinEffectPref) as GameObject;
			prefab.transform.SetParent (coinsPanel);
			prefab.transform.localScale = coinsPanel.localScale;
			prefab.transform.position = coinsPanel.position;
			CoinEffect coinEffect = prefab.GetComponent<CoinEffect> ();
			coinEffect.timeTakenDuringLerp = 0.3f;
			coinEffect.endGameObject = coinsUpMeter;
			coinEffect.textDown = textCoinDown;
			coinEffect.StartLerping ();

			yield return new WaitForSeconds (0.15f);
		}
			

		yield return new WaitForSeconds (0.2f);
		paquetCoin.SetActive (false);
	}
}
