// Stand-in for Unity's engine (UnityEngine): Object, the base of every engine object (fake null, Instantiate, Destroy, lookups).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		static int lastId;

		internal int id = ++lastId;
		internal bool destroyed;
		string objectName = "";

		public HideFlags hideFlags { get; set; }

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		// As in Unity: a reference to a destroyed object compares equal to null.
		static bool Same(Object a, Object b) {
			bool aNull = (object)a == null;
			bool bNull = (object)b == null;
			if (aNull && bNull)
				return true;
			if (bNull)
				return a.destroyed;
			if (aNull)
				return b.destroyed;
			return ReferenceEquals(a, b);
		}

		public static bool operator ==(Object a, Object b) {
			return Same(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !Same(a, b);
		}

		public static implicit operator bool(Object exists) {
			return !Same(exists, null);
		}

		public override bool Equals(object other) {
			if (other != null && !(other is Object))
				return false;
			return Same(this, other as Object);
		}

		public override int GetHashCode() {
			return id;
		}

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}

		// Destroyed at the end of the frame.
		public static void Destroy(Object obj) {
			Engine.QueueDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go != null)
				go.transform.Root().gameObject.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type) {
			foreach (GameObject go in Engine.ActiveObjects()) {
				foreach (Component c in go.components) {
					if (type.IsInstanceOfType(c))
						return c;
				}
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return FindObjectOfType(typeof(T)) as T;
		}

		// Copies the whole hierarchy of a GameObject (or of a component's object) with every component.
		// References inside the copy to objects of the original hierarchy point at their copies.
		public static Object Instantiate(Object original) {
			GameObject root = original as GameObject;
			// A null original ends in a NullReferenceException here, unlike Unity, which throws an
			// ArgumentException. An original that is neither a GameObject nor a component fails
			// this cast, while Unity can instantiate any Object.
			if (root == null)
				root = ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> copies = new List<GameObject>();
			Engine.holdWake++;
			try {
				GameObject copy = CopyObject(root, null, map, copies);
				copy.name = root.name + "(Clone)";
				copy.transform.localPosition = root.transform.position;
				copy.transform.localRotation = root.transform.rotation;
				foreach (KeyValuePair<Object, Object> pair in map) {
					if (pair.Key is Component && !(pair.Key is Transform))
						CopyFields((Component)pair.Key, (Component)pair.Value, map);
				}
			} finally {
				Engine.holdWake--;
			}
			foreach (GameObject go in copies)
				Engine.Wake(go);
			return map[original];
		}

		static GameObject CopyObject(GameObject original, Transform parent, Dictionary<Object, Object> map, List<GameObject> copies) {
			GameObject copy = new GameObject(original.name);
			copies.Add(copy);
			map[original] = copy;
			copy.tag = original.tag;
			copy.activeSelfValue = original.activeSelf;
			Transform t = copy.transform;
			map[original.transform] = t;
			if (parent != null)
				t.SetParent(parent, false);
			t.localPosition = original.transform.localPosition;
			t.localRotation = original.transform.localRotation;
			t.localScale = original.transform.localScale;
			foreach (Component c in original.components) {
				if (!(c is Transform))
					map[c] = copy.Attach(c.GetType());
			}
			foreach (Transform child in original.transform)
				CopyObject(child.gameObject, t, map, copies);
			return copy;
		}

		// MonoBehaviours: their public fields (what Unity saves of a script); other components: all their fields.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			bool script = from is MonoBehaviour;
			if (from is Behaviour)
				((Behaviour)to).enabledValue = ((Behaviour)from).enabledValue;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType))
						continue;
					// Unity also copies private script fields marked [SerializeField]. This stub
					// skips every non-public field of a script, so such fields keep their defaults
					// in the copy.
					if (script && !f.IsPublic)
						continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			if (value == null)
				return null;
			Object o = value as Object;
			if (o != null) {
				Object copy;
				return map.TryGetValue(o, out copy) ? copy : value;
			}
			Array array = value as Array;
			if (array != null) {
				Array newArray = (Array)array.Clone();
				if (!array.GetType().GetElementType().IsValueType) {
					for (int i = 0; i < array.Length; i++)
						newArray.SetValue(Remap(array.GetValue(i), map), i);
				}
				return newArray;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					list.Add(Remap(item, map));
				return list;
			}
			// Any other value, including an instance of a [Serializable] class, is shared by
			// reference between original and copy here. Unity's Instantiate gives the copy its own
			// duplicate of such a value.
			return value;
		}
	}
}
