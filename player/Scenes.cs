// The scenes, built in code as the engine's scene files would lay them out: 0 the menu, 1 to 4 the
// race tracks, 5 the Pandora free run. Texture fields get blank placeholders named after the
// field, sized by the table below.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Scenes
{
	// Sizes that the layout reads to put a drawing and its click area in the same place; by name,
	// less "GUI/" and a frame number. Anything else is 64 x 64.
	static readonly Dictionary<string, int[]> sizes = new Dictionary<string, int[]>
	{
		{ "start", new[] { 360, 130 } },
		{ "dlgImg", new[] { 420, 560 } },
		{ "addImg", new[] { 50, 50 } },
		{ "prevImg", new[] { 60, 70 } },
		{ "nextImg", new[] { 60, 70 } },
		{ "pointImg", new[] { 24, 24 } },
		{ "mapImg", new[] { 1086, 600 } },
		{ "stagemap", new[] { 1086, 600 } },
		{ "pdl", new[] { 1086, 600 } },
		{ "spanish", new[] { 700, 500 } }, { "german", new[] { 700, 500 } }, { "zombie", new[] { 700, 500 } },
		{ "liger", new[] { 700, 500 } }, { "eyeworm", new[] { 700, 500 } }, { "horse", new[] { 700, 500 } },
		{ "giftpic", new[] { 700, 500 } },
	};

	// Arrays get the lengths that the code indexes.
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
	{
		{ "start", 6 }, { "about", 2 }, { "moregames", 2 }, { "flashlight", 3 }, { "iImg", 4 }, { "horseRender", 8 },
		{ "fingerone", 3 }, { "fingertwo", 2 }, { "hsImg1", 3 }, { "hsImg2", 4 }, { "sortImg", 6 },
	};

	/// <summary>
	/// Each name is the game object's name and also a public field of Game that Set fills.
	/// </summary>
	static readonly string[] runners = { "horse1", "horse2", "horse3", "horse4", "horse5", "horse6" };
	static readonly string[] mounts = { "tiger1", "mybug1", "hrchr1", "drago1" };

	public static void Build(int scene)
	{
		// Set again on every build, so each placeholder made while this scene runs, whether by
		// Fill or by Resources.Load, takes its size from the table.
		Resources.sizeOf = SizeOf;
		if (scene == 0) Menu();
		else if (scene == 5) FreeRun();
		else Track();
	}

	static int[] SizeOf(string name)
	{
		int[] size;
		// The folder and any trailing digits are stripped: "GUI/start3" becomes "start" and gets
		// 360 x 130, while "flashlight2" becomes "flashlight", which is not in the table, so 64 x
		// 64.
		name = Regex.Replace(name.Replace("GUI/", string.Empty), "[0-9]+$", string.Empty);
		return sizes.TryGetValue(name, out size) ? size : new[] { 64, 64 };
	}

	static void Menu()
	{
		// The menu's text table is read from txts.txt next to the program; building scene 0 throws
		// if that file is missing.
		MainScene menu = Make<MainScene>("Main Camera", new Vector3(0, 5, -10));
		menu.ta = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "txts.txt")));
		Make<Admob>("Admob", new Vector3());
		Make<FacebookAnalytics>("FacebookAnalytics", new Vector3());
		// Tagged so that FindGameObjectWithTag("InApp") finds it.
		Make<InAppPurchase>("InApp", new Vector3()).gameObject.tag = "InApp";
		Make<MainCamvas>("MainCamvas", new Vector3()).gbs = Models("mount");
		for (int i = 0; i < 3; i++)
			Make<MainSHorse>("horse" + (i + 1), new Vector3(-4 + 4 * i, 0, 10 + 9 * i));
	}

	static void Track()
	{
		Game game = Make<Game>("Main Camera", new Vector3(0, 5, -3));
		// Matches road2's z of -90 below: one road length behind road1.
		game.one_road_length = 90;
		Transform[] boxes = new Transform[6];
		string[] boxNames = { "strBox", "speedBox", "foodBox", "moneyBox", "mushroom", "trapBox" };
		for (int i = 0; i < boxes.Length; i++)
		{
			// Each box starts at z -100. One object is shared by Game and every horse through
			// fields of the same name.
			boxes[i] = Thing(boxNames[i], new Vector3(0, 0.8f, -100));
			Set(game, boxNames[i], boxes[i]);
		}
		for (int i = 0; i < runners.Length + mounts.Length; i++)
		{
			string name = i < runners.Length ? runners[i] : mounts[i - runners.Length];
			// Runners are spread along x: i = 0 gives -6 and i = 5 gives 6. Every mount stands at
			// -6, the same spot as horse1.
			Horse horse = Make<Horse>(name, new Vector3(i < runners.Length ? -6 + 2.4f * i : -6, 0, 0));
			for (int b = 0; b < boxes.Length; b++)
				Set(horse, boxNames[b], boxes[b]);
			horse.gameObject.AddComponent<Animation>();
			Child(horse.gameObject, "trail").AddComponent<ParticleEmitter>();
			Child(horse.gameObject, "body").AddComponent<SkinnedMeshRenderer>();
			Set(game, name, horse.transform);
		}
		foreach (string rider in new[] { "horse1Man", "jiangshi" })
		{
			// Each rider sits 5.7 up at x -6, horse1's x, with a body child holding the renderer.
			Transform man = Thing(rider, new Vector3(-6, 5.7f, -0.4f));
			Child(man.gameObject, "body").AddComponent<SkinnedMeshRenderer>();
			Set(game, rider, man);
		}
		foreach (string name in new[] { "road1", "road2", "startLine", "finishLine", "arrow", "arrow1" })
			Set(game, name, Thing(name, new Vector3(0, 0, name == "road2" ? -90 : 0)));
		foreach (string name in new[] { "jiantou2", "jiantou3", "horseLight" })
			Set(game, name, Thing(name, new Vector3()).gameObject);
		Make<FacebookAnalytics>("FacebookAnalytics", new Vector3());
		// The race's display gets models "display1" to "display8", as the menu gets "mount1" to
		// "mount8".
		Make<MainCamvas1>("MainCamvas1", new Vector3()).gbs = Models("display");
	}

	static void FreeRun()
	{
		// GamePDL's fields are set directly instead of through Set, so their names are checked
		// when the code is compiled.
		GamePDL run = Make<GamePDL>("Main Camera", new Vector3(0, 5, 3));
		run.one_road_length = 90;
		run.horse1 = Thing("horse1", new Vector3());
		Child(run.horse1.gameObject, "trail").AddComponent<ParticleEmitter>();
		run.road1 = Thing("road1", new Vector3());
		run.road2 = Thing("road2", new Vector3(0, 0, -90));
		run.mushroom = Thing("mushroom", new Vector3(0, 0.8f, -100));
		run.trapBox = Thing("trapBox", new Vector3(0, 0.8f, -100));
		run.horseLight = Thing("horseLight", new Vector3()).gameObject;
	}

	// The 8 mount models in mount order, each an object with a child renderer.
	static GameObject[] Models(string name)
	{
		GameObject[] models = new GameObject[8];
		for (int i = 0; i < models.Length; i++)
		{
			models[i] = Thing(name + (i + 1), new Vector3()).gameObject;
			Child(models[i], "body").AddComponent<SkinnedMeshRenderer>();
		}
		return models;
	}

	static T Make<T>(string name, Vector3 position) where T : MonoBehaviour
	{
		// The fields are filled when the scene is built, before any Start runs.
		T behaviour = Thing(name, position).gameObject.AddComponent<T>();
		Fill(behaviour);
		return behaviour;
	}

	static Transform Thing(string name, Vector3 position)
	{
		// The GameObject constructor adds the object to the scene list, so any behaviour put on it
		// gets frames.
		Transform thing = new GameObject(name).transform;
		thing.position = position;
		return thing;
	}

	static GameObject Child(GameObject parent, string name)
	{
		// A child is named after its parent, e.g. "horse1 trail", and starts at the parent's
		// position. The position is a plain copy, not kept relative to the parent.
		Transform child = Thing(parent.name + " " + name, parent.transform.position);
		child.parent = parent.transform;
		return child.gameObject;
	}

	static void Set(Component component, string field, object value)
	{
		// Public instance fields only. A name the type lacks makes GetField return null, and the
		// call throws.
		component.GetType().GetField(field).SetValue(component, value);
	}

	// Textures, skins, fonts, materials and sounds that the scene file would have assigned.
	static void Fill(MonoBehaviour behaviour)
	{
		// Any value made here replaces the field's initial value. Other types, and arrays whose
		// names are not in lengths, are left as they are.
		foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type type = field.FieldType;
			int length;
			object value = null;
			// e.g. a field mapImg gets a 1086 x 600 placeholder named "mapImg".
			if (type == typeof(Texture2D)) value = Resources.Placeholder(field.Name);
			else if (type == typeof(GUISkin)) value = new GUISkin(field.Name);
			else if (type == typeof(Font)) value = new Font(field.Name);
			else if (type == typeof(Material)) value = new Material { name = field.Name };
			else if (type == typeof(AudioSource)) value = behaviour.gameObject.AddComponent<AudioSource>();
			else if (type.IsArray && lengths.TryGetValue(field.Name, out length))
			{
				Array array = Array.CreateInstance(type.GetElementType(), length);
				for (int i = 0; i < length; i++)
					array.SetValue(type == typeof(RenderTexture[]) ? new RenderTexture(field.Name + (i + 1)) : (object)Resources.Placeholder(field.Name + (i + 1)), i);
				value = array;
			}
			if (value != null) field.SetValue(behaviour, value);
		}
	}
}
