// The host program: it plays the engine's part. It builds the scenes of the build list, runs the
// frames and turns typed commands into button clicks: wait S, click Type.method [arg], show, quit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// All state here is static: quit is raised only by the application's quitting event, and each
/// scene builder below creates the objects for one build-list entry and sets the references the
/// game scripts read.
/// </summary>
public static class Host {

	/// <summary>
	/// Frame length in seconds; wait turns seconds into frames with it, so wait 1 runs Math.Round(1
	/// / 0.02) = 50 frames.
	/// </summary>
	const float step = 0.02f;
	static bool quit;

	static void Main () {
		// Raising quit from the quitting event lets the read loop stop right after a command that
		// makes the game quit, without reading another line.
		Application.quitting += () => quit = true;
		start ();
		string line;
		// The loop ends when quit is raised, when input ends and ReadLine returns null, or when
		// command returns false; all the work happens inside the condition.
		while (!quit && (line = Console.ReadLine ()) != null && command (line)) { }
	}

	public static void start () {
		// Array order sets the scene indices: splash is 0 and level is 4, so LoadLevel(0) builds
		// the splash scene through its paired builder.
		Application.buildList = new (string, Action)[] { ("splash", splash), ("startMenu", startMenu), ("levelSelection", levelSelection), ("loading", loading), ("level", level) };
		Application.LoadLevel (0);
		Application.runFrame (step);
	}

	// Runs one typed command; false once it is quit.
	public static bool command (string line) {
		// Splitting into at most two parts keeps everything after the first space together, so
		// "click Type.method arg" leaves "Type.method arg" in words[1]; a bare "wait" makes
		// words[1] throw, which the catch reports.
		var words = line.Trim ().Split (' ', 2);
		try {
			switch (words [0]) {
			case "wait":
				// The frame count is rounded to even, so wait 0.05 gives 2.5 and then 2 frames,
				// and a zero or negative time runs none; invariant culture means a dot is always
				// the decimal separator.
				for (var frames = Math.Round (double.Parse (words [1], CultureInfo.InvariantCulture) / step); frames > 0; frames--)
					Application.runFrame (step);
				break;
			case "click":
				click (words [1]);
				break;
			case "show":
				show ();
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine ("unknown command: " + line);
				break;
			}
		} catch (Exception e) {
			// Any failure, such as a bad number, a missing argument or an exception from an
			// invoked game method, is printed, and true is still returned so the loop goes on.
			Console.WriteLine ("error: " + e.Message);
		}
		return true;
	}

