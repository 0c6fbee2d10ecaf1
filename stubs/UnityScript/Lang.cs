// Stand-in for the UnityScript language runtime (UnityScript.Lang), which NuGet does not serve:
// the growable Array and parseInt that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public Array() { }

		// n empty slots.
		public Array(int length)
		{
			for (int i = 0; i < length; i++) items.Add(null);
		}

		public int length { get { return items.Count; } }

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public void Push(object value) { items.Add(value); }
	}

	public static class UnityBuiltins
	{
		// The whole part: "12" gives 12, 7.9 gives 7, -2.5 gives -2.
		public static int parseInt(string value)
		{
			return (int)double.Parse(value, CultureInfo.InvariantCulture);
		}

		public static int parseInt(float value) { return (int)value; }

		public static int parseInt(int value) { return value; }
	}
}
