// Stand-in for the app store's billing service: purchase and restore. It answers unpaid; only test code may set billing.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Store {
	private static Func<string, bool> account = sku => false;
	private static List<string> owned = new List<string> ();

	/// <summary>
	/// Whether the store takes payment for a sku: never, unless test code sets it. Setting it starts
	/// a new account, owning nothing.
	/// </summary>
	public static Func<string, bool> billing {
		get { return account; }
		set {
			account = value;
			owned.Clear ();
		}
	}

	/// <summary>
	/// A paid purchase of a non-consumable sku is owned from then on, and restore returns it.
	/// </summary>
	public static void Purchase (string sku, bool consumable, Action<bool> onResult) {
		bool paid = account (sku);
		Debug.Log ("Store: purchase " + sku + ": " + (paid ? "paid" : "unpaid"));
		if (paid && !consumable && !owned.Contains (sku)) {
			owned.Add (sku);
		}
		onResult (paid);
	}

	public static void Restore (Action<string> onOwned) {
		Debug.Log ("Store: restore: " + owned.Count + " owned");
		foreach (string sku in owned.ToArray ()) {
			onOwned (sku);
		}
	}
}