	// As a button's On Click: a public method of the first live, active component of that type.
	static void click (string text) {
		var words = text.Split (' ', 2);
		var name = words [0].Split ('.');
		// The type is looked up by full name, and only in the assembly that defines GameManager.
		var type = typeof (GameManager).Assembly.GetType (name [0]);
		// A name with no dot or with two dots gives no method; GetMethod with only a name finds
		// public methods and throws AmbiguousMatchException when overloads share that name.
		var method = name.Length == 2 ? type?.GetMethod (name [1]) : null;
		var target = type == null ? null : Object.FindObjectOfType (type);
		// !target uses the engine object's bool conversion, so a destroyed component counts as
		// missing, just like null.
		if (method == null || !target) {
			Console.WriteLine ("nothing to click: " + words [0]);
			return;
		}
		// The same argument string is converted for every parameter, so with a single int
		// parameter "click Type.method 3" passes 3; with no parameters the lambda never runs and
		// words[1] is never read.
		var args = method.GetParameters ().Select (p => Convert.ChangeType (words [1], p.ParameterType)).ToArray ();
		// DoNotWrapExceptions lets the game method's own exception reach command's catch, instead
		// of a TargetInvocationException wrapping it.
		method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	// Stands in for the screen: each active object under its parent, with what it shows.
	static void show () {
		Console.WriteLine (Application.loadedLevelName + " (" + Application.loadedLevel + "), timeScale " + Time.timeScale);
		// Each root object starts a recursive print at a two-space indent; children come from the
		// overload below.
		foreach (GameObject root in Object.FindObjectsOfType (typeof (GameObject)))
			if (root.transform.parent == null)
				show (root.transform, "  ");
	}

	static void show (Transform item, string indent) {
		// describe returns null for component types it does not handle, such as Transform and game
		// scripts, so only readable parts are listed.
		var parts = item.GetComponents<Component> ().Select (describe).Where (p => p != null).ToList ();
		// A position at the origin is left out, so "at" appears only for objects that have been
		// placed.
		if (!item.position.Equals (default (Vector3)))
			parts.Add ("at " + item.position);
		Console.WriteLine (indent + item.gameObject.name + (parts.Count > 0 ? ": " + string.Join (", ", parts) : ""));
		// A child is skipped with its whole subtree when its own activeSelf is false.
		for (int i = 0; i < item.childCount; i++)
			if (item.GetChild (i).gameObject.activeSelf)
				show (item.GetChild (i), indent + "  ");
	}

	static string describe (Component part) {
		switch (part) {
		case Text text:
			return "\"" + text.text + "\"";
		case Slider slider:
			return "slider " + slider.value;
		case Scrollbar bar:
			return "scrollbar " + bar.value;
		case Button button:
			return button.interactable ? "button" : "button (disabled)";
		case AudioSource audio:
			return "audio " + (audio.enabled ? "on" : "off") + (audio.clip ? " " + audio.clip.name : "") + (audio.isPlaying ? ", playing" : "");
		case Animator animator:
			return "animator " + animator.state;
		case Rigidbody body:
			return body.isKinematic ? "kinematic" : "rigidbody";
		}
		return null;
	}

	static GameObject make (string name, GameObject parent = null, bool active = true) {
		var obj = new GameObject (name);
		// With no parent, the ?. passes null, so the object stays at the root; passing false
		// deactivates it right away.
		obj.transform.SetParent (parent?.transform);
		obj.SetActive (active);
		return obj;
	}

	static Text text (string name, GameObject parent, string value = "") {
		var text = make (name, parent).AddComponent<Text> ();
		text.text = value;
		return text;
	}

	static AudioSource audio (string name) {
		return make (name).AddComponent<AudioSource> ();
	}

	static AudioClip clip (string name) {
		return new AudioClip { name = name };
	}

	static void splash () {
		make ("Dorrotor").AddComponent<Dorrotor> ();
		make ("SplashManager").AddComponent<SplashManager> ().anim = make ("Canvas").AddComponent<Animator> ();
	}

	static void startMenu () {
		var music = audio ("Music");
		music.clip = clip ("menu music");
		// The music source starts disabled, so show prints it as "audio off menu music".
		music.enabled = false;
		music.gameObject.AddComponent<MusicManager> ();
		make ("SocailManager").AddComponent<SocailManager> ();
	}

	static void levelSelection () {
		var manager = make ("LevelLockManager").AddComponent<LevelLockManager> ();
		manager.moveSlider = make ("Scrollbar", manager.gameObject).AddComponent<Scrollbar> ();
		// There are nine buttons whose labels start at 2: index i is named "Level " + (i + 2), so
		// buttons[0] is Level 2 and buttons[8] is Level 10. Each button gets a Label text and a
		// Lock child.
		manager.buttons = new GameObject [9];
		for (int i = 0; i < manager.buttons.Length; i++) {
			var button = manager.buttons [i] = make ("Level " + (i + 2), manager.gameObject);
			button.AddComponent<Button> ();
			text ("Label", button, "Level " + (i + 2));
			make ("Lock", button);
		}
	}

	static void loading () {
		var manager = make ("LoadingManager").AddComponent<LoadingManager> ();
		// "level" matches the name of the last build-list entry.
		manager.LevelName = "level";
		manager.loadingText = text ("Text", manager.gameObject, "Loading");
		manager.loadingSlider = make ("Slider", manager.gameObject).AddComponent<Slider> ();
	}

	static void level () {
		var game = make ("GameManager").AddComponent<GameManager> ();
		var timer = make ("TimeManager").AddComponent<TimeManager> ();
		var positions = make ("PlayerPositionManager").AddComponent<PlayerPositionManager> ();
		var trucks = make ("TruckSwitchManager").AddComponent<TruckSwitchManager> ();
		// The level asset, as the engine loads it.
		game.mGameSim = timer.mGameSim = JsonSerializer.Deserialize<ZenviNia> (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "ZenviNia.json")), new JsonSerializerOptions { IncludeFields = true });
		game.mTimeManager = timer;
		game.mTruckSwitchManager = trucks;
		game.mPlayerPosManager = positions;
		timer.mGameManager = positions.mGameManager = game;
		trucks.player = positions;

