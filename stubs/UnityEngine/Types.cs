// Stand-in for the Unity engine (UnityEngine): value types, math, immediate-mode GUI and the
// renderers the scripts touch. Each keeps its state so a look at the screen can show it.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
	}

	public enum TextAnchor { MiddleLeft = 3, MiddleCenter = 4 }

	public enum ScreenOrientation { Portrait = 1, Landscape = 3 }

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int)System.Math.Ceiling(f); }
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range(int min, int max) { return source.Next(min, max); }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
	}

	public static class GUI
	{
		/// <summary>Set by the host for one frame: where the player tapped, from the top left.</summary>
		public static Vector2? tap;
		/// <summary>The buttons drawn in the last frame, for a look at the screen.</summary>
		public static List<string> drawn = new List<string>();

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add("\"" + text + "\" " + position);
			if (!tap.HasValue || !position.Contains(tap.Value)) return false;
			// The topmost button takes the tap; it is not passed on to those beneath.
			tap = null;
			return true;
		}
	}

	public class Sprite : Object
	{
		public override string ToString() { return "sprite " + name; }
	}

	public class Material : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public override string ToString() { return (enabled ? "shows " : "hidden ") + (sprite == null ? "nothing" : sprite.name); }
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public float width;

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetWidth(float start, float end) { width = start; }
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public override string ToString() { return (enabled ? "line " : "hidden line ") + string.Join(" - ", positions); }
	}

	public class Animator : Behaviour
	{
		public string state;
		public void Play(string stateName) { state = stateName; }
		public override string ToString() { return "playing " + state; }
	}

	public class TextMesh : Component
	{
		public string text;
		public override string ToString() { return "\"" + text + "\""; }
	}
}
