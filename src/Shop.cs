/*
 * Builds a shop of seven fixed items and sells them through Store. Start makes one button per item
 * from buttonShopPrefab under grid and passes it the item's action string. A click comes back to
 * buttonClickBuyItem with that string. That method finds the item and then does one of three
 * things: shows a reward video, restores purchases, or buys the item. A successful purchase or
 * restore goes through apply, which adds coins, removes ads or saves VIP.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shop : MonoBehaviour
{
	public GameObject buttonShopPrefab;
	public GameObject grid;
	public RewardVideo rewardVideo;

	private List<ShopItem> items = new List<ShopItem> ();

	void Start ()
	{
		items.Add (new ShopItem ("remove_ads"));
		items.Add (new ShopItem ("vip"));
		items.Add (new ShopItem ("restore_purchase"));
		items.Add (new ShopItem ("reward_video"));
		items.Add (new ShopItem ("coins_100", 100));
		items.Add (new ShopItem ("coins_300", 300));
		items.Add (new ShopItem ("coins_1000", 1000));
		foreach (ShopItem item in items) {
			item.button = Prefab.create (buttonShopPrefab, grid).GetComponent<buttonShop> ();
			item.button.name = getAction (item);
			item.button.setParameters (this, getAction (item));
		}
	}

	/// <summary>
	/// A coin pack's button shows its amount, so its action is the amount; the others use the sku.
	/// </summary>
	private static string getAction (ShopItem item)
	{
		// For example, coins_300 gives "300" and remove_ads gives "remove_ads"; no two items share
		// an action.
		return item.coins > 0 ? item.coins.ToString () : item.sku;
	}

	public void buttonClickBuyItem (string action)
	{
		// An action that matches no item leaves the click without effect.
		ShopItem item = items.Find (i => getAction (i).Equals (action));
		if (item == null) {
			return;
		}
		if (item.sku.Equals ("reward_video")) {
			rewardVideo.showRewardVideo ();
		} else if (item.sku.Equals ("restore_purchase")) {
			Store.Restore ((string sku) => {
				// A restored sku that is not in items is ignored.
				ShopItem owned = items.Find (i => i.sku.Equals (sku));
				if (owned != null) {
					apply (owned);
				}
			});
		} else {
			// Coin packs are consumed when bought; the store keeps the other items as owned.
			Store.Purchase (item.sku, item.coins > 0, (bool paid) => {
				if (paid) {
					apply (item);
				}
			});
		}
	}

	private void apply (ShopItem item)
	{
		if (item.coins > 0) {
			CoinsHelper.upCoins (this, item.coins);
		} else if (item.sku.Equals ("remove_ads")) {
			Admob.setIsAdmob (false);
			AdmobSmall.removeBanner ();
		} else if (item.sku.Equals ("vip")) {
			GamePref.saveEsVip (true);
		}
	}
}