		var hud = game.canvasss = make ("Canvas", null, false);
		timer.timeText = text ("timeText", hud);
		game.staring = make ("staring", hud);
		game.title = make ("title", hud, false);
		game.arrow = make ("arrow", hud, false);
		game.handbreak = make ("handbreak", hud);
		game.handbreak1 = make ("handbreak1", hud, false);
		game.animated_button = make ("animated_button", hud);
		game.animated_button.AddComponent<Animator> ();
		for (int i = 0; i < 3; i++)
			make ("Part " + i, game.animated_button);

		var menus = make ("Menus");
		game.pauseMenu = make ("pauseMenu", menus);
		game.levelFailedMenu = make ("levelFailedMenu", menus);
		game.levelCompleteMenu = make ("levelCompleteMenu", menus);
		game.cashEarn = text ("cashEarn", game.levelCompleteMenu);
		game.timesUp = make ("timesUp", menus);
		game.objectiveMenu = make ("objectiveMenu", menus);
		game.objText = text ("objText", game.objectiveMenu);
		game.okbotton = make ("okbotton", game.objectiveMenu, false);
		game.skip = make ("skip", menus, false);

		game.buttonSound = audio ("buttonSound");
		game.audioSource = audio ("audioSource");
		game.mAudioSource = audio ("mAudioSource");
		game.bgMusic = clip ("level music");
		game.clicksound = clip ("click");
		game.levelCompleteSound = clip ("level complete");

		// Cameras, spawns and item groups share an index up to 30. Spawn i sits at x = 10i + 10,
		// so Spawn 0 is at (10, 0, 20) and Spawn 30 is at (310, 0, 20).
		game.camera = new GameObject [31];
		positions.playerPositions = new GameObject [31];
		positions.levelItems = new GameObject [31];
		for (int i = 0; i < game.camera.Length; i++) {
			game.camera [i] = make ("Intro camera " + i, null, false);
			positions.playerPositions [i] = make ("Spawn " + i);
			positions.playerPositions [i].transform.position = new Vector3 (10 * i + 10, 0, 20);
			positions.levelItems [i] = make ("Items " + i, null, false);
		}
		game.cam1 = game.camera [0].transform;
		positions.blockOut = make ("blockOut", null, false);
		positions.playerHolder = make ("Trucks");
		// The loop fills the getCar array that TruckSwitchManager already holds. Each inactive
		// truck gets a Rigidbody, a Wheel raised 0.5, and a Body whose suspension refers to that
		// wheel.
		for (int i = 0; i < trucks.getCar.Length; i++) {
			var truck = trucks.getCar [i] = make ("Truck " + i, positions.playerHolder, false);
			truck.AddComponent<Rigidbody> ();
			var wheel = make ("Wheel", truck);
			wheel.transform.localPosition = new Vector3 (0, 0.5f, 0);
			make ("Body", truck).AddComponent<GameSimeSuspension> ().wheel = wheel;
		}
		trucks.CarCam = make ("CarCam", null, false);
		make ("RCCCamera").AddComponent<RCC_Camera> ();
	}
}
