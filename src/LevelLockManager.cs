/*
 * Drives the level select screen. It reads nine saved unlock flags, disables the buttons of locked
 * levels, and on a button press stores the chosen level in PlayerPositionManager.currentLevel and
 * opens the loading scene. A finished rewarded ad unlocks one more level through unlockLevels,
 * which saves the flag and reloads this scene so Awake and Start rebuild the buttons from the new
 * values. Two scroll buttons move a scrollbar by a fixed step.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelLockManager : MonoBehaviour {

	int levelTwo;
	int levelThere;
	int levelFour;
	int levelFive;
	int levelSix;
	int levelSeven;
	int levelEight;
	int levelNine;
	int levelTen;
	public Scrollbar moveSlider;
	public float moveValue=0.01f;

	public GameObject[] buttons;
	/// <summary>
	/// Slot i pairs with buttons[i]: slot 0 holds levelTwo and slot 8 holds levelTen. A missing
	/// PlayerPrefs key reads as 0, so on first run all nine show as locked.
	/// </summary>
	int [] levelLocks = new int[9];

    /// <summary>
    /// Counts the non-zero flags. HandleShowResult passes it to unlockLevels, so with three
    /// unlocked it writes levelFive (case 3).
    /// </summary>
    int howManyUnlockedlevels;
	// Use this for initialization
	void Awake () {
		levelTwo = PlayerPrefs.GetInt("levelTwo");
		levelThere = PlayerPrefs.GetInt("levelThere");
		levelFour = PlayerPrefs.GetInt("levelFour");
		levelFive = PlayerPrefs.GetInt("levelFive");
		levelSix = PlayerPrefs.GetInt("levelSix");
		levelSeven = PlayerPrefs.GetInt("levelSeven");
		levelEight = PlayerPrefs.GetInt("levelEight");
		levelNine = PlayerPrefs.GetInt("levelNine");
		levelTen = PlayerPrefs.GetInt("levelTen");
	}

	// Use this for initialization
	void Start () {
		levelLocks [0] = levelTwo;
		levelLocks [1] = levelThere;
		levelLocks [2] = levelFour;
		levelLocks [3] = levelFive;
		levelLocks [4] = levelSix;
		levelLocks [5] = levelSeven;
		levelLocks [6] = levelEight;
		levelLocks [7] = levelNine;
		levelLocks [8] = levelTen;

		lockUnlock ();
	}

	void lockUnlock(){
		for (int i = 0; i < levelLocks.Length; i++) {
			if (levelLocks [i] == 0) {
				Debug.Log ("value of num is now  " + levelLocks [i]);
				// Locked levels keep their button but cannot be pressed. Unlocked ones instead
				// lose the child at index 1.
				buttons [i].transform.GetComponent<Button> ().interactable = false;
			} else {
                Destroy(buttons [i].transform.GetChild (1).gameObject);
                howManyUnlockedlevels++;
			}
		}
	}

	public void startLevel(int levelNumber){
		PlayerPositionManager.currentLevel = levelNumber;
		Application.LoadLevel ("loading");
	}

	public void backToMain(){
		Application.LoadLevel ("startMenu");
	}
		

	public void backToShop(){
		// Goes to the scene one build index below this one.
		Application.LoadLevel (Application.loadedLevel-1);
		if (Dorrotor.Ads)
			Dorrotor.Ads.ShowBackToMainAd ();
	}


	void unlockLevels(int number){
		switch (number) {
		case 0:
			PlayerPrefs.SetInt ("levelTwo", 1);
			break;
		case 1:
			PlayerPrefs.SetInt ("levelThere", 1);
			break;
		case 2:
			PlayerPrefs.SetInt ("levelFour", 1);
			break;
		case 3:
			PlayerPrefs.SetInt ("levelFive", 1);
			break;
		case 4:
			PlayerPrefs.SetInt ("levelSix", 1);
			break;
		case 5:
			PlayerPrefs.SetInt ("levelSeven", 1);
			break;
		case 6:
			PlayerPrefs.SetInt ("levelEight", 1);
			break;
		case 7:
			PlayerPrefs.SetInt ("levelNine", 1);
			break;
		case 8:
			PlayerPrefs.SetInt ("levelTen", 1);
			break;

		}

		// Reloading is what refreshes the buttons, since the flags are read only in Awake.
		Application.LoadLevel(Application.loadedLevel);
	}


    public void ShowRewardedVideo()
    {

        // If no ad is ready, nothing is shown and no callback runs.
        if (Advertisement.IsReady("rewardedVideo"))
        {
           
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
                return;
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        Debug.Log("Reward");
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                unlockLevels(howManyUnlockedlevels);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }


    public void showRewaredVideoCoins(){
        if (Dorrotor.Ads)
            Dorrotor.Ads.ShowRewardBasedVideo();
    }

    public void moveLeft(){

        // moveLeft raises the value and moveRight lowers it by moveValue. The Scrollbar keeps its
        // value within 0 to 1.
        moveSlider.value = moveSlider.value + moveValue;
    }


    public void moveRight()
    {

        moveSlider.value = moveSlider.value - moveValue;
    }

}
