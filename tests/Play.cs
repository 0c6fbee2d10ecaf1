using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Runs the player as a player does: its own save file, a command script, and what it prints.
public static class Play
{
	public static string NewSaveFile()
	{
		return Path.Combine(Path.GetTempPath(), "horse-" + Guid.NewGuid().ToString("N") + ".playerprefs");
	}

	// A save as a new game writes it, with the given keys changed.
	public static string Save(params (string key, object value)[] changes)
	{
		string file = NewSaveFile();
		Run(file, "frames 2");
		Dictionary<string, string> save = Read(file);
		foreach ((string key, object value) in changes)
			save[key] = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		File.WriteAllLines(file, save.Select(pair => pair.Key + "\t" + pair.Value));
		return file;
	}

	public static Dictionary<string, string> Read(string file)
	{
		return File.ReadAllLines(file).Select(line => line.Split('\t')).ToDictionary(parts => parts[0], parts => parts[1]);
	}

	// What the player prints, then the script errors it logs.
	public static string Run(string saveFile, string commands, string args = "")
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "player.dll") + "\" " + args)
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
		};
		start.Environment["PLAYERPREFS"] = saveFile;
		using (Process player = Process.Start(start))
		{
			List<string> errors = new List<string>();
			player.ErrorDataReceived += (sender, e) => { if (e.Data != null && e.Data.StartsWith("error:")) lock (errors) errors.Add(e.Data); };
			player.BeginErrorReadLine();
			player.StandardInput.Write(commands.Replace(";", "\n") + "\n");
			player.StandardInput.Close();
			string output = player.StandardOutput.ReadToEnd();
			player.WaitForExit();
			lock (errors) return output + string.Concat(errors.Select(error => error + "\n"));
		}
	}

	public const string ToMountPage = "frames 30;click 470 250;frames 60";
	public const string ToEarthMap = ToMountPage + ";click 870 610;frames 160";
	public const string RaceFirstStage = ToEarthMap + ";click 860 610;frames 3";
}

[CollectionDefinition("here", DisableParallelization = true)]
public class HereCollection
{
}

// The game in this process, for what the screen does not show: the game's static state is set
// back as at start, and the save is emptied.
public static class Here
{
	static readonly Type[] game = { typeof(MainScene), typeof(Game), typeof(GamePDL), typeof(Horse), typeof(ScreenDrawer), typeof(MainCamvas), typeof(MainCamvas1) };
	static readonly Dictionary<FieldInfo, object> atStart = new Dictionary<FieldInfo, object>();

	static Here()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Play.NewSaveFile());
		foreach (Type type in game)
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral)
					atStart[field] = field.GetValue(null);
	}

	public static Player Start(int scene)
	{
		PlayerPrefs.DeleteAll();
		foreach (KeyValuePair<FieldInfo, object> field in atStart)
			field.Key.SetValue(null, field.Value);
		UnityEngine.Time.time = 0;
		Application.levelToLoad = -1;
		Application.quitting = false;
		UnityEngine.Random.InitState(1);
		Player player = new Player();
		player.Load(scene);
		return player;
	}

	public static void Do(this Player player, string commands)
	{
		foreach (string command in commands.Split(';'))
			player.Command(command);
	}

	public static Transform Find(string name)
	{
		return GameObject.scene.Find(g => g.name == name).transform;
	}
}
