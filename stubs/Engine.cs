// Stand-in for the Unity 4 engine (UnityEngine): the frame loop, messages, levels and box contacts that the
// host (the example) drives. A frame is 0.02 s times Time.timeScale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>> invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>>();
		internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();
		static Action[] levels;
		internal static int pending = -1;

		// The host hands in the level builders, as Unity's build settings list the scenes, and level 0 is loaded.
		public static void Start(params Action[] levelBuilders) {
			objects.ToList().ForEach(g => g.Remove());
			components.Clear();
			destroys.Clear();
			invokes.Clear();
			coroutines.Clear();
			touching.Clear();
			Time.timeScale = 1;
			Time.time = 0;
			levels = levelBuilders;
			Load(0);
		}

		static void Load(int level) {
			foreach (GameObject g in objects.Where(g => !g.keep && g.transform.parent == null).ToList())
				g.Remove();
			pending = -1;
			Application.loadedLevel = level;
			levels[level]();
		}

		/// <summary>
		/// Runs one FixedUpdate per Update, whereas Unity may run several or none in a frame, as
		/// elapsed time requires.
		/// </summary>
		public static void Frame() {
			Time.time += Time.deltaTime;
			foreach (Behaviour b in Live(false).Where(b => !b.started).ToList()) {
				b.started = true;
				Send(b, "Start");
			}
			if (Time.timeScale > 0) {
				Broadcast("FixedUpdate");
				Step();
			}
			Broadcast("Update");
			foreach (var c in coroutines.ToList())
				if (c.Key.destroyed || !c.Value.MoveNext())
					coroutines.Remove(c);
			Broadcast("LateUpdate");
			foreach (var i in invokes.Where(i => i.Value.Value <= Time.time).ToList()) {
				invokes.Remove(i);
				if (!i.Key.destroyed)
					Send(i.Key, i.Value.Key);
			}
			GUI.drawn.Clear();
			Broadcast("OnGUI");
			foreach (var d in destroys.Where(d => d.Value <= Time.time).ToList()) {
				destroys.Remove(d);
				if (d.Key is GameObject && !d.Key.destroyed)
					((GameObject)d.Key).Remove();
				d.Key.destroyed = true;
			}
			components.RemoveAll(c => c.destroyed);
			if (pending >= 0)
				Load(pending);
		}

		// Only enabled behaviours of active objects get messages; this is asked again as each is called, since a call may change it.
		static bool Listens(Behaviour b) {
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static IEnumerable<Behaviour> Live(bool started) {
			return components.OfType<MonoBehaviour>().Where(b => Listens(b) && (b.started || !started));
		}

		static void Broadcast(string message) {
			foreach (Behaviour b in Live(true).ToList())
				if (Listens(b))
					Send(b, message);
		}

		internal static void Wake(Behaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled)
				Send(b, "OnEnable");
		}

		// Calls the method of that name, private ones too, as Unity's messages do; an exception is printed and the frame goes on.
		internal static void Send(Component c, string message, object arg = null) {
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
		}

		static void SendAll(GameObject g, string message, object arg) {
			foreach (Behaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (Listens(b))
					Send(b, message, arg);
		}

		// Moves every rigidbody that is not kinematic, then tells the boxes that begin to overlap.
		static void Step() {
			foreach (Rigidbody r in components.OfType<Rigidbody>().Where(r => !r.isKinematic && r.gameObject.activeInHierarchy).ToList())
				r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
			List<BoxCollider> boxes = components.OfType<BoxCollider>().Where(b => !b.destroyed && b.gameObject.activeInHierarchy).ToList();
			var now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					// Only the Enter messages are sent here. Unity also sends Stay and Exit
					// messages, which this stub never does.
					if ((a.rigidbody == null && b.rigidbody == null) || !a.Overlaps(b))
						continue;
					var pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair))
						continue;
					if (a.isTrigger || b.isTrigger) {
						SendAll(a.gameObject, "OnTriggerEnter", b);
						SendAll(b.gameObject, "OnTriggerEnter", a);
					}
					else {
						SendAll(a.gameObject, "OnCollisionEnter", new Collision(b, a));
						SendAll(b.gameObject, "OnCollisionEnter", new Collision(a, b));
					}
				}
			touching = now;
		}
	}

	public static class Application {
		public static int loadedLevel;
		public static string persistentDataPath = ".";

		public static void LoadLevel(int index) {
			Engine.pending = index;
		}

		/// <summary>
		/// Loads the level at the end of the current Frame, like LoadLevel, and the AsyncOperation
		/// it gives has no members. Unity's loads in the background and reports progress.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(int index) {
			LoadLevel(index);
			return new AsyncOperation();
		}

		/// <summary>
		/// Only prints the address, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL " + url);
		}
	}

	public class AsyncOperation {
	}

	public static class Time {
		public static float timeScale = 1;
		internal static float time;

		/// <summary>
		/// Always 0.02 s times timeScale, unlike Unity, where it is the measured length of the last
		/// frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
