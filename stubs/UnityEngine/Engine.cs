// Stand-in for Unity's engine (UnityEngine): the player loop that the console start (example/) drives — scene loading,
// the frame, the script life cycle, messages, coroutines, Invoke and Destroy — and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction {
	}

	// A running coroutine; yielding it waits until it has finished.
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal string methodName;
		internal Stack<IEnumerator> routines = new Stack<IEnumerator>();
		internal bool done;
		internal object waitingFor;		// what it yielded last
		internal int yieldFrame;
		internal float resumeTime;
	}

	public static class Engine {

		class Invocation {
			internal MonoBehaviour owner;
			internal MethodInfo method;
			internal float time;
		}

		public static Action<string> SceneBuilder;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static int holdWake;		// while above 0 new scripts wait for their Awake
		static string loadedScene = "";
		static string levelToLoad;
		static bool quitRequested;
		static int frame;
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Invocation> invocations = new List<Invocation>();
		static List<Object> destroyQueue = new List<Object>();
		static Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		public static string LoadedScene {
			get { return loadedScene; }
		}

		public static bool QuitRequested {
			get { return quitRequested; }
		}

		internal static void RequestQuit() {
			quitRequested = true;
		}

		internal static void RequestLoad(string name) {
			levelToLoad = name;
		}

		public static List<GameObject> AllObjects() {
			return new List<GameObject>(objects);
		}

		internal static List<GameObject> ActiveObjects() {
			List<GameObject> active = new List<GameObject>();
			foreach (GameObject go in objects) {
				if (go.activeInHierarchy)
					active.Add(go);
			}
			return active;
		}

		// Destroys every object not kept by DontDestroyOnLoad, then builds the named scene. The new objects'
		// scripts get Awake and OnEnable once the whole scene is built, as when Unity loads a scene.
		public static void LoadScene(string name) {
			foreach (GameObject go in objects.ToArray()) {
				if (!go.transform.Root().gameObject.keepOnLoad)
					DestroyNow(go);
			}
			loadedScene = name;
			holdWake++;
			try {
				if (SceneBuilder != null)
					SceneBuilder(name);
			} finally {
				holdWake--;
			}
			foreach (GameObject go in objects.ToArray())
				Wake(go);
		}

		public static void Reset() {
			// The run ends as in Unity (OnDisable, OnDestroy), so scripts let go of static events (chat callbacks).
			foreach (GameObject o in objects.ToArray())
				DestroyNow(o);
			// Forgotten objects are gone, as in a new process: they compare equal to null.
			foreach (GameObject o in objects) {
				foreach (Component c in o.components)
					c.destroyed = true;
				o.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			invocations.Clear();
			destroyQueue.Clear();
			holdWake = 0;
			loadedScene = "";
			levelToLoad = null;
			quitRequested = false;
			frame = 0;
			Time.Reset();
			Physics.Reset();
		}

		// One frame of dt seconds.
		public static void Frame(float dt) {
			frame++;
			Time.Advance(dt);
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.live && !mb.started) {
					mb.started = true;
					Send(mb, "Start", null);
				}
			}
			SendToStarted("Update");
			RunCoroutines(false);
			RunInvocations();
			SendToStarted("LateUpdate");
			Physics.Step();
			RunCoroutines(true);
			SendToStarted("OnGUI");
			RunDestroys();
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				LoadScene(name);
			}
		}

		public static void ApplicationPause(bool paused) {
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.awoken && mb.gameObject.activeInHierarchy)
					Send(mb, "OnApplicationPause", paused);
			}
		}

		public static void ApplicationQuit() {
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.awoken)
					Send(mb, "OnApplicationQuit", null);
			}
		}

		static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects) {
				foreach (Component c in go.components) {
					if (c is MonoBehaviour)
						all.Add((MonoBehaviour)c);
				}
			}
			return all;
		}

		static void SendToStarted(string message) {
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.live && mb.started)
					Send(mb, message, null);
			}
		}

		// ---- life cycle ----

		// Brings a script in line with its object's state: Awake once when the object is first active,
		// OnEnable / OnDisable as it becomes active-and-enabled or stops being so. Deactivation stops its coroutines.
		internal static void Refresh(MonoBehaviour mb) {
			bool active = !mb.destroyed && mb.gameObject.activeInHierarchy;
			if (!active)
				StopCoroutines(mb, null);
			if (active && !mb.awoken) {
				if (holdWake > 0)
					return;
				mb.awoken = true;
				Send(mb, "Awake", null);
				active = !mb.destroyed && mb.gameObject.activeInHierarchy;
			}
			bool live = active && mb.enabled && mb.awoken;
			if (live && !mb.live) {
				mb.live = true;
				Send(mb, "OnEnable", null);
			} else if (!live) {
				Disable(mb);
			}
		}

		internal static void Wake(GameObject go) {
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour)
					Refresh((MonoBehaviour)c);
			}
		}

		// The object and those below it (with activeOnly, those that follow its state).
		static void Below(GameObject go, List<GameObject> list, bool activeOnly) {
			list.Add(go);
			foreach (Transform child in go.transform) {
				if (!activeOnly || child.gameObject.activeSelf)
					Below(child.gameObject, list, activeOnly);
			}
		}

		internal static void ActiveChanged(GameObject go) {
			List<GameObject> list = new List<GameObject>();
			Below(go, list, true);
			foreach (GameObject o in list)
				Wake(o);
		}

		// ---- messages ----

		// A method of that name on the type or a base class, private ones included (0 or 1 parameter).
		internal static MethodInfo FindMethod(Type type, string name) {
			Dictionary<string, MethodInfo> methods;
			if (!methodCache.TryGetValue(type, out methods)) {
				methods = new Dictionary<string, MethodInfo>();
				methodCache[type] = methods;
			}
			MethodInfo found;
			if (methods.TryGetValue(name, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					int count = m.GetParameters().Length;
					if (m.Name == name && count <= 1 && !m.IsGenericMethodDefinition && (found == null || count == 0))
						found = m;
				}
			}
			methods[name] = found;
			return found;
		}

		internal static void Send(MonoBehaviour mb, string message, object value) {
			MethodInfo method = FindMethod(mb.GetType(), message);
			if (method != null)
				Call(mb, method, value);
		}

		// Calls a script's method; an exception is logged and the frame goes on, as in Unity.
		internal static object Call(MonoBehaviour mb, MethodInfo method, object value) {
			try {
				return method.Invoke(mb, method.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			} catch (ArgumentException e) {
				Debug.LogException(e);
			}
			return null;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName) {
			if (!mb.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = mb;
			c.methodName = methodName;
			c.routines.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour mb, string methodName) {
			foreach (Coroutine c in coroutines) {
				if (c.owner == mb && (methodName == null || c.methodName == methodName))
					c.done = true;
			}
		}

		// Runs the coroutine to its next yield. A yielded IEnumerator runs inside it to its end first.
		static void Step(Coroutine c) {
			while (!c.done) {
				IEnumerator routine = c.routines.Peek();
				bool more;
				try {
					more = routine.MoveNext();
				} catch (Exception e) {
					Debug.LogException(e);
					c.done = true;
					return;
				}
				if (c.done)
					return;
				if (!more) {
					c.routines.Pop();
					if (c.routines.Count == 0)
						c.done = true;
					continue;
				}
				object yielded = routine.Current;
				if (yielded is IEnumerator) {
					c.routines.Push((IEnumerator)yielded);
					continue;
				}
				c.waitingFor = yielded;
				c.yieldFrame = frame;
				if (yielded is WaitForSeconds)
					c.resumeTime = Time.time + ((WaitForSeconds)yielded).seconds;
				return;
			}
		}

		static bool Due(Coroutine c, bool endOfFrame) {
			if (c.waitingFor is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame)
				return false;
			if (c.waitingFor is Coroutine)
				return ((Coroutine)c.waitingFor).done;
			if (c.yieldFrame >= frame)
				return false;
			return !(c.waitingFor is WaitForSeconds) || Time.time >= c.resumeTime;
		}

		static void RunCoroutines(bool endOfFrame) {
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.done && Due(c, endOfFrame))
					Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- Invoke ----

		internal static void Invoke(MonoBehaviour mb, string methodName, float time) {
			MethodInfo method = FindMethod(mb.GetType(), methodName);
			if (method == null) {
				Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			Invocation i = new Invocation();
			i.owner = mb;
			i.method = method;
			i.time = Time.time + time;
			invocations.Add(i);
		}

		internal static void CancelInvoke(MonoBehaviour mb, string methodName) {
			invocations.RemoveAll(i => i.owner == mb && i.method.Name == methodName);
		}

		// Due calls run also on inactive objects, as in Unity.
		static void RunInvocations() {
			foreach (Invocation i in invocations.ToArray()) {
				if (Time.time >= i.time && invocations.Remove(i))
					Call(i.owner, i.method, null);
			}
		}

		// ---- Destroy ----

		internal static void QueueDestroy(Object obj) {
			if ((object)obj == null)
				return;
			if (obj is Transform) {
				Debug.LogError("Destroying the transform component is not allowed.");
				return;
			}
			if (!destroyQueue.Contains(obj))
				destroyQueue.Add(obj);
		}

		static void RunDestroys() {
			while (destroyQueue.Count > 0) {
				Object obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (obj is GameObject)
					DestroyNow((GameObject)obj);
				else if (obj is Component)
					DestroyComponent((Component)obj);
			}
		}

		// OnDisable, then OnDestroy (for scripts that were awake), for the object and everything below it.
		static void DestroyNow(GameObject go) {
			if (go.destroyed)
				return;
			List<GameObject> list = new List<GameObject>();
			Below(go, list, false);
			foreach (GameObject o in list) {
				foreach (Component c in o.components.ToArray())
					Disable(c);
			}
			foreach (GameObject o in list) {
				foreach (Component c in o.components.ToArray())
					Forget(c);
				o.destroyed = true;
				objects.Remove(o);
			}
			go.transform.Detach();
		}

		static void DestroyComponent(Component c) {
			if (c.destroyed)
				return;
			Disable(c);
			Forget(c);
			c.gameObject.components.Remove(c);
		}

		// OnDisable for a script that had OnEnable.
		static void Disable(Component c) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.live) {
				mb.live = false;
				Send(mb, "OnDisable", null);
			}
		}

		static void Forget(Component c) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) {
				StopCoroutines(mb, null);
				invocations.RemoveAll(i => i.owner == mb);
				if (mb.awoken)
					Send(mb, "OnDestroy", null);
			}
			c.destroyed = true;
		}
	}
}
