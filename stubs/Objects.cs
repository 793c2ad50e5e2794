// Stand-in for the Unity 4 engine (UnityEngine): objects, components and behaviours, written from what
// Zombie Racer's scripts and its example call. No drawing, no sound, no physics solver.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) {
			return o != null && !o.destroyed;
		}

		// Copies the whole object, its children and components; references that led inside the original lead to the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(map);
			copy.name = source.name + "(Clone)";
			foreach (Component c in map.Values.OfType<MonoBehaviour>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Repoint(f.GetValue(c), map));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The copy is always made active, which wakes its behaviours, even when the original
			// is inactive. Unity's copy keeps the original's active state.
			copy.activeSelf = false;
			copy.SetActive(true);
			return map[original];
		}

		static object Repoint(object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			if (o != null && map.ContainsKey(o))
				return map[o];
			Array a = value as Array;
			if (a == null || !typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
				return value;
			a = (Array)a.Clone();
			for (int i = 0; i < a.Length; i++)
				a.SetValue(Repoint(a.GetValue(i), map), i);
			return a;
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t) {
			Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object obj) {
			(obj as GameObject ?? ((Component)obj).gameObject).keep = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Component {
			return Engine.components.OfType<T>().Where(c => !c.destroyed && c.gameObject.activeInHierarchy).ToArray();
		}
	}

	public sealed class GameObject : Object {
		/// <summary>
		/// Any string is accepted as a tag, unlike Unity, which throws for a tag not defined in its
		/// tag manager.
		/// </summary>
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal bool keep;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		internal IEnumerable<GameObject> Tree() {
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}

		public void SetActive(bool value) {
			List<GameObject> tree = Tree().ToList();
			List<bool> was = tree.Select(g => g.activeInHierarchy).ToList();
			activeSelf = value;
			for (int i = 0; i < tree.Count; i++)
				if (was[i] != tree[i].activeInHierarchy)
					foreach (Behaviour b in tree[i].components.OfType<Behaviour>().ToList())
						if (value)
							Engine.Wake(b);
						else if (b.enabled)
							Engine.Send(b, "OnDisable");
		}

		public static GameObject Find(string name) {
			// Matches the whole name only, unlike Unity, which also takes a path of names split by
			// slashes.
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new() {
			foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null)
					Attach((Component)Activator.CreateInstance(r.type));
			return (T)Attach(new T());
		}

		Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			Engine.components.Add(c);
			if (c is Behaviour && activeInHierarchy)
				Engine.Wake((Behaviour)c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		Component GetComponent(Type t) {
			return components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed);
		}

		internal GameObject Copy(Dictionary<Object, Object> map) {
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			foreach (Component c in components.Where(c => !(c is Transform))) {
				Component clone = c.Clone();
				map[c] = clone;
				copy.Attach(clone);
			}
			foreach (Transform child in transform.children) {
				GameObject cc = child.gameObject.Copy(map);
				Vector3 local = cc.transform.localPosition;
				cc.transform.parent = copy.transform;
				cc.transform.localPosition = local;
			}
			return copy;
		}

		internal void Remove() {
			foreach (GameObject g in Tree().ToList()) {
				if (g.activeInHierarchy)
					foreach (Behaviour b in g.components.OfType<Behaviour>())
						if (b.enabled && b.awoken)
							Engine.Send(b, "OnDisable");
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			transform.parent = null;
			Engine.objects.RemoveAll(g => g.destroyed);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone() {
			// A shallow copy, so arrays holding no Objects, such as int or string arrays, are
			// shared by the original and the copy. Unity copies serialized fields by value.
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		bool on = true;
		internal bool awoken, started;

		public bool enabled {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				if (awoken && gameObject.activeInHierarchy)
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal override Component Clone() {
			var b = (Behaviour)base.Clone();
			b.awoken = b.started = false;
			return b;
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>(this, new KeyValuePair<string, float>(methodName, Time.time + time)));
		}

		public void StartCoroutine(System.Collections.IEnumerator routine) {
			// Each yield waits one frame, whatever it yields. In Unity, WaitForSeconds and other
			// yield instructions set the wait.
			if (routine.MoveNext())
				Engine.coroutines.Add(new KeyValuePair<MonoBehaviour, System.Collections.IEnumerator>(this, routine));
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal Type type;

		public RequireComponent(Type type) {
			this.type = type;
		}
	}
}
