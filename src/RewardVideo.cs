/*
 * Plays a Unity Ads rewarded video on the "rewardedVideo" placement and adds 10 coins through
 * CoinsHelper only when the player watches it to the end.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class RewardVideo : MonoBehaviour
{
	private int rewardedCoins = 10;

	public bool isRewardedReady(){
		return Advertisement.IsReady ("rewardedVideo");
	}

	private void showRewardedVideo ()
	{
		if (isRewardedReady ()) {
			ShowOptions options = new ShowOptions {
				resultCallback = HandleShowResult
			};
			
			Advertisement.Show ("rewardedVideo", options);
		}
	}
	
	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			CoinsHelper.upCoins(this, rewardedCoins);
			break;
		// Skipped and failed views grant no coins.
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// Does nothing when no rewarded video is ready.
	/// </summary>
	public void showRewardVideo ()
	{
		if (isRewardedReady ()) {
			showRewardedVideo ();
		}
	}
}
