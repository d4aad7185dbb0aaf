// Stand-in for the engine's immediate-mode GUI and its assets: nothing is rendered; each OnGUI pass
// records what it drew, for the host to print, and a button is pressed when the mouse went down this
// frame inside its rect, read in GUI space (x, Screen.height - y).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	/// <summary>
	/// A blank placeholder of a size.
	/// </summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class TextAsset : Object
	{
		readonly string text;

		public TextAsset(string text)
		{
			this.text = text;
		}

		public override string ToString() { return text; }
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;

		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	[Serializable]
	public class GUIContent
	{
		public string text;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.matrix = new Matrix4x4 { angle = GUI.matrix.angle + angle };
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;

		/// <summary>
		/// What the last OnGUI pass drew, one line a call.
		/// </summary>
		public static readonly List<string> Drawn = new List<string>();

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("button '" + text + "'", position);
			return Pressed(position);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Record("button " + image, position);
			return Pressed(position);
		}

		public static void Label(Rect position, Texture image)
		{
			Record("label " + image, position);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("label '" + text + "'", position);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("texture " + image, position);
		}

		static void Record(string what, Rect position)
		{
			Drawn.Add(what + " " + position + (matrix.angle != 0f ? " turned " + matrix.angle.ToString("0.#") : string.Empty));
		}

		static bool Pressed(Rect position)
		{
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}
}
