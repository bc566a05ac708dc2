/*
 * Sets up one shop button from an action string: four known actions clear the coin text, hide the
 * coin icon and show a matching sprite, while any other action is shown as coin text with the item
 * image hidden. A click then passes the stored action to the shop.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class buttonShop : MonoBehaviour {

	public Sprite spriteAds;
	public Sprite spriteVip;
	public Sprite spriteResore;
	public Sprite spriteRewardVideo;

	public Button b;


	public Text textPrice;

	public Text textCoins;

	public Image image;
	public Image imageCoin;

	private Shop shop;

	private string action  = String.Empty;

	internal void setParameters (Shop shop, string action)
	{
		if (action.Equals("remove_ads")){
			textCoins.text = String.Empty;
			imageCoin.gameObject.SetActive(false);

			image.sprite = spriteAds;
			
			
		} else if (action.Equals("vip")) {
			textCoins.text = String.Empty;
			imageCoin.gameObject.SetActive(false);
			image.sprite = spriteVip;
		} else if (action.Equals("restore_purchase")) {
			textCoins.text = String.Empty;
			imageCoin.gameObject.SetActive(false);
			image.sprite = spriteResore;
		}
		else if (action.Equals("reward_video")) {
			imageCoin.gameObject.SetActive(false);
			textCoins.text = String.Empty;
			image.sprite = spriteRewardVideo;
			// Only the reward video sets the price text here; the other actions keep whatever
			// textPrice already holds.
			textPrice.text = "0€";
		} else {
			textCoins.text = action;
			image.gameObject.SetActive(false);
		}
		this.action = action;
		this.shop = shop;
		// Each call adds another listener without removing earlier ones, so calling this twice
		// makes one click reach buttonClickBuyItem twice.
		b.onClick.AddListener(()=>this.shop.buttonClickBuyItem(this.action));
	}
}
