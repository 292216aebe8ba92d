// Stand-in for Unity's engine (UnityEngine): rendering state (Renderer, MeshRenderer, Material, Texture, TextMesh, RenderSettings); nothing is drawn.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;

		public bool isVisible
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}

		// A unit box scaled by the object; an object with a TextMesh gets its text's box instead.
		public Bounds bounds
		{
			get {
				Transform t = transform;
				Vector3 scale = t.lossyScale;
				scale = new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z));
				TextMesh textMesh = GetComponent<TextMesh>();
				if (textMesh != null) {
					return new Bounds(t.position, Vector3.Scale(textMesh.Size(), scale));
				}
				return new Bounds(t.position, scale);
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public void SetColor(string propertyName, Color color)
		{
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	// Its Renderer (a MeshRenderer on the same object) reports the text's size in bounds.
	public class TextMesh : Component
	{
		string textValue = string.Empty;
		public Color color = Color.white;
		public float characterSize = 1f;

		public string text
		{
			get { return textValue; }
			set { textValue = value == null ? string.Empty : value; }
		}

		// Each character is 0.1 x characterSize wide, each line 0.1 x characterSize high (before scale).
		internal Vector3 Size()
		{
			string[] lines = textValue.Split('\n');
			int longest = 0;
			for (int i = 0; i < lines.Length; i++) {
				longest = Math.Max(longest, lines[i].TrimEnd('\r').Length);
			}
			float unit = 0.1f * characterSize;
			return new Vector3(longest * unit, lines.Length * unit, 0f);
		}
	}

	public static class RenderSettings
	{
		static Material skyboxMaterial = new Material();

		public static Material skybox
		{
			get { return skyboxMaterial; }
		}
	}
}
