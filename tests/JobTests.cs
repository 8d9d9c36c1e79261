/*
 * Runs the game end to end through the host. Each test resets the shared engine world, opens a
 * scene, feeds click and wait commands to Host.command, and then checks scene objects, static
 * fields and saved PlayerPrefs values. The engine keeps every object, pending load and timer in
 * static fields, and PlayerPrefs lives in playerprefs.txt, so tests cannot run side by side; the
 * assembly attribute turns parallel runs off. Statics that the game sets, such as Time.timeScale,
 * PlayerPositionManager.currentLevel and TruckSwitchManager.SELECTED_TRUCK, survive between tests,
 * so they are put back before each start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the host anew, runs its commands and reads what the scene shows or saved.
public class JobTests {

	public JobTests () {
		// Quit destroys every object an earlier test left and drops any pending load. Deleting the
		// prefs file then makes every saved int read 0 again.
		Application.Quit ();
		File.Delete ("playerprefs.txt");
		Time.timeScale = 1;
		PlayerPositionManager.currentLevel = 0;
		TruckSwitchManager.SELECTED_TRUCK = 0;
		Host.start ();
	}

	static void run (params string[] commands) {
		foreach (var command in commands)
			Host.command (command);
	}

	static T find<T> () where T : Object {
		return Object.FindObjectOfType<T> ();
	}

	static void open (string scene) {
		// LoadLevel only records the scene, and the engine builds it at the end of a frame. A
		// short wait must pass before the scene's objects exist.
		Application.LoadLevel (scene);
		run ("wait 0.02");
	}

	// From the level select, through the loading screen, to the level; by default its objective is typed out.
	static GameManager playLevel (int level, string seconds = "3") {
		open ("levelSelection");
		run ("click LevelLockManager.startLevel " + level, "wait " + seconds);
		return find<GameManager> ();
	}

	[Fact]
	public void splashPlaysCanvasOutThenLoadsMenu () {
		var canvas = find<Animator> ();
		// Nothing has played by 6.9 seconds. The canvas-out state starts between 6.9 and 7.1
		// seconds, and the menu replaces the splash within one more second.
		run ("wait 6.9");
		Assert.Null (canvas.state);
		run ("wait 0.2");
		Assert.Equal ("canvas out", canvas.state);
		Assert.Equal ("splash", Application.loadedLevelName);
		run ("wait 1");
		Assert.Equal ("startMenu", Application.loadedLevelName);
	}

	[Fact]
	public void menuMusicCarriesAcrossMenusAndGoesInLevel () {
		open ("startMenu");
		var music = find<MusicManager> ();
		run ("wait 0.02");
		Assert.True (music.GetComponent<AudioSource> ().enabled);
		run ("click SocailManager.gotoLevel levelSelection", "wait 0.1", "click LevelLockManager.backToMain", "wait 0.1");
		Assert.Equal ("startMenu", Application.loadedLevelName);
		// Coming back to the menu must not leave a second MusicManager, so the instance from the
		// first visit is the only one found.
		Assert.Equal (new Object[] { music }, Object.FindObjectsOfType (typeof (MusicManager)));
		run ("click SocailManager.gotoLevel levelSelection", "wait 0.1", "click LevelLockManager.startLevel 0", "wait 0.3");
		Assert.Equal ("level", Application.loadedLevelName);
		// Inside a level the music object has been destroyed, so the Object-to-bool conversion
		// gives false.
		Assert.False ((bool)music);
	}

	[Fact]
	public void mainMenuButtons () {
		open ("startMenu");
		PlayerPrefs.SetString ("playerName", "driver");
		var output = new StringWriter ();
		// OpenURL only prints in the engine, so capturing the console output is how the link is
		// checked.
		Console.SetOut (output);
		run ("click SocailManager.openThisLink https://example.org/truck", "click SocailManager.getUserName");
		Assert.Contains ("https://example.org/truck", output.ToString ());
		Assert.Equal ("", PlayerPrefs.GetString ("playerName"));
		var quit = false;
		Application.quitting += () => quit = true;
		run ("click SocailManager.quitGame");
		Assert.True (quit);
		// Quit destroyed every object, so the host is started again. Nine seconds is enough to get
		// past the splash into the main menu, as the splash test shows.
		Host.start ();
		run ("wait 9", "click SocailManager.gotoLevel levelSelection", "wait 0.02");
		Assert.Equal ("levelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void levelSelectLocksStartsAndScrolls () {
		PlayerPrefs.SetInt ("levelTwo", 1);
		PlayerPrefs.SetInt ("levelThere", 1);
		open ("levelSelection");
		run ("wait 0.02");
		var buttons = find<LevelLockManager> ().buttons;
		// With levelTwo and levelThere saved, the first two buttons are unlocked and the third is
		// not. The locked button carries one more child than the unlocked ones.
		Assert.Equal (new[] { true, true, false }, buttons.Take (3).Select (b => b.GetComponent<Button> ().interactable));
		Assert.Equal (new[] { 1, 1, 2 }, buttons.Take (3).Select (b => b.transform.childCount));
		var bar = find<Scrollbar> ();
		// The bar starts at 0 and each click moves it by 0.01. Left gives 0.01, then two rights
		// give -0.01, which the Scrollbar clamps to 0.
		run ("click LevelLockManager.moveLeft");
		Assert.Equal (0.01f, bar.value);
		run ("click LevelLockManager.moveRight", "click LevelLockManager.moveRight");
		Assert.Equal (0f, bar.value);
		run ("click LevelLockManager.backToShop", "wait 0.02");
		Assert.Equal ("startMenu", Application.loadedLevelName);
		open ("levelSelection");
		// Starting a level stores its index and opens the loading scene rather than the level
		// itself.
		run ("click LevelLockManager.startLevel 2", "wait 0.02");
		Assert.Equal (2, PlayerPositionManager.currentLevel);
		Assert.Equal ("loading", Application.loadedLevelName);
	}

	[Fact]
	public void rewardedVideoUnlocksNextLockedLevel () {
		PlayerPrefs.SetInt ("levelTwo", 1);
		open ("levelSelection");
		// With levelTwo already open, the video sets levelThere, and the same screen updates the
		// second button without a reload.
		run ("wait 0.02", "click LevelLockManager.ShowRewardedVideo", "wait 0.04");
		Assert.Equal (1, PlayerPrefs.GetInt ("levelThere"));
		Assert.True (find<LevelLockManager> ().buttons [1].GetComponent<Button> ().interactable);
	}

	[Fact]
	public void coinVideosAddRewardToSavedCash () {
		// The Dorrotor from the first scene survives loads, so both screens pay into one total.
		// That total is 0 after the prefs reset, then one reward, then two.
		var reward = find<Dorrotor> ().rewardCash;
		open ("levelSelection");
		run ("click LevelLockManager.showRewaredVideoCoins");
		Assert.Equal (reward, PlayerPrefs.GetInt ("PLAYER_CASH"));
		open ("startMenu");
		run ("click SocailManager.showRewardVideo");
		Assert.Equal (2 * reward, PlayerPrefs.GetInt ("PLAYER_CASH"));
	}

	[Fact]
	public void loadingScreenFollowsProgressThenOpensLevel () {
		open ("loading");
		var loading = find<LoadingManager> ();
		// The engine raises async load progress by 0.3 a frame up to a cap of 0.9. The slider and
		// label follow those steps.
		run ("wait 0.04");
		Assert.Equal (0.3f, loading.loadingSlider.value);
		Assert.Equal ("Loading", loading.loadingText.text);
		run ("wait 0.04");
		Assert.Equal (0.9f, loading.loadingSlider.value);
		Assert.Equal ("Almost Ready", loading.loadingText.text);
		run ("wait 0.02");
		Assert.Equal ("level", Application.loadedLevelName);
	}

	[Fact]
	public void levelStartsWithObjectiveItemsAndChosenTruck () {
		// Level 0 with truck 0 and level 3 with truck 4 run in one test, and each pass goes
		// through the level select again.
		foreach (var (level, truck) in new[] { (0, 0), (3, 4) }) {
			TruckSwitchManager.SELECTED_TRUCK = truck;
			var game = playLevel (level, "0.5");
			var objective = game.mGameSim.levelObjectives [level];
			// After 0.5 seconds the shown text is only a leading part of the full objective. After
			// 2.5 seconds more it is complete, the ok button shows, and time is stopped.
			Assert.StartsWith (game.objText.text, objective);
			Assert.NotEqual (objective, game.objText.text);
			Assert.False (game.okbotton.activeSelf);
			run ("wait 2.5");
			Assert.Equal (objective, game.objText.text);
			Assert.True (game.okbotton.activeSelf);
			Assert.Equal (0f, Time.timeScale);
			var positions = game.mPlayerPosManager;
			var car = game.mTruckSwitchManager.getCar [truck];
			Assert.True (car.activeSelf);
			Assert.Equal (positions.playerPositions [level].transform.position, car.transform.position);
			Assert.Same (car, find<RCC_Camera> ().playerCar);
			// The Object-to-bool check treats destroyed or null entries as false, so only the
			// current level's item may remain.
			Assert.Equal (new[] { positions.levelItems [level] }, positions.levelItems.Where (i => i));
			Assert.False (positions.blockOut.activeSelf);
			run ("click GameManager.readForGame");
			Assert.False (game.objectiveMenu.activeSelf);
			Assert.Equal (1f, Time.timeScale);
		}
	}

	[Fact]
	public void timerCountsDownAndTimesUp () {
		foreach (var (level, left) in new[] { (0, "00:01:55"), (12, "00:02:25") }) {
			var game = playLevel (level);
			var text = game.mTimeManager.timeText;
			run ("click GameManager.readForGame", "wait 4.9");
			Assert.Equal (left, text.text);
			Assert.False (game.timesUp.activeSelf);
			// Waiting the level's full time on top of the 4.9 seconds already run is enough to
			// reach zero.
			run ("wait " + game.mGameSim.levelTimes [level]);
			Assert.True (game.timesUp.activeSelf);
			Assert.Equal ("Time's UP", text.text);
		}
	}

	[Fact]
	public void starsRateTimeLeft () {
		var timer = playLevel (0).mTimeManager;
		// The cut-offs follow from the pairs: above 60 seconds gives 3 stars, 60 down to just
		// above 20 gives 2, and 20 or less gives 1. The static maxTime is set directly.
		foreach (var (left, stars) in new[] { (61f, 3), (60f, 2), (20.5f, 2), (20f, 1) }) {
			TimeManager.maxTime = left;
			Assert.Equal (stars, timer.givingStars ());
		}
	}

	[Fact]
	public void pauseMenuStopsTruckAndTimer () {
		var game = playLevel (1);
		run ("click GameManager.readForGame", "click GameManager.pauseGame");
		var truck = game.mTruckSwitchManager.selected_car.GetComponent<Rigidbody> ();
		Assert.True (game.pauseMenu.activeSelf);
		Assert.True (truck.isKinematic);
		// Time left must not change over a paused second, and it must fall once the game resumes.
		var left = TimeManager.maxTime;
		run ("wait 1");
		Assert.Equal (left, TimeManager.maxTime);
		run ("click GameManager.resumeGame", "wait 1");
		Assert.False (truck.isKinematic);
		Assert.True (game.audioSource.enabled);
		Assert.True (TimeManager.maxTime < left);
		// Restarting reloads build index 4 with a new GameManager and keeps currentLevel at 1.
		run ("click GameManager.restartGame", "wait 0.2");
		Assert.NotSame (game, find<GameManager> ());
		Assert.Equal ((4, 1), (Application.loadedLevel, PlayerPositionManager.currentLevel));
		run ("click GameManager.back_to_levelselect", "wait 0.02");
		Assert.Equal ("levelSelection", Application.loadedLevelName);
		playLevel (1);
		run ("click GameManager.backToMain", "wait 0.02");
		Assert.Equal ("startMenu", Application.loadedLevelName);
	}

	[Fact]
	public void levelEndMenusPayUnlockAndSave () {
		var game = playLevel (0);
		run ("click GameManager.levelComplete", "click GameManager.playLevelCompleteSounds");
		Assert.True (game.levelCompleteMenu.activeSelf);
		Assert.Equal ("Cash Earned 1000", game.cashEarn.text);
		Assert.Equal ((1000, 1), (PlayerPrefs.GetInt ("PLAYER_CASH"), PlayerPrefs.GetInt ("levelTwo")));
		Assert.Equal (0f, Time.timeScale);
		Assert.Same (game.levelCompleteSound, game.mAudioSource.clip);
		// Next level reloads the same build index, 4, and moves currentLevel from 0 to 1, so a
		// fresh GameManager must be found.
		run ("click GameManager.nextLevel", "wait 0.2");
		Assert.Equal ((4, 1), (Application.loadedLevel, PlayerPositionManager.currentLevel));
		game = find<GameManager> ();
		run ("click GameManager.timesUpNow");
		Assert.True (game.timesUp.activeSelf);
		run ("click GameManager.levelFailed");
		Assert.True (game.levelFailedMenu.activeSelf);
		Assert.Equal (0f, Time.timeScale);

		// Clearing the static cash and starting again shows that Awake reads the saved 1000 back
		// from PlayerPrefs.
		Application.Quit ();
		Dorrotor.PLAYER_CASH = 0;
		Host.start ();
		Assert.Equal (1000, Dorrotor.PLAYER_CASH);
	}

	[Fact]
	public void levelRewardAndUnlockFollowTheIndex () {
		var game = playLevel (0);
		// Each row sets currentLevel and then expects cash to grow by the paid amount, the text to
		// read the label plus the new total, and the key to hold the flag. Cash builds up across
		// rows. For example, index 1 adds 2000 and sets levelThere, and index 7 adds 8000 and
		// shows Total Cash.
		foreach (var (level, paid, label, key, flag) in new[] {
			(1, 2000, "Cash Earned ", "levelThere", 1), (7, 8000, "Total Cash", "levelNine", 1),
			(13, 4000, "Cash Earned ", "level15", 1), (28, 10000, "Total Cash", "level30", 1),
			(29, 12000, "Total Cash", "level31", 0), (30, 0, null, "level32", 0) }) {
			PlayerPositionManager.currentLevel = level;
			var cash = Dorrotor.PLAYER_CASH + paid;
			// A null label means the text should stay as it was, and for index 30, with 0 paid,
			// the saved total stays the same too.
			var text = label == null ? game.cashEarn.text : label + cash;
			run ("click GameManager.levelComplete");
			Assert.Equal ((cash, text, flag), (PlayerPrefs.GetInt ("PLAYER_CASH"), game.cashEarn.text, PlayerPrefs.GetInt (key)));
		}
	}

	[Fact]
	public void steeringModesSwapControls () {
		var game = playLevel (0);
		var settings = RCC_Settings.instance;
		GameObject[] controls = { game.staring, game.title, game.arrow, game.handbreak, game.handbreak1 };
		// Each row gives a button, the two steering flags it sets, and which of the five controls
		// it shows. Accelerometer shows arrow and handbreak1, wheel shows title and handbreak1,
		// and arrows show staring and handbreak.
		foreach (var (button, accelerometer, wheel, shown) in new[] {
			("accelerometerOn", true, false, new[] { false, false, true, false, true }),
			("steeringOn", false, true, new[] { false, true, false, false, true }),
			("arroww", false, false, new[] { true, false, false, true, false }) }) {
			run ("click GameManager." + button);
			Assert.Equal ((accelerometer, wheel), (settings.useAccelerometerForSteering, settings.useSteeringWheelForSteering));
			Assert.Equal (shown, controls.Select (c => c.activeSelf));
		}
		// both_off clears both flags even after accelerometer mode has set one.
		run ("click GameManager.accelerometerOn", "click GameManager.both_off");
		Assert.Equal ((false, false), (settings.useAccelerometerForSteering, settings.useSteeringWheelForSteering));
	}

	[Fact]
	public void introCameraSkipAndHudButtons () {
		var game = playLevel (2);
		// On level 2, animate turns on camera 2 and the skip button. Skipping turns both off and
		// brings back canvasss.
		run ("click GameManager.animate");
		Assert.True (game.camera [2].activeSelf && game.skip.activeSelf);
		run ("click GameManager.skip_optio");
		Assert.False (game.camera [2].activeSelf || game.skip.activeSelf);
		Assert.True (game.canvasss.activeSelf);
		var arrow = game.animated_button.transform.GetChild (2);
		// button_animation toggles between two states. The first click plays arow farword and
		// turns the third child of animated_button to 180 degrees, and the second plays goback and
		// returns it to 0.
		run ("click GameManager.button_animation");
		Assert.Equal (("arow farword", 180f), (game.anim.state, arrow.rotation.eulerAngles.z));
		run ("click GameManager.button_animation");
		Assert.Equal (("goback", 0f), (game.anim.state, arrow.rotation.eulerAngles.z));
		run ("click GameManager.button_sound");
		Assert.True (game.buttonSound.isPlaying);
	}

	[Fact]
	public void suspensionFollowsWheel () {
		playLevel (0);
		var body = find<GameSimeSuspension> ();
		// One frame after the wheel is moved to -0.1, the body's local height must be 0.22,
		// compared to three decimal places.
		body.wheel.transform.localPosition = new Vector3 (0, -0.1f, 0);
		run ("wait 0.02");
		Assert.Equal (0.22f, body.transform.localPosition.y, 3);
	}
}
