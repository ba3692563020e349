// A plain stand-in for the engine's immediate-mode GUI, clock, screen and application: nothing is
// drawn; each GUI call is written down for Host, which also says what is clicked and typed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;

		/// <summary>What this frame drew, one call a line; the text of the button clicked; the text typed into the field with that number (from 1).</summary>
		public static readonly List<string> HostDrawn = new List<string>();
		public static string HostClick;
		public static int HostTypedField;
		public static string HostTyped;

		public static void Label(Rect position, string text) { HostDrawn.Add("label: " + text); }

		public static bool Button(Rect position, string text)
		{
			HostDrawn.Add("button: " + text);
			bool clicked = HostClick != null && text.StartsWith(HostClick);
			if(clicked)
				HostClick = null;
			return clicked;
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			if(HostDrawn.Count(line => line.StartsWith("field: ")) + 1 == HostTypedField)
				text = HostTyped.Length > maxLength ? HostTyped.Substring(0, maxLength) : HostTyped;
			HostDrawn.Add("field: " + text);
			return text;
		}

		public static void DrawTexture(Rect position, Texture image) { HostDrawn.Add("texture: " + image.width + "x" + image.height); }
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool showCursor;
	}

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>The level asked for in this frame, and whether the game asked to quit.</summary>
		public static string HostLevelAsked;
		public static bool HostQuit;

		public static void LoadLevel(string name) { HostLevelAsked = name; }

		public static void Quit() { HostQuit = true; }
	}

	public static class Random
	{
		static readonly System.Random _random = new System.Random();

		public static float value { get { return (float)_random.NextDouble(); } }

		/// <summary>From min up to, not including, max.</summary>
		public static int Range(int min, int max) { return _random.Next(min, max); }

		/// <summary>Between the two bounds, given in either order.</summary>
		public static float Range(float a, float b) { return a + (b - a) * value; }
	}
}
