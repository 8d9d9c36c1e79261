/*
 * Keeps one ads object alive across scene loads and holds the player's cash. Awake publishes the
 * instance in Ads, marks its object kept, and reads PLAYER_CASH from PlayerPrefs. The four ad
 * calls all show the "video" placement when it is ready. A rewarded video that reports Finished
 * adds rewardCash and saves the new total.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The ads object and the player's cash. It lives in the first scene and is kept across loads.
/// </summary>
public class Dorrotor : MonoBehaviour {

	public static Dorrotor Ads;
	public static int PLAYER_CASH;

	public int rewardCash = 500;

	void Awake () {
		Ads = this;
		DontDestroyOnLoad (gameObject);
		PLAYER_CASH = PlayerPrefs.GetInt ("PLAYER_CASH");
	}

	public void ShowGamePauseAd () {
		showAd ();
	}

	public void ShowLevelFailedAd () {
		showAd ();
	}

	public void ShowLevelCompleteAd () {
		showAd ();
	}

	public void ShowBackToMainAd () {
		showAd ();
	}

	void showAd () {
		if (Advertisement.IsReady ("video"))
			Advertisement.Show ("video");
	}

	public void ShowRewardBasedVideo () {
		if (Advertisement.IsReady ("rewardedVideo"))
			Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = handleRewardResult });
	}

	void handleRewardResult (ShowResult result) {
		if (result == ShowResult.Finished) {
			PLAYER_CASH = PLAYER_CASH + rewardCash;
			PlayerPrefs.SetInt ("PLAYER_CASH", PLAYER_CASH);
		}
	}
}
