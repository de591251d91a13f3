// Stand-in for the Unity engine, not the engine: the host's part. A host (the example, a test)
// builds a level in code, then reports frames, keys and trigger contacts; no physics is rebuilt.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();

		class Coroutine {
			public MonoBehaviour script;
			public IEnumerator routine;
			public float due;
		}

		// One frame: Input and Time, Start on each script not yet started, Update on every live
		// script, the coroutines that are due, then OnGUI.
		public static void Frame(float deltaTime, params string[] keysHeld) {
			Input.Next(keysHeld);
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour s in Scripts())
				if (Live(s) && started.Add(s)) Send(s, "Start");
			foreach (MonoBehaviour s in Scripts())
				if (Live(s)) Send(s, "Update");
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.due > Time.time) continue;
				coroutines.Remove(c);
				if (c.script.gameObject.inScene) Resume(c.script, c.routine);
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour s in Scripts())
				if (Live(s)) Send(s, "OnGUI");
		}

		// Trigger contacts the host reports: scripts on a's object get the message with b, those on
		// b's object with a. A disabled collider, or one on an inactive object, takes no part.
		public static void Enter(Collider a, Collider b) { Contact("OnTriggerEnter", a, b); }
		public static void Stay(Collider a, Collider b) { Contact("OnTriggerStay", a, b); }
		public static void Exit(Collider a, Collider b) { Contact("OnTriggerExit", a, b); }

		static void Contact(string message, Collider a, Collider b) {
			if (!Touching(a) || !Touching(b)) return;
			List<MonoBehaviour> toA = Scripts(a.gameObject), toB = Scripts(b.gameObject);
			foreach (MonoBehaviour s in toA)
				if (a.gameObject.inScene) Send(s, message, b);
			foreach (MonoBehaviour s in toB)
				if (b.gameObject.inScene) Send(s, message, a);
		}

		static bool Touching(Collider c) {
			return c.enabled && c.gameObject.inScene && c.gameObject.active;
		}

		// A GameObject outside the scene, as a prefab asset is: it can be instantiated.
		public static GameObject Prefab(string name) {
			GameObject g = new GameObject(name);
			scene.Remove(g);
			g.inScene = false;
			return g;
		}

		// An empty scene, time 0, no keys held.
		public static void Clear() {
			scene.Clear();
			started.Clear();
			coroutines.Clear();
			Input.Next(new string[0]);
			Input.Next(new string[0]);
			Time.time = Time.deltaTime = 0;
			GUI.drawn.Clear();
			Application.loadedLevelName = "";
		}

		static bool Live(MonoBehaviour s) {
			return s.enabled && s.gameObject.inScene && s.gameObject.active;
		}

		static List<MonoBehaviour> Scripts(GameObject g) {
			return g.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c);
		}

		static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject g in scene.ToArray()) all.AddRange(Scripts(g));
			return all;
		}

		// A message is found by name on the script; one that returns IEnumerator runs as a coroutine.
		internal static void Send(MonoBehaviour script, string message, params object[] args) {
			MethodInfo m = script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null) return;
			IEnumerator routine = m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
			if (routine != null) Resume(script, routine);
		}

		static void Resume(MonoBehaviour script, IEnumerator routine) {
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			coroutines.Add(new Coroutine { script = script, routine = routine, due = Time.time + (wait != null ? wait.seconds : 0) });
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public enum KeyCode { F, LeftArrow, RightArrow, Space }

	// The keys of the current frame, by name ("f", "left", "right", "space", "a", ...).
	public static class Input {
		static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>();

		internal static void Next(string[] keys) {
			last = held;
			held = new HashSet<string>(keys);
		}

		static string Name(KeyCode key) {
			return key == KeyCode.LeftArrow ? "left" : key == KeyCode.RightArrow ? "right" : key.ToString().ToLower();
		}

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		// True in the frame a key starts being held.
		public static bool GetKeyDown(string name) { return held.Contains(name) && !last.Contains(name); }
		// True in the frame after a key is let go.
		public static bool GetKeyUp(string name) { return last.Contains(name) && !held.Contains(name); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }
	}

	public static class Time {
		// The sum of the frames' deltaTime.
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		// No scene files exist: every object not marked DontDestroyOnLoad leaves the scene.
		public static void LoadLevel(string name) {
			foreach (GameObject g in Engine.scene.ToArray())
				if (!g.keepOnLoad) Object.Destroy(g);
			loadedLevelName = name;
		}
	}

	// Groups nest and clip: a Box is drawn at its rect moved by the enclosing groups and cut to them.
	public static class GUI {
		public static readonly List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>>();
		static List<Rect> groups = new List<Rect>();	// each group's place on screen, uncut

		static Rect Moved(Rect r) {
			Rect g = groups.Count == 0 ? new Rect() : groups[groups.Count - 1];
			return new Rect(g.x + r.x, g.y + r.y, r.width, r.height);
		}

		public static void BeginGroup(Rect position) { groups.Add(Moved(position)); }
		public static void EndGroup() { groups.RemoveAt(groups.Count - 1); }

		public static void Box(Rect position, Texture image) {
			Rect r = Moved(position);
			foreach (Rect g in groups) {
				float x = System.Math.Max(r.x, g.x), y = System.Math.Max(r.y, g.y);
				float right = System.Math.Min(r.x + r.width, g.x + g.width), bottom = System.Math.Min(r.y + r.height, g.y + g.height);
				r = new Rect(x, y, System.Math.Max(0, right - x), System.Math.Max(0, bottom - y));
			}
			drawn.Add(new KeyValuePair<Rect, Texture>(r, image));
		}
	}
}
