// Stand-in for the game engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), not the
// engine itself: plain objects, a frame loop and PlayerPrefs in a small file, with only the members
// that the scripts and the host call. Application.buildList and Application.runFrame are the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Only a GameObject can be destroyed in this stub, because passing a component fails the
		/// cast, whereas Unity removes just that component.
		/// </summary>
		public static void Destroy (Object obj) {
			Application.destroyQueue.Add ((GameObject)obj);
		}

		/// <summary>
		/// The argument is cast to GameObject, so passing a component fails here, whereas Unity
		/// keeps the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		public static T FindObjectOfType<T> () where T : Object {
			return (T)FindObjectOfType (typeof (T));
		}

		public static Object FindObjectOfType (Type type) {
			return FindObjectsOfType (type).FirstOrDefault ();
		}

		public static Object[] FindObjectsOfType (Type type) {
			return GameObject.all.Where (o => o.activeInHierarchy)
				.SelectMany (o => o.components.Prepend<Object> (o)).Where (type.IsInstanceOfType).ToArray ();
		}
	}

	public class GameObject : Object {

		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			all.Add (this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
			Application.awake (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			Application.awake (this);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return all.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> () {
			return gameObject.components.OfType<T> ().ToArray ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool awoken, started;

		// Messages such as Awake, Start and Update are private methods found by name.
		internal void send (string message) {
			GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		public void Invoke (string methodName, float time) {
			Application.invokes.Add ((this, methodName, Time.time + time, Application.frame));
		}

		public void StartCoroutine (IEnumerator routine) {
			Application.resume (this, routine);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component {

		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation;

		public Transform parent { get; private set; }

		public int childCount {
			get { return children.Count; }
		}

		/// <summary>
		/// Only the parent's position is added. Unity also applies the parent's rotation and scale,
		/// which this stub ignores.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public void SetParent (Transform value) {
			parent?.children.Remove (this);
			parent = value;
			value?.children.Add (this);
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString () {
			return FormattableString.Invariant ($"({x}, {y}, {z})");
		}
	}

	public struct Quaternion {

		public Vector3 eulerAngles;

		/// <summary>
		/// The three angles are stored exactly as given. Unity builds a real rotation, and its
		/// eulerAngles come back normalized to the 0 to 360 range.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public class Animator : Behaviour {

		// The state that Play last started.
		public string state;

		/// <summary>
		/// Only the state name is recorded and no animation plays, unlike Unity's Animator.
		/// </summary>
		public void Play (string stateName) {
			state = stateName;
		}
	}

	public class AudioSource : Behaviour {

		public AudioClip clip;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}

		/// <summary>
		/// The clip argument is ignored and only isPlaying is set, whereas Unity plays the given
		/// clip. Here isPlaying never goes back to false.
		/// </summary>
		public void PlayOneShot (AudioClip clip) {
			isPlaying = true;
		}
	}

	public class AudioClip : Object { }

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class ScriptableObject : Object { }

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) { }
	}

	public class CreateAssetMenuAttribute : Attribute { }

	/// <summary>
	/// This class is empty here, unlike Unity's Random, which has members such as Range and value.
	/// </summary>
	public static class Random { }

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
		internal int level;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.WriteLine (message);
		}
	}

	public static class PlayerPrefs {

		/// <summary>
		/// Values live in a tab-separated text file that every set rewrites at once. Unity keeps
		/// them in memory until Save is called or the game quits.
		/// </summary>
		const string path = "playerprefs.txt";

		static Dictionary<string, string> load () {
			return File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('\t', 2)).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();
		}

		public static int GetInt (string key) {
			return load ().TryGetValue (key, out var value) ? int.Parse (value) : 0;
		}

		public static string GetString (string key) {
			return load ().TryGetValue (key, out var value) ? value : "";
		}

		public static void SetInt (string key, int value) {
			SetString (key, value.ToString ());
		}

		public static void SetString (string key, string value) {
			var values = load ();
			values [key] = value;
			File.WriteAllLines (path, values.Select (p => p.Key + "\t" + p.Value));
		}
	}

	public static class Application {

		// The host's part: the scenes in build order, each with what builds it.
		public static (string name, Action build)[] buildList;
		public static int loadedLevel = -1;
		public static string loadedLevelName;
		public static event Action quitting;

		internal static int frame;
		internal static List<GameObject> destroyQueue = new List<GameObject> ();
		internal static List<(MonoBehaviour owner, string method, float time, int frame)> invokes = new List<(MonoBehaviour, string, float, int)> ();
		internal static List<(MonoBehaviour owner, IEnumerator routine, float until)> coroutines = new List<(MonoBehaviour, IEnumerator, float)> ();
		static bool building;
		static int nextLevel = -1;
		static AsyncOperation loading;

		public static void LoadLevel (string name) {
			LoadLevel (buildIndex (name));
		}

		public static void LoadLevel (int index) {
			nextLevel = index;
		}

		public static AsyncOperation LoadLevelAsync (string name) {
			return loading = new AsyncOperation { level = buildIndex (name) };
		}

		static int buildIndex (string name) {
			return Array.FindIndex (buildList, s => s.name == name);
		}

		/// <summary>
		/// The link is printed to the console instead of being opened, as Unity would open it.
		/// </summary>
		public static void OpenURL (string url) {
			Console.WriteLine (url);
		}

		// Ends the game: every object goes, and the host is told to stop.
		public static void Quit () {
			GameObject.all.ToList ().ForEach (destroy);
			nextLevel = -1;
			loading = null;
			quitting?.Invoke ();
		}

		// The host's part: one frame of step seconds.
		public static void runFrame (float step) {
			frame++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			if (loading != null && loading.progress < 0.9f)
				loading.progress = Math.Min (0.9f, loading.progress + 0.3f);
			else if (loading != null && loading.allowSceneActivation) {
				loading.progress = 1;
				loading.isDone = true;
				nextLevel = loading.level;
			}

			var behaviours = GameObject.all.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (var behaviour in behaviours.Where (b => !b.started).ToList ())
				if (running (behaviour)) {
					behaviour.started = true;
					behaviour.send ("Start");
				}
			foreach (var behaviour in behaviours)
				if (behaviour.started && running (behaviour))
					behaviour.send ("Update");

			foreach (var call in invokes.Where (c => c.frame < frame && c.time <= Time.time).ToList ()) {
				invokes.Remove (call);
				if (call.owner)
					call.owner.send (call.method);
			}
			foreach (var coroutine in coroutines.ToList ()) {
				var operation = coroutine.routine.Current as AsyncOperation;
				if (!coroutine.owner)
					coroutines.Remove (coroutine);
				else if (coroutine.until <= Time.time && (operation == null || operation.isDone)) {
					coroutines.Remove (coroutine);
					resume (coroutine.owner, coroutine.routine);
				}
			}

			destroyQueue.ForEach (destroy);
			destroyQueue.Clear ();
			if (nextLevel >= 0) {
				GameObject.all.Where (o => !o.kept && o.transform.parent == null).ToList ().ForEach (destroy);
				loadedLevel = nextLevel;
				loadedLevelName = buildList [loadedLevel].name;
				nextLevel = -1;
				loading = null;
				building = true;
				buildList [loadedLevel].build ();
				building = false;
				GameObject.all.Where (o => o.transform.parent == null).ToList ().ForEach (awake);
			}
		}

		static bool running (MonoBehaviour behaviour) {
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		// Awake runs once, when an object is first active outside a scene's building.
		internal static void awake (GameObject obj) {
			if (building || !obj.activeInHierarchy)
				return;
			foreach (var behaviour in obj.components.OfType<MonoBehaviour> ().Where (b => !b.awoken).ToList ()) {
				behaviour.awoken = true;
				behaviour.send ("Awake");
			}
			obj.transform.children.Select (c => c.gameObject).ToList ().ForEach (awake);
		}

		// Runs a coroutine to its next yield, then waits on what it yielded.
		internal static void resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ())
				coroutines.Add ((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static void destroy (GameObject obj) {
			obj.transform.children.Select (c => c.gameObject).ToList ().ForEach (destroy);
			obj.transform.SetParent (null);
			obj.destroyed = true;
			obj.components.ForEach (c => c.destroyed = true);
			GameObject.all.Remove (obj);
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		public static void LoadScene (string sceneName) {
			Application.LoadLevel (sceneName);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Slider : Behaviour {

		float mValue;

		public float value {
			get { return mValue; }
			set { mValue = Math.Clamp (value, 0, 1); }
		}
	}

	public class Scrollbar : Behaviour {

		float mValue;

		public float value {
			get { return mValue; }
			set { mValue = Math.Clamp (value, 0, 1); }
		}
	}
}
