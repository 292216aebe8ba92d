// Stand-in for Unity's engine (UnityEngine): Camera, with a simple perspective over Screen.width x Screen.height.
namespace UnityEngine {

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public int cullingMask = -1;

		// The first enabled camera on an active object tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject go in Engine.ActiveObjects()) {
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.tag == "MainCamera")
						return c;
				}
				return null;
			}
		}

		// Pixels per unit of distance-scaled offset: half the screen height over tan(fieldOfView / 2).
		float Focal() {
			return Screen.height * 0.5f / (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = Focal() / (local.z == 0f ? 0.0001f : local.z);
			return new Vector3(Screen.width * 0.5f + local.x * f, Screen.height * 0.5f + local.y * f, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			float f = Focal();
			Vector3 local = new Vector3((position.x - Screen.width * 0.5f) / f, (position.y - Screen.height * 0.5f) / f, 1f);
			return new Ray(transform.position, (transform.rotation * local).normalized);
		}
	}
}
