// Stand-in for the Unity engine (UnityEngine): the value types and maths the game uses.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			// Prints the four values as whole numbers split by spaces, unlike Unity, whose Rect
			// prints them labelled and with two decimals.
			return string.Format(CultureInfo.InvariantCulture, "{0:0} {1:0} {2:0} {3:0}", x, y, width, height);
		}
	}

	public static class Mathf
	{
		public static float Abs(float value) { return System.Math.Abs(value); }
	}

	public enum KeyCode { None, Delete, Escape, Space, UpArrow, DownArrow }

	public enum ScaleMode { ScaleToFit }

	public enum WrapMode { Default, Loop }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}
}
