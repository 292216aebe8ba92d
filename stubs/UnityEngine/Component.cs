// Stand-in for Unity's engine (UnityEngine): Component, Behaviour and MonoBehaviour (coroutines, Invoke, the Unity-4 shortcuts).
using System.Collections;
using System.Reflection;

namespace UnityEngine {

	public class Component : Object {

		internal GameObject owner;

		public GameObject gameObject {
			get { return owner; }
		}

		public Transform transform {
			get { return owner.transform; }
		}

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		/// <summary>
		/// Read-only in this stub, unlike Unity, where a tag can also be assigned.
		/// </summary>
		public string tag {
			get { return owner.tag; }
		}

		public T GetComponent<T>() where T : Component {
			return owner.GetComponent<T>();
		}

		public void SendMessage(string methodName) {
			owner.SendMessage(methodName);
		}

		// The Unity-4 shortcuts.
		public Collider collider {
			get { return owner.GetComponent<Collider>(); }
		}

		public Rigidbody rigidbody {
			get { return owner.GetComponent<Rigidbody>(); }
		}

		public Camera camera {
			get { return owner.GetComponent<Camera>(); }
		}

		public AudioSource audio {
			get { return owner.GetComponent<AudioSource>(); }
		}
	}

	public class Behaviour : Component {

		internal bool enabledValue = true;

		// A script that is switched on or off gets OnEnable / OnDisable; a disabled script gets no Update.
		public bool enabled {
			get { return enabledValue; }
			set {
				if (enabledValue == value)
					return;
				enabledValue = value;
				if (this is MonoBehaviour)
					Engine.Refresh((MonoBehaviour)this);
			}
		}
	}

	public class MonoBehaviour : Behaviour {

		internal bool awoken;
		internal bool live;		// OnEnable sent and OnDisable not yet
		internal bool started;

		public static void print(object message) {
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName) {
			MethodInfo method = Engine.FindMethod(GetType(), methodName);
			if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType)) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = (IEnumerator)Engine.Call(this, method, null);
			if (routine == null)
				return null;
			return Engine.StartCoroutine(this, routine, methodName);
		}

		/// <summary>
		/// Only the by-name form exists in this stub; Unity also stops a coroutine given its
		/// IEnumerator or Coroutine.
		/// </summary>
		public void StopCoroutine(string methodName) {
			Engine.StopCoroutines(this, methodName);
		}

		public void StopAllCoroutines() {
			Engine.StopCoroutines(this, null);
		}

		public void Invoke(string methodName, float time) {
			Engine.Invoke(this, methodName, time);
		}

		public void CancelInvoke(string methodName) {
			Engine.CancelInvoke(this, methodName);
		}
	}
}
