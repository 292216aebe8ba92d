// Stand-in for Unity's engine (UnityEngine): the legacy immediate-mode GUI (GUI, GUIStyle, Event); it draws and records nothing.
namespace UnityEngine
{
	public static class GUI
	{
		static bool guiEnabled = true;

		// What the player typed: the next TextField call returns it once.
		public static string HostTypedText;

		public static bool enabled
		{
			get { return guiEnabled; }
			set { guiEnabled = value; }
		}

		public static string TextField(Rect position, string text)
		{
			if (HostTypedText == null) {
				return text;
			}
			string typed = HostTypedText;
			HostTypedText = null;
			return typed;
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			return TextField(position, text);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
		}

		public static void Box(Rect position, string text)
		{
		}

		public static void SetNextControlName(string name)
		{
		}

		// No control ever has the keyboard focus.
		public static string GetNameOfFocusedControl()
		{
			return string.Empty;
		}
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public enum EventType
	{
		Repaint = 7
	}

	// OnGUI runs once a frame here, as its repaint pass.
	public class Event
	{
		static Event repaint = new Event();

		public EventType type
		{
			get { return EventType.Repaint; }
		}

		public static Event current
		{
			get { return repaint; }
		}
	}

	public enum ScaleMode
	{
		StretchToFill = 0
	}
}
