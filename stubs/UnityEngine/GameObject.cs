// Stand-in for Unity's engine (UnityEngine): GameObject (name, tag, active state, components, lookups, SendMessage).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public sealed class GameObject : Object {

		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keepOnLoad;		// DontDestroyOnLoad (set on the root)
		string tagValue = "Untagged";
		Transform transformValue;

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			transformValue = (Transform)Attach(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform {
			get { return transformValue; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public string tag {
			get { return tagValue; }
			// Any string is accepted as a tag in this stub, unlike Unity, which throws a
			// UnityException when the tag is not defined in the Tag Manager.
			set { tagValue = value; }
		}

		public bool activeSelf {
			get { return activeSelfValue; }
		}

		// Active itself and all its parents.
		public bool activeInHierarchy {
			get {
				if (!activeSelfValue)
					return false;
				Transform parent = transformValue.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value) {
			if (activeSelfValue == value)
				return;
			bool before = activeInHierarchy;
			activeSelfValue = value;
			if (before != activeInHierarchy)
				Engine.ActiveChanged(this);
		}

		// Creates a component without waking it.
		internal Component Attach(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type componentType) {
			Component c = Attach(componentType);
			if (c is MonoBehaviour)
				Engine.Refresh((MonoBehaviour)c);
			return c;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T)
					return (T)c;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T)
					found.Add((T)c);
			}
			return found.ToArray();
		}

		// The Unity-4 shortcuts.
		public Collider collider {
			get { return GetComponent<Collider>(); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		// Calls the method of that name (private ones and those of base classes too) on every script of
		// the object. A method without parameters accepts a call with an argument.
		public void SendMessage(string methodName) {
			Deliver(methodName, null, true);
		}

		public void SendMessage(string methodName, object value) {
			Deliver(methodName, value, true);
		}

		internal void Deliver(string methodName, object value, bool requireReceiver) {
			if (destroyed || !activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed)
					continue;
				MethodInfo method = Engine.FindMethod(mb.GetType(), methodName);
				if (method == null)
					continue;
				received = true;
				Engine.Call(mb, method, value);
			}
			if (!received && requireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Lookups see active objects only.
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.ActiveObjects()) {
				if (go.name == name)
					return go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag) {
			return FindGameObjectWithTag(tag);
		}

		/// <summary>
		/// A tag that is not defined just matches nothing and gives null in this stub, unlike
		/// Unity, which throws a UnityException for it.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject go in Engine.ActiveObjects()) {
				if (go.tag == tag)
					return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.ActiveObjects()) {
				if (go.tag == tag)
					found.Add(go);
			}
			return found.ToArray();
		}
	}
}
