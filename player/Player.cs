// The start: does the engine's part for the game's scripts and no more. It builds the scenes
// (Scenes.cs), runs the frame loop and takes a player's commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class Player
{
	/// <summary>
	/// Lets Call find Start, Update and OnGUI whether a script declares them public or private,
	/// since the lookup is by name on the behaviour's own type.
	/// </summary>
	const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	/// <summary>
	/// Behaviours whose Start has run. Update and OnGUI go only to these, so a behaviour made
	/// during Update waits until the next frame, gets Start there and only then updates. Load
	/// clears it together with the scene.
	/// </summary>
	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	// Arguments: screen size WIDTHxHEIGHT, start scene number; both optional.
	public static int Main(string[] args)
	{
		int scene = 0;
		foreach (string arg in args)
		{
			// An argument with exactly one 'x' is a size, e.g. "480x320" gives width 480 and
			// height 320. Anything else must be a scene number, or int.Parse throws.
			string[] size = arg.Split('x');
			if (size.Length == 2)
			{
				Screen.width = int.Parse(size[0], CultureInfo.InvariantCulture);
				Screen.height = int.Parse(size[1], CultureInfo.InvariantCulture);
			}
			else
				scene = int.Parse(arg, CultureInfo.InvariantCulture);
		}
		Player player = new Player();
		player.Load(scene);
		string line;
		// Runs until input ends or until a script or the "quit" command sets Application.quitting.
		while (!Application.quitting && (line = Console.ReadLine()) != null)
			player.Command(line.Trim());
		return 0;
	}

	public void Load(int scene)
	{
		// The old scene's objects are dropped before the new one is built, so they get no more
		// frames.
		GameObject.scene.Clear();
		started.Clear();
		Application.loadedLevel = scene;
		Scenes.Build(scene);
	}

	public void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		KeyCode key = KeyCode.None;
		// True only for exactly two words whose second names a KeyCode, with case ignored, e.g.
		// "key Space". A key command that fails this falls through the switch to "unknown
		// command".
		bool isKey = words.Length == 2 && Enum.TryParse(words[1], true, out key);
		switch (words[0])
		{
			case "frames":
				// Runs up to n frames and stops early if a script quits during one.
				for (int n = int.Parse(words[1], CultureInfo.InvariantCulture); n > 0 && !Application.quitting; n--)
					Frame();
				return;
			case "click":
				float x = float.Parse(words[1], CultureInfo.InvariantCulture);
				float y = float.Parse(words[2], CultureInfo.InvariantCulture);
				// Input counts y up from the bottom, Event down from the top. On a 640-high
				// screen, "click 100 50" gives the input y 590 while the GUI sees 50.
				Input.mousePosition = new Vector3(x, Screen.height - y, 0);
				Event.current.mousePosition = new Vector2(x, y);
				// Press and release go into the same frame: Frame runs the MouseDown then the
				// MouseUp GUI pass, and Input.EndFrame clears both.
				Input.mouseDown = Input.mouseUp = true;
				Frame();
				return;
			case "keydown" when isKey:
				Input.pressed.Add(key);
				return;
			case "keyup" when isKey:
				Input.released.Add(key);
				return;
			case "key" when isKey:
				Input.pressed.Add(key);
				Frame();
				// The release is added after the frame, so GetKeyUp sees it in the next frame,
				// where EndFrame also clears it.
				Input.released.Add(key);
				return;
			case "screen":
				foreach (string element in GUI.drawn)
					Console.WriteLine(element);
				Console.Out.Flush();
				return;
			case "seed":
				UnityEngine.Random.InitState(int.Parse(words[1], CultureInfo.InvariantCulture));
				return;
			case "quit":
				Application.Quit();
				return;
		}
		Console.WriteLine("unknown command: " + line);
	}

	// One frame: Start where it has not run, Update, the OnGUI passes, then the scene that
	// LoadLevel asked for.
	public void Frame()
	{
		// The behaviours are gathered again for each step, so objects made or deactivated by one
		// step count in the next.
		foreach (MonoBehaviour behaviour in Behaviours())
			if (started.Add(behaviour))
				Call(behaviour, "Start");
		foreach (MonoBehaviour behaviour in Behaviours())
			if (behaviour.gameObject.active && started.Contains(behaviour))
				Call(behaviour, "Update");
		// The mouse passes come before Layout and Repaint, so a click is handled before the frame
		// is drawn.
		if (Input.mouseDown) Gui(EventType.MouseDown);
		if (Input.mouseUp) Gui(EventType.MouseUp);
		Gui(EventType.Layout);
		// Cleared just before Repaint, since only the Repaint pass records, so "screen" prints
		// this frame's drawing alone.
		GUI.drawn.Clear();
		Gui(EventType.Repaint);
		Time.time += Time.deltaTime;
		Input.EndFrame();
		// A LoadLevel call only takes effect here, after every pass. Resetting levelToLoad first
		// keeps the next frame from loading again.
		if (Application.levelToLoad >= 0)
		{
			int scene = Application.levelToLoad;
			Application.levelToLoad = -1;
			Load(scene);
		}
	}

	void Gui(EventType type)
	{
		Event.current.type = type;
		// A click used by one script's button would otherwise block every later button in the next
		// pass.
		Event.current.used = false;
		foreach (MonoBehaviour behaviour in Behaviours())
			if (behaviour.gameObject.active && started.Contains(behaviour))
				Call(behaviour, "OnGUI");
	}

	static List<MonoBehaviour> Behaviours()
	{
		List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		foreach (GameObject gameObject in GameObject.scene.ToArray())
			if (gameObject.active)
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour) behaviours.Add((MonoBehaviour)component);
		return behaviours;
	}

	// As the engine does, an error in a script is logged and the frame goes on.
	static void Call(MonoBehaviour behaviour, string method)
	{
		// Only a method taking no parameters counts; a behaviour without one is skipped.
		MethodInfo info = behaviour.GetType().GetMethod(method, AnyInstance, null, Type.EmptyTypes, null);
		if (info == null) return;
		try
		{
			info.Invoke(behaviour, null);
		}
		catch (TargetInvocationException e)
		{
			// Invoke wraps the script's exception, so its inner exception is logged, not the
			// reflection wrapper.
			Debug.LogError(behaviour.GetType().Name + "." + method + ": " + e.InnerException);
		}
	}
}
