/*
 * Plain data for a shop entry; coins stays 0 unless the two-argument constructor sets it.
 */
using UnityEngine;

public class ShopItem
{
	public string sku;

	public string sku_sufix;

	public buttonShop button;

	public int coins = 0;

	public ShopItem(){
	}


	public ShopItem(string sku){
		this.sku = sku;
	}

	public ShopItem(string sku, int coins){
		this.sku = sku;
		this.coins = coins;
	}
}
