// Stand-in for the Unity engine (UnityEngine): screen, clock, random numbers, saved settings,
// resources, application and log. The player (player/) sets the screen size, moves the clock,
// seeds the random numbers and loads the scene that LoadLevel asks for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public static class SystemInfo
	{
		// As the engine tells it: the family first, e.g. "Linux 6.1 Debian GNU/Linux 12".
		public static string operatingSystem
		{
			get
			{
				string family = OperatingSystem.IsWindows() ? "Windows" : OperatingSystem.IsMacOS() ? "Mac OS X" : "Linux";
				return family + " " + Environment.OSVersion.Version.ToString(2) + " " + RuntimeInformation.OSDescription;
			}
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 1f / 60f;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) { generator = new System.Random(seed); }

		// Unity's ranges: the int one leaves out max, the float one takes it in.
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)(generator.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
		}

		public static float value { get { return Range(0f, 1f); } }
	}

	public static class PlayerPrefs
	{
		// Kept in a plain text file, one "kind key value" a line, read at start and written on
		// each Set.
		static readonly string path = Environment.GetEnvironmentVariable("PLAYERPREFS")
			?? Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		static readonly Dictionary<string, string> values = Read();

		static Dictionary<string, string> Read()
		{
			Dictionary<string, string> read = new Dictionary<string, string>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) read[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return read;
		}

		static void Write()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}

		static void Set(string key, string value)
		{
			values[key] = value;
			Write();
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		public static void SetString(string key, string value) { Set(key, value.Replace("\n", " ")); }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			int result;
			return values.TryGetValue(key, out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static float GetFloat(string key)
		{
			string value;
			float result;
			return values.TryGetValue(key, out value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0f;
		}

		public static string GetString(string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void DeleteAll()
		{
			values.Clear();
			Write();
		}
	}

	public static class Resources
	{
		// The size of a blank placeholder by its name; the player sets it.
		public static Func<string, int[]> sizeOf = name => new[] { 64, 64 };

		public static Texture2D Placeholder(string name)
		{
			int[] size = sizeOf(name);
			return new Texture2D(name, size[0], size[1]);
		}

		// A blank placeholder texture, or for a model a blank GameObject outside the scene.
		public static Object Load(string path, Type type)
		{
			if (type != typeof(GameObject)) return Placeholder(path);
			GameObject placeholder = new GameObject(path);
			GameObject.scene.Remove(placeholder);
			return placeholder;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static int loadedLevel;
		// The scene LoadLevel asked for, built by the player at the end of the frame; -1 for none.
		public static int levelToLoad = -1;
		public static bool quitting;

		public static void LoadLevel(int index) { levelToLoad = index; }

		public static void OpenURL(string url) { Console.WriteLine("open url " + url); }

		public static void Quit() { quitting = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }

		public static void LogWarning(object message) { Console.Error.WriteLine(message); }

		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}
}
