// Stand-in for Unity's engine (UnityEngine): Application (scene loading, quit, platform) and Time, driven by Engine.Frame.
namespace UnityEngine {

	public enum RuntimePlatform {
		Android = 11
	}

	public static class Application {

		// The scene is loaded when the current frame ends.
		public static void LoadLevel(string name) {
			Engine.RequestLoad(name);
		}

		public static void Quit() {
			Engine.RequestQuit();
		}

		public static RuntimePlatform platform {
			get { return RuntimePlatform.Android; }
		}

		public static bool isEditor {
			get { return false; }
		}

		public static bool isPlaying {
			get { return true; }
		}
	}

	public static class Time {

		static float scaledDelta;
		static float scaledTime;
		static float realTime;
		static float scale = 1f;

		internal static void Advance(float dt) {
			scaledDelta = dt * scale;
			scaledTime += scaledDelta;
			realTime += dt;
		}

		internal static void Reset() {
			scaledDelta = 0f;
			scaledTime = 0f;
			realTime = 0f;
			scale = 1f;
		}

		public static float deltaTime {
			get { return scaledDelta; }
		}

		public static float time {
			get { return scaledTime; }
		}

		/// <summary>
		/// Grows only by each frame's dt in this stub, unlike Unity, where it reads the real clock.
		/// </summary>
		public static float realtimeSinceStartup {
			get { return realTime; }
		}

		public static float timeScale {
			get { return scale; }
			set { scale = value; }
		}

		/// <summary>
		/// Fixed and read-only in this stub, unlike Unity, where scripts can set it.
		/// </summary>
		public static float fixedDeltaTime {
			get { return 0.02f; }
		}
	}
}
