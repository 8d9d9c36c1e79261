/*
 * Runs one level's interface and flow in the gameplay scene. On load it hides every menu, types
 * the current level's objective letter by letter, and holds the game until the player confirms.
 * After that it reacts to buttons for steering mode, pause, failure, completion and scene changes.
 * The level number comes from the static PlayerPositionManager.currentLevel, which this class
 * reads throughout and advances in nextLevel before opening the loading scene. Time.timeScale and
 * the static TimeManager.isTimerPaused flag are the shared state the menu methods set, while
 * Dorrotor.PLAYER_CASH and PlayerPrefs keys carry cash and unlocks to other scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Camera picked by animate from the camera array. skip_optio hides whichever camera this
	/// holds, so it is the one from the last animate call, or the Inspector value if animate has
	/// not run.
	/// </summary>
	public Transform cam1;
	public ZenviNia mGameSim;
    public GameObject skip;
    public GameObject canvasss;

    public AudioSource buttonSound;
    /// <summary>
    /// Intro cameras indexed by level number. animate only works while currentLevel is below this
    /// array's length, which is three unless the Inspector resizes it.
    /// </summary>
    public GameObject[] camera = new GameObject[3];
    public GameObject animated_button;
    public Animator anim;

    /// <summary>
    /// Records which way button_animation last moved the panel. When true, the next press plays the
    /// forward clip and turns child 2 to 180 degrees, then sets this to false.
    /// </summary>
    private bool open = true;
    public GameObject staring;
    public GameObject title;
    public GameObject arrow;

    public Transform break_position;
    public GameObject handbreak;
    public GameObject handbreak1;

    /// <summary>
    /// audioSource is switched off while paused. mAudioSource carries the background music, or the
    /// completion clip after playLevelCompleteSounds.
    /// </summary>
    public AudioSource audioSource;
    public AudioSource mAudioSource;
    public AudioClip bgMusic;
    public AudioClip clicksound;
    public AudioClip levelCompleteSound;

	public GameObject okbotton;

	public TruckSwitchManager mTruckSwitchManager;
	public TimeManager mTimeManager;
	public PlayerPositionManager mPlayerPosManager;
	public Text cashEarn;

	public GameObject pauseMenu;
	public GameObject levelFailedMenu;
	public GameObject levelCompleteMenu;
	public GameObject timesUp;
	public GameObject objectiveMenu;
	public Text objText;

	void Awake(){
		// Time.timeScale is global and outlives scene loads, and levelFailed, levelComplete and
		// TextRoutine leave it at 0, so it is reset here first.
		Time.timeScale = 1f;
        pauseMenu.SetActive (false);
		levelFailedMenu.SetActive (false);
		levelCompleteMenu.SetActive (false);
		objectiveMenu.SetActive (false);
		timesUp.SetActive (false);
		// Fills the objective text at once. Start clears it again and retypes it through
		// TextRoutine.
		objectiveSetter (PlayerPositionManager.currentLevel);
	}

	void Start(){
		anim = animated_button.GetComponent<Animator> ();
        showObjectives();
		mAudioSource.clip = bgMusic;
		mAudioSource.Play ();

        // With both flags off, RCC uses the third control mode, the same state that arroww sets.
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = false;

    }

	void Update(){
		
		// From level 3 on, this hides the skip button and forces the game canvas on every frame,
		// which overrides what animate and skip_optio set.
		if (PlayerPositionManager.currentLevel >= 3)
		{
            skip.gameObject.SetActive(false);
            canvasss.gameObject.SetActive(true);
		}
	}

	public void back_to_levelselect()
    {
        Application.LoadLevel("levelSelection");
    }

    public void button_animation()
    {
        if (open==true)
        {
            animated_button.transform.GetChild(2).gameObject.transform.rotation = Quaternion.Euler(0, 0, 180);
            anim.Play("arow farword");
                open = false;
            print(open);
        }
        else
        {
            animated_button.transform.GetChild(2).gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);

            anim.Play("goback");
            open = true;
        }

    }

    /// <summary>
    /// accelerometerOn, steeringOn and arroww each pick one steering mode by setting the two RCC
    /// flags and showing the matching control objects. steeringOn leaves both handbrake objects as
    /// they were.
    /// </summary>
    public void accelerometerOn()
    {
        RCC_Settings.instance.useAccelerometerForSteering = true;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        title.SetActive(false);
        arrow.SetActive(true);
        staring.SetActive(false);
        handbreak1.SetActive(true);
        handbreak.SetActive(false);

    }


    public void steeringOn()
    {
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering =true;
        arrow.SetActive(false);
        title.SetActive(true);
        staring.SetActive(false);
    }

    public void arroww()
    {
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        title.SetActive(false);
        staring.SetActive(true);
        arrow.SetActive(false);
        handbreak1.SetActive(false);
        handbreak.SetActive(true);

    }

    public void animate()
    {
        // Throws IndexOutOfRangeException when currentLevel is at or past camera.Length.
        cam1 = camera[PlayerPositionManager.currentLevel].transform;
        cam1.gameObject.SetActive(true);
        skip.gameObject.SetActive(true);

    }




	public void skip_optio()
    {
        // Needs cam1 to refer to a camera, either from a prior animate call or from the Inspector.
        cam1.gameObject.SetActive(false);
        skip.gameObject.SetActive(false);
        canvasss.gameObject.SetActive(true);
        print("pressing");

    }



    public void both_off()
    {
        // Turns off both RCC steering flags without touching any control objects, unlike arroww.
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
    }
    public void button_sound()
    {
        print("playes  ");
        buttonSound.PlayOneShot(clicksound);
    }


	public void showObjectives(){
		// WaitForSeconds in TextRoutine runs on scaled time, so timeScale must be above 0 here, or
		// the typing would stall after the first character.
		Time.timeScale = 1f;
		objectiveMenu.SetActive (true);
		// Cleared first because TextRoutine appends one character at a time to whatever is already
		// shown.
		objText.text = ""; 
		StartCoroutine (TextRoutine (PlayerPositionManager.currentLevel));
		// The level timer stays paused until hideObjective runs after the player confirms.
		TimeManager.isTimerPaused = true;
	}

	/// <summary>
	/// Button entry point. Its effect is the same as hideObjective, which also sets timeScale to 1.
	/// </summary>
	public void readForGame(){
		Time.timeScale=1f;
		
		hideObjective ();
	}

	/// <summary>
	/// Undoes the freeze that TextRoutine applies after the last character: it restores timeScale
	/// and lets the level timer run again.
	/// </summary>
	public void hideObjective(){

		objectiveMenu.SetActive (false);
		Time.timeScale = 1f;
		TimeManager.isTimerPaused = false;
	}

	/// <summary>
	/// Types the objective at 0.05 seconds per character, so a 40-character objective takes about 2
	/// seconds. It then shows the OK button and sets timeScale to 0, so the level waits for
	/// hideObjective. An empty objective skips the loop, so the button never appears and time is
	/// not frozen.
	/// </summary>
	IEnumerator TextRoutine (int objectiveNumber) {
		var text = mGameSim.levelObjectives [objectiveNumber].ToCharArray ();
		for (int i = 0; i < text.Length;++i) {
			objText.text = objText.text + text [i];
	
			yield return new WaitForSeconds (0.05f);

			// Checked after the wait, so the freeze comes 0.05 seconds after the last character
			// appears.
			if (i >= text.Length - 1) {
				
				okbotton.SetActive (true);
				Time.timeScale = 0.0f;
			}
		}
	}

	/// <summary>
	/// Pausing works by making the selected truck's rigidbody kinematic and pausing the level
	/// timer. timeScale is kept at 1, so scaled-time code keeps running while the pause menu shows.
	/// </summary>
	public void pauseGame(){
		pauseMenu.SetActive (true);
		audioSource.enabled = false;
		mTruckSwitchManager.selected_car.GetComponent<Rigidbody> ().isKinematic = true;
		Time.timeScale = 1f;
		TimeManager.isTimerPaused = true;

		// Dorrotor.Ads uses UnityEngine.Object's bool test, so a missing or destroyed ads object
		// skips the ad.
		if (Dorrotor.Ads)
			Dorrotor.Ads.ShowGamePauseAd ();
	}

	/// <summary>
	/// Reverses pauseGame step by step. selected_car must still be the same truck for its rigidbody
	/// to be released.
	/// </summary>
	public void resumeGame(){
		pauseMenu.SetActive (false);
		audioSource.enabled = true;
		mTruckSwitchManager.selected_car.GetComponent<Rigidbody> ().isKinematic = false;
		Time.timeScale = 1f;
		TimeManager.isTimerPaused = false;
	}
	public void restartGame(){
		// currentLevel is not changed, so the loading scene is entered with the same level as
		// before.
		print (PlayerPositionManager.currentLevel);
		Application.LoadLevel ("loading");
	}

	/// <summary>
	/// Unlike levelFailed, this keeps timeScale at 1 while the time-up panel shows.
	/// </summary>
	public void timesUpNow(){
		timesUp.SetActive (true);
		TimeManager.isTimerPaused = true;
		Time.timeScale = 1f;
		if (Dorrotor.Ads)
			Dorrotor.Ads.ShowLevelFailedAd ();
	}

	public void levelFailed(){
		levelFailedMenu.SetActive (true);
		TimeManager.isTimerPaused = true;
		// Freezes physics and scaled time. The next scene relies on Awake resetting timeScale.
		Time.timeScale = 0f;
		if (Dorrotor.Ads) {
			Debug.Log ("adayya");
			Dorrotor.Ads.ShowLevelFailedAd ();
		}
	}

	public void levelComplete(){
		

		levelCompleteMenu.SetActive(true);
		// Cash is awarded and the next level unlocked as soon as the panel shows. nextLevel writes
		// the same unlock key again, which leaves it at 1.
		cashEarned (PlayerPositionManager.currentLevel);
		unlockLevels (PlayerPositionManager.currentLevel);
		// The freeze comes after the rewards, so all three steps finish within this one call.
		Time.timeScale = 0f;
		TimeManager.isTimerPaused = true;
		if (Dorrotor.Ads) {
			Debug.Log ("fgdfsgsdfgdsgssg");
			Dorrotor.Ads.ShowLevelCompleteAd ();
		}
	}

	public void playLevelCompleteSounds(){
		// Swaps the background music for the completion clip on the same source, since one
		// AudioSource plays one clip at a time.
		mAudioSource.clip = levelCompleteSound;
		mAudioSource.Play ();
	}

	/// <summary>
	/// Copies the objective for levels 0 to 30; any other number leaves objText unchanged. Each
	/// case reads levelObjectives at the same index as the level, so the array needs at least
	/// number + 1 entries.
	/// </summary>
	void objectiveSetter(int number){
		switch (number) {
		case 0:
			objText.text = mGameSim.levelObjectives [0];
			break;
		case 1:
			objText.text = mGameSim.levelObjectives [1];
			break;
		case 2:
			objText.text = mGameSim.levelObjectives [2];
			break;
		case 3:
			objText.text = mGameSim.levelObjectives [3];
			break;
		case 4:
			objText.text = mGameSim.levelObjectives [4];
			break;
		case 5:
			objText.text = mGameSim.levelObjectives [5];
			break;
		case 6:
			objText.text = mGameSim.levelObjectives [6];
			break;
		case 7:
			objText.text = mGameSim.levelObjectives [7];
			break;
		case 8:
			objText.text = mGameSim.levelObjectives [8];
			break;
		case 9:
			objText.text = mGameSim.levelObjectives [9];
			break;
		case 10:
			objText.text = mGameSim.levelObjectives [10];
			break;
		case 11:
			objText.text = mGameSim.levelObjectives [11];
			break;
		case 12:
			objText.text = mGameSim.levelObjectives [12];
			break;
		case 13:
			objText.text = mGameSim.levelObjectives [13];
			break;
		case 14:
			objText.text = mGameSim.levelObjectives [14];
			break;
		case 15:
			objText.text = mGameSim.levelObjectives [15];
			break;
		case 16:
			objText.text = mGameSim.levelObjectives [16];
			break;
		case 17:
			objText.text = mGameSim.levelObjectives [17];
			break;
		case 18:
			objText.text = mGameSim.levelObjectives [18];
			break;
		case 19:
			objText.text = mGameSim.levelObjectives [19];
			break;
		case 20:
			objText.text = mGameSim.levelObjectives [20];
			break;
		case 21:
			objText.text = mGameSim.levelObjectives [21];
			break;
		case 22:
			objText.text = mGameSim.levelObjectives [22];
			break;
		case 23:
			objText.text = mGameSim.levelObjectives [23];
			break;
		case 24:
			objText.text = mGameSim.levelObjectives [24];
			break;
		case 25:
			objText.text = mGameSim.levelObjectives [25];
			break;
		case 26:
			objText.text = mGameSim.levelObjectives [26];
			break;
		case 27:
			objText.text = mGameSim.levelObjectives [27];
			break;
		case 28:
			objText.text = mGameSim.levelObjectives [28];
			break;
		case 29:
			objText.text = mGameSim.levelObjectives [29];
			break;
		case 30:
			objText.text = mGameSim.levelObjectives [30];
			break;

		}
	}

	/// <summary>
	/// Completing level n writes the flag for level n + 1: level 0 sets levelTwo, and level 9 sets
	/// level11. Keys for cases 0 to 8 are spelled out in words and are the ones LevelLockManager
	/// reads; from case 9 on, the keys use digits. Numbers outside 0 to 28 write nothing.
	/// </summary>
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
		case 9:
			PlayerPrefs.SetInt ("level11", 1);
			break;
		case 10:
			PlayerPrefs.SetInt ("level12", 1);
			break;
		case 11:
			PlayerPrefs.SetInt ("level13", 1);
			break;
		case 12:
			PlayerPrefs.SetInt ("level14", 1);
			break;
		case 13:
			PlayerPrefs.SetInt ("level15", 1);
			break;
		case 14:
			PlayerPrefs.SetInt ("level16", 1);
			break;
		case 15:
			PlayerPrefs.SetInt ("level17", 1);
			break;
		case 16:
			PlayerPrefs.SetInt ("level18", 1);
			break;
		case 17:
			PlayerPrefs.SetInt ("level19", 1);
			break;
		case 18:
			PlayerPrefs.SetInt ("level20", 1);
			break;
		case 19:
			PlayerPrefs.SetInt ("level21", 1);
			break;
		case 20:
			PlayerPrefs.SetInt ("level22", 1);
			break;
		case 21:
			PlayerPrefs.SetInt ("level23", 1);
			break;
		case 22:
			PlayerPrefs.SetInt ("level24", 1);
			break;
		case 23:
			PlayerPrefs.SetInt ("level25", 1);
			break;
		case 24:
			PlayerPrefs.SetInt ("level26", 1);
			break;
		case 25:
			PlayerPrefs.SetInt ("level27", 1);
			break;
		case 26:
			PlayerPrefs.SetInt ("level28", 1);
			break;
		case 27:
			PlayerPrefs.SetInt ("level29", 1);
			break;
		case 28:
			PlayerPrefs.SetInt ("level30", 1);
			break;

		}
	}


	/// <summary>
	/// Adds a reward to the static Dorrotor.PLAYER_CASH, shows the result and saves it under
	/// PLAYER_CASH. Rewards repeat every ten levels: 1000 to 7000 in steps of 1000, then 8000,
	/// 10000 and 12000. Levels 30 and above add nothing and leave the text as it was.
	/// </summary>
	void cashEarned(int number){
		switch (number) {
		case 0:
			// The assignment inside the concatenation yields the updated total. For example, with
			// 500 cash, level 0 stores 1500 and the text reads "Cash Earned 1500".
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 1000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 1:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 2000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 2:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 3000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 3:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 4000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 4:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 5000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 5:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 6000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 6:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 7000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 7:
			// Cases ending in 7, 8 and 9 use the prefix "Total Cash" instead of "Cash Earned ".
			// The number is the same updated total.
			cashEarn.text = "Total Cash" + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 8000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 8:
			cashEarn.text = "Total Cash" + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 10000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 9:
			cashEarn.text = "Total Cash" + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 12000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 10:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 1000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 11:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 2000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 12:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 3000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 13:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 4000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 14:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 5000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 15:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 6000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 16:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 7000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 17:
			cashEarn.text = "Total Cash" + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 8000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 18:
			cashEarn.text = "Total Cash" + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 10000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 19:
			cashEarn.text = "Total Cash" + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 12000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 20:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 1000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 21:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 2000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 22:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 3000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 23:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 4000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 24:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 5000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 25:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 6000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 26:
			cashEarn.text = "Cash Earned " + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 7000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 27:
			cashEarn.text = "Total Cash" + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 8000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 28:
			cashEarn.text = "Total Cash" + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 10000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;
		case 29:
			cashEarn.text = "Total Cash" + (Dorrotor.PLAYER_CASH = Dorrotor.PLAYER_CASH + 12000);
			PlayerPrefs.SetInt ("PLAYER_CASH", Dorrotor.PLAYER_CASH);
			break;

		}
	}

	public void nextLevel(){
		mTimeManager.setPlayerCash ();
		levelCompleteMenu.SetActive (false);
		Time.timeScale = 1f;
		// Order matters here. The unlock uses the level just finished, and currentLevel must be
		// advanced before the loading scene starts so the next gameplay scene reads the new level.
		unlockLevels (PlayerPositionManager.currentLevel);
		PlayerPositionManager.currentLevel = PlayerPositionManager.currentLevel + 1;
		Application.LoadLevel ("loading");
	}
    

	public void backToMain(){
		// Loads by build index 1 rather than by scene name.
		Application.LoadLevel (1);
		if (Dorrotor.Ads)
			Dorrotor.Ads.ShowBackToMainAd ();
	}
}
