// Stand-in for Unity's engine (UnityEngine): plain physics — axis-aligned collider boxes, Raycast, and the
// OnTriggerEnter / OnCollisionEnter messages when boxes start to overlap. Nothing moves by itself.
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 BoxCenter {
			get { return Vector3.zero; }
		}

		internal virtual Vector3 BoxSize {
			get { return Vector3.one; }
		}

		// The box in world space: position + center * lossyScale, size * lossyScale, not rotated.
		internal void WorldBox(out Vector3 min, out Vector3 max) {
			Vector3 scale = transform.lossyScale;
			Vector3 middle = transform.position + Vector3.Scale(BoxCenter, scale);
			Vector3 size = Vector3.Scale(BoxSize, scale);
			Vector3 half = new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z)) * 0.5f;
			min = middle - half;
			max = middle + half;
		}

		// The nearest Rigidbody on the object or above it.
		internal Rigidbody AttachedRigidbody() {
			for (Transform t = transform; t != null; t = t.parent) {
				Rigidbody body = t.GetComponent<Rigidbody>();
				if (body != null)
					return body;
			}
			return null;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override Vector3 BoxCenter {
			get { return center; }
		}

		internal override Vector3 BoxSize {
			get { return size; }
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public bool freezeRotation;
	}

	public class Collision {
		Collider other;

		internal Collision(Collider other) {
			this.other = other;
		}

		public GameObject gameObject {
			get { return other.gameObject; }
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		internal Collider hitCollider;

		public Collider collider {
			get { return hitCollider; }
		}

		// As in Unity: the transform of the Rigidbody the collider belongs to, else the collider's own.
		public Transform transform {
			get {
				if (hitCollider == null)
					return null;
				Rigidbody body = hitCollider.AttachedRigidbody();
				return body == null ? hitCollider.transform : body.transform;
			}
		}
	}

	public static class Physics {

		static Vector3 gravityValue = new Vector3(0f, -9.81f, 0f);
		static HashSet<long> touching = new HashSet<long>();

		public static Vector3 gravity {
			get { return gravityValue; }
			set { gravityValue = value; }
		}

		internal static void Reset() {
			gravityValue = new Vector3(0f, -9.81f, 0f);
			touching.Clear();
		}

		static List<Collider> ActiveColliders() {
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in Engine.ActiveObjects()) {
				foreach (Component c in go.components) {
					Collider collider = c as Collider;
					if (collider != null && collider.enabled)
						found.Add(collider);
				}
			}
			return found;
		}

		// The nearest enabled collider on the ray (a ray starting inside a box does not hit that box).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float nearest = maxDistance;
			foreach (Collider c in ActiveColliders()) {
				Vector3 min, max;
				c.WorldBox(out min, out max);
				float enter = 0f, exit = float.MaxValue;
				if (!Slab(origin.x, dir.x, min.x, max.x, ref enter, ref exit)
					|| !Slab(origin.y, dir.y, min.y, max.y, ref enter, ref exit)
					|| !Slab(origin.z, dir.z, min.z, max.z, ref enter, ref exit))
					continue;
				bool inside = origin.x > min.x && origin.x < max.x && origin.y > min.y && origin.y < max.y && origin.z > min.z && origin.z < max.z;
				if (inside || enter > nearest)
					continue;
				nearest = enter;
				hitInfo.hitCollider = c;
				hitInfo.distance = enter;
				hitInfo.point = origin + dir * enter;
			}
			return hitInfo.hitCollider != null;
		}

		static bool Slab(float start, float dir, float min, float max, ref float enter, ref float exit) {
			if (dir == 0f)
				return start >= min && start <= max;
			float a = (min - start) / dir;
			float b = (max - start) / dir;
			if (a > b) {
				float swap = a;
				a = b;
				b = swap;
			}
			enter = Mathf.Max(enter, a);
			exit = Mathf.Min(exit, b);
			return enter <= exit;
		}

		static bool Overlap(Collider a, Collider b) {
			Vector3 aMin, aMax, bMin, bMax;
			a.WorldBox(out aMin, out aMax);
			b.WorldBox(out bMin, out bMax);
			return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
		}

		// After LateUpdate: a pair of boxes that starts to overlap sends OnTriggerEnter (one is a trigger) or
		// OnCollisionEnter (neither is, one has a Rigidbody) to both objects. Boxes of one Rigidbody never meet.
		internal static void Step() {
			List<Collider> all = ActiveColliders();
			Rigidbody[] bodies = new Rigidbody[all.Count];
			for (int i = 0; i < all.Count; i++)
				bodies[i] = all[i].AttachedRigidbody();
			HashSet<long> now = new HashSet<long>();
			List<Collider[]> entered = new List<Collider[]>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (bodies[i] != null && bodies[i] == bodies[j])
						continue;
					if (!a.isTrigger && !b.isTrigger && bodies[i] == null && bodies[j] == null)
						continue;
					if (!Overlap(a, b))
						continue;
					long key = a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
					now.Add(key);
					if (!touching.Contains(key))
						entered.Add(new Collider[] { a, b });
				}
			}
			touching = now;
			foreach (Collider[] pair in entered) {
				if (pair[0].isTrigger || pair[1].isTrigger) {
					pair[0].gameObject.Deliver("OnTriggerEnter", pair[1], false);
					pair[1].gameObject.Deliver("OnTriggerEnter", pair[0], false);
				} else {
					pair[0].gameObject.Deliver("OnCollisionEnter", new Collision(pair[1]), false);
					pair[1].gameObject.Deliver("OnCollisionEnter", new Collision(pair[0]), false);
				}
			}
		}
	}
}
