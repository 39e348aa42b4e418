// Stand-in for the Unity engine's immediate-mode GUI, GL and Gizmos: only the members the game's
// scripts call. Not a renderer: each call is written to Engine's record by kind and text or texture
// name, and a button reports the click that Engine holds for it.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin { get; set; }
		public static Color color { get; set; }

		public static bool Button(Rect position, string text) { return Press(text); }
		public static bool Button(Rect position, Texture image, string style) { return Press(image.name); }
		public static void Label(Rect position, string text) { Engine.drawn.Add("label " + text); }
		public static void Box(Rect position, string text) { Engine.drawn.Add("box " + text); }
		public static void DrawTexture(Rect position, Texture image) { Engine.drawn.Add("texture " + image.name); }

		internal static bool Press(string name)
		{
			Engine.drawn.Add("button " + name);
			if (Engine.click != name)
				return false;
			Engine.click = null;
			return true;
		}
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void Label(string text) { GUI.Label(new Rect(), text); }
		public static bool Button(string text) { return GUI.Press(text); }
		/// <summary>
		/// Returns the value it was given, so no toggle here can change, unlike Unity, where a
		/// click flips it.
		/// </summary>
		public static bool Toggle(bool value, string text) { return value; }

		public static int Toolbar(int selected, string[] texts)
		{
			for (int i = 0; i < texts.Length; i++)
				if (GUI.Press(texts[i]))
					selected = i;
			return selected;
		}

		public static float HorizontalSlider(float value, float leftValue, float rightValue)
		{
			if (Engine.slide.HasValue)
				value = Mathf.Clamp(Engine.slide.Value, leftValue, rightValue);
			Engine.slide = null;
			Engine.drawn.Add("slider " + value);
			return value;
		}
	}

	/// <summary>
	/// Every call here but the constant has an empty body and draws nothing; Unity's GL draws
	/// immediate-mode geometry.
	/// </summary>
	public static class GL
	{
		public const int LINES = 1;

		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadPixelMatrix() { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex3(float x, float y, float z) { }
	}

	public static class Gizmos
	{
		internal static readonly List<string> drawn = new List<string>();

		public static Color color { get; set; } = Color.white;

		public static void DrawSphere(Vector3 center, float radius) { drawn.Add("sphere " + center + " radius " + radius); }
		public static void DrawLine(Vector3 from, Vector3 to) { drawn.Add("line " + from + " " + to + " " + color); }
	}
}
