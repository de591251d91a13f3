// Stand-in for the Unity engine, not the engine: objects, components and the scene they live in,
// written from what the scripts in src/ call. No renderer, physics or audio device.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object counts as false, as does null.
		public static implicit operator bool(Object o) {
			return o != null && !o.destroyed;
		}

		// An active copy of a GameObject in the scene: named as the engine names it, same tag, a copy
		// of each component.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name + "(Clone)");
			copy.tag = from.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components) {
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			foreach (Component k in copy.components.ToArray())
				if (k is MonoBehaviour) Engine.Send((MonoBehaviour)k, "Awake");
			return copy;
		}

		// Takes an object out of the scene: Find no longer sees it and its scripts get no messages.
		public static void Destroy(Object o) {
			GameObject g = (GameObject)o;
			g.destroyed = true;
			g.inScene = false;
			Engine.scene.Remove(g);
		}

		// Marks an object to survive Application.LoadLevel.
		public static void DontDestroyOnLoad(Object o) {
			((GameObject)o).keepOnLoad = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true;
		internal bool keepOnLoad;

		// A new object is put into the scene.
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.scene.Add(this);
		}

		public bool activeInHierarchy {
			get { return active; }
		}

		public void SetActive(bool value) {
			active = value;
		}

		// The first active object in the scene with exactly that name, or null.
		public static GameObject Find(string name) {
			return Engine.scene.Find(g => g.active && g.name == name);
		}

		public Component GetComponent(System.Type type) {
			return components.Find(c => type.IsInstanceOfType(c));
		}

		// Host surface: adds a component; a script on an object in the scene gets Awake at once.
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (inScene && c is MonoBehaviour) Engine.Send(c as MonoBehaviour, "Awake");
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Light light { get { return (Light)GetComponent(typeof(Light)); } }

		// The active state of the component's object.
		public bool active {
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public Component GetComponent(System.Type type) {
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		// The x axis turned by rotation.
		public Vector3 right {
			get {
				Quaternion q = rotation;
				return new Vector3(1 - 2 * (q.y * q.y + q.z * q.z), 2 * (q.x * q.y + q.w * q.z), 2 * (q.x * q.z - q.w * q.y));
			}
		}
	}
}
