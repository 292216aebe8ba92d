// Stand-in for Unity's engine (UnityEngine): Random, PlayerPrefs (one JSON file), Debug, Input, KeyCode, Screen, Resources, LayerMask, HideFlags.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = new System.Random();

		// The upper bound is excluded.
		public static int Range(int min, int max)
		{
			if (max <= min) {
				return min;
			}
			return generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class PlayerPrefs
	{
		static string filePath;
		static Dictionary<string, object> values = new Dictionary<string, object>();

		// One JSON object of key -> value (ints, floats, strings), read when set (a missing file
		// is empty) and written on every change.
		public static string FilePath
		{
			get { return filePath; }
			set {
				filePath = value;
				values = new Dictionary<string, object>();
				if (string.IsNullOrEmpty(value) || !File.Exists(value)) {
					return;
				}
				JObject json = JObject.Parse(File.ReadAllText(value));
				foreach (JProperty property in json.Properties()) {
					JToken token = property.Value;
					if (token.Type == JTokenType.Integer) {
						long number = token.Value<long>();
						if (number >= int.MinValue && number <= int.MaxValue) {
							values[property.Name] = (int)number;
						} else {
							values[property.Name] = number.ToString();
						}
					} else if (token.Type == JTokenType.Float) {
						values[property.Name] = (float)token.Value<double>();
					} else if (token.Type == JTokenType.Boolean) {
						values[property.Name] = token.Value<bool>() ? 1 : 0;
					} else if (token.Type == JTokenType.String) {
						values[property.Name] = token.Value<string>();
					}
				}
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			if (values.TryGetValue(key, out value) && value is int) {
				return (int)value;
			}
			return defaultValue;
		}

		// An int in the file (e.g. 100 written by hand) reads as that float.
		public static float GetFloat(string key, float defaultValue)
		{
			object value;
			if (values.TryGetValue(key, out value)) {
				if (value is float) {
					return (float)value;
				}
				if (value is int) {
					return (int)value;
				}
			}
			return defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			if (values.TryGetValue(key, out value) && value is string) {
				return (string)value;
			}
			return defaultValue;
		}

		/// <summary>
		/// Each Set writes the whole file at once in this stub, while Unity keeps changes in memory
		/// until PlayerPrefs.Save is called or the application quits.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			values[key] = value;
			Save();
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
			Save();
		}

		public static void SetString(string key, string value)
		{
			values[key] = value == null ? string.Empty : value;
			Save();
		}

		public static void Save()
		{
			if (string.IsNullOrEmpty(filePath)) {
				return;
			}
			JObject json = new JObject();
			foreach (KeyValuePair<string, object> pair in values) {
				json[pair.Key] = new JValue(pair.Value);
			}
			File.WriteAllText(filePath, json.ToString(Formatting.Indented));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(Text(message));
		}

		public static void LogError(object message)
		{
			System.Console.WriteLine("Error: " + Text(message));
		}

		// "Exception: Type: message" and the first stack lines.
		public static void LogException(System.Exception exception)
		{
			System.Console.WriteLine("Exception: " + exception.GetType().Name + ": " + exception.Message);
			if (exception.StackTrace == null) {
				return;
			}
			string[] lines = exception.StackTrace.Split('\n');
			for (int i = 0; i < lines.Length && i < 3; i++) {
				System.Console.WriteLine("  " + lines[i].Trim());
			}
		}

		// Unity draws it in the editor's scene view only; nothing is shown here.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}

		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Space = 32,
		Z = 122,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276
	}

	public static class Input
	{
		static List<KeyCode> pressed = new List<KeyCode>();
		static List<KeyCode> down = new List<KeyCode>();
		static List<KeyCode> released = new List<KeyCode>();
		static bool multiTouch = true;

		// The key is down during the next frame; it is released in the frame after.
		public static void HostKeyDown(KeyCode key)
		{
			pressed.Add(key);
		}

		// Called by the frame loop at the start of each frame.
		internal static void BeginFrame()
		{
			released = down;
			down = pressed;
			pressed = new List<KeyCode>();
		}

		/// <summary>
		/// A key counts as held only in the one frame after HostKeyDown, so GetKey answers as
		/// GetKeyDown does; in Unity, GetKey stays true for as long as the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return released.Contains(key);
		}

		/// <summary>
		/// No mouse button is ever pressed, the pointer stays at zero and every axis reads 0 in
		/// this stub, while Unity reads these from the devices.
		/// </summary>
		public static bool GetMouseButton(int button)
		{
			return false;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return false;
		}

		public static Vector3 mousePosition
		{
			get { return Vector3.zero; }
		}

		public static float GetAxisRaw(string axisName)
		{
			return 0f;
		}

		public static bool multiTouchEnabled
		{
			get { return multiTouch; }
			set { multiTouch = value; }
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 1280 x 720 at 320 dpi here, while Unity reports the actual
		/// display.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 320f; } }
	}

	public static class Resources
	{
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static void Register(string path, GameObject prefab)
		{
			prefabs[path] = prefab;
		}

		public static Object Load(string path, System.Type systemTypeInstance)
		{
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab) && systemTypeInstance.IsInstanceOfType(prefab)) {
				return prefab;
			}
			return null;
		}
	}

	public struct LayerMask
	{
		// The one layer the scripts name ("HUDLayer") is the first user layer.
		public static int NameToLayer(string layerName)
		{
			return 8;
		}
	}

	[System.Flags]
	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
		DontSave = 4,
		NotEditable = 8
	}
}
