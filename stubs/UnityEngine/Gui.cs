// Stand-in for the Unity engine (UnityEngine): input and the immediate-mode GUI. The player sets
// the keys and the mouse for each frame and runs the OnGUI passes; the Repaint pass records what
// is drawn, so that the player can print the screen.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		public static bool mouseDown, mouseUp;
		// y up from the bottom of the screen, as the engine gives it.
		public static Vector3 mousePosition;
		public static int touchCount;

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		public static Touch GetTouch(int index) { return new Touch(); }

		// What was pressed or released lasts one frame.
		public static void EndFrame()
		{
			pressed.Clear();
			released.Clear();
			mouseDown = mouseUp = false;
		}
	}

	public enum EventType { MouseDown, MouseUp, Layout, Repaint }

	public class Event
	{
		public static Event current = new Event();

		public EventType type = EventType.Layout;
		// y down from the top, as GUI rects are.
		public Vector2 mousePosition;
		public bool used;
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int left, int right, int top, int bottom)
		{
			bool whole = sourceRect.x == 0 && sourceRect.y == 0 && sourceRect.width == 1 && sourceRect.height == 1;
			GUI.Record("texture", screenRect, texture == null ? "null" : texture.name + (whole ? string.Empty : " part " + System.Math.Round(sourceRect.x / sourceRect.width)));
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin = new GUISkin("default");
		// What the last Repaint pass drew, one element a line: kind, rect, text or texture name.
		public static readonly List<string> drawn = new List<string>();
		static Vector2 origin;

		internal static void Record(string kind, Rect rect, string text)
		{
			if (Event.current.type != EventType.Repaint) return;
			rect.x += origin.x;
			rect.y += origin.y;
			drawn.Add(kind + " " + rect + " " + (text ?? "null").Replace("\n", " | "));
		}

		public static bool Button(Rect rect, string text)
		{
			Record("button", rect, text);
			return Clicked(rect);
		}

		public static bool Button(Rect rect, Texture image)
		{
			Record("button", rect, image == null ? "null" : image.name);
			return Clicked(rect);
		}

		// True in the MouseUp pass for the first button that holds the point.
		static bool Clicked(Rect rect)
		{
			Event e = Event.current;
			if (e.type != EventType.MouseUp || e.used) return false;
			rect.x += origin.x;
			rect.y += origin.y;
			e.used = rect.Contains(e.mousePosition);
			return e.used;
		}

		public static void Label(Rect rect, string text) { Record("label", rect, text); }

		public static void Box(Rect rect, string text) { Record("box", rect, text); }

		public static void DrawTexture(Rect rect, Texture image) { Record("texture", rect, image == null ? "null" : image.name); }

		public static void DrawTexture(Rect rect, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			DrawTexture(rect, image);
		}

		public static Rect Window(int id, Rect rect, WindowFunction function, string text)
		{
			Record("window", rect, text);
			return Inside(id, rect, function);
		}

		public static Rect Window(int id, Rect rect, WindowFunction function, Texture image)
		{
			Record("window", rect, image == null ? "null" : image.name);
			return Inside(id, rect, function);
		}

		// Inside a window function, rects are relative to the window.
		static Rect Inside(int id, Rect rect, WindowFunction function)
		{
			Vector2 outer = origin;
			origin = new Vector2(outer.x + rect.x, outer.y + rect.y);
			try { function(id); }
			finally { origin = outer; }
			return rect;
		}
	}
}
