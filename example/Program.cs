// The start: does the engine's part. It builds each scene from the real scripts, passes on the
// player's clicks and keys, runs the frames and prints what a player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	static Game()
	{
		// PlayerLoop keeps scenes in the order they are registered, so PlayScreen is index 0, Main
		// 1 and Loading 2; Application.LoadLevel finds a scene by this name, and Loading builds no
		// objects.
		PlayerLoop.Register("PlayScreen", Menu);
		PlayerLoop.Register("Main", InGame);
		// The loading scene's script is not in this code.
		PlayerLoop.Register("Loading", () => { });
	}

	static void Main(string[] args)
	{
		bool quit = false;
		// Application.Quit raises quitting, so the loop stops after printing the screen for the
		// command that quit.
		Application.quitting += () => quit = true;
		Start();
		Console.WriteLine(Show());
		string command;
		// The loop also ends when input runs out, because ReadLine then gives null.
		while (!quit && (command = Console.ReadLine()) != null)
		{
			Run(command.Trim());
			Console.WriteLine(Show());
		}
	}

	public static void Start()
	{
		// LoadLevel only marks the level as pending. Frames builds it at the end of the first
		// frame and runs its Start methods in the second.
		Application.LoadLevel("PlayScreen");
		Frames();
	}

	/// <summary>
	/// "Escape" holds Escape for the frame; "Script.Method" clicks a button whose onClick calls that
	/// public method. A level loaded in the frame is shown after its first frame.
	/// </summary>
	public static void Run(string command)
	{
		string[] parts = command.Split('.');
		// A command such as "PlayScreen.play" splits into the script type name "PlayScreen" and
		// the method "play". The lookup searches components on every object, including hidden
		// ones.
		MonoBehaviour script = Find<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == parts[0]);
		// "Escape" has one part, so method stays null. GetMethod here finds only public methods,
		// and Invoke passes no arguments.
		System.Reflection.MethodInfo method = parts.Length == 2 ? script?.GetType().GetMethod(parts[1]) : null;
		// The key is checked first. It stays held only for the next frame, which releases it.
		if (command == "Escape")
			Input.Hold(KeyCode.Escape);
		else if (method != null)
			method.Invoke(script, null);
		else
			Console.WriteLine("no such button: " + command);
		Frames();
	}

	static void Frames()
	{
		// A second frame runs only when the first loaded a level. A level requested during that
		// second frame is built but does not run until the next command.
		if (PlayerLoop.Frame())
			PlayerLoop.Frame();
	}

	/// <summary>
	/// Components on inactive objects and disabled components are included.
	/// </summary>
	public static T[] Find<T>()
	{
		return PlayerLoop.objects.SelectMany(o => o.components).OfType<T>().ToArray();
	}

	public static string Show()
	{
		// Objects are grouped by what they carry. Canvas objects are listed by their enabled flag,
		// objects with no components by activeSelf, and objects with an interactable Button as
		// levels.
		var canvases = PlayerLoop.objects.Where(o => o.GetComponent<Canvas>() != null);
		var others = PlayerLoop.objects.Where(o => o.components.Count == 0);
		var levels = PlayerLoop.objects.Where(o => o.GetComponent<Button>()?.interactable == true);
		// Each Renderer contributes its first material, which Show prints by name.
		var bodies = Find<Renderer>().Select(r => r.materials[0]);
		// The scene name is indexed by loadedLevel, so a level must already be loaded, as Start
		// ensures.
		return "scene " + PlayerLoop.scenes[PlayerLoop.loadedLevel].Key
			+ "\n  canvases on: " + Names(canvases.Where(o => o.GetComponent<Canvas>().enabled))
			+ "; off: " + Names(canvases.Where(o => !o.GetComponent<Canvas>().enabled))
			+ "\n  shown: " + Names(others.Where(o => o.activeSelf))
			+ "; hidden: " + Names(others.Where(o => !o.activeSelf))
			+ "\n  interactable levels: " + Names(levels)
			+ "\n  body: " + string.Join(" ", bodies)
			+ "\n  timeScale " + Time.timeScale + ", audio paused " + AudioListener.pause;
	}

	static string Names(System.Collections.Generic.IEnumerable<GameObject> objects)
	{
		return string.Join(" ", objects.Select(o => o.name));
	}

	/// <summary>
	/// Every canvas starts disabled, so only the ones that the scripts' Start or button methods
	/// enable are shown.
	/// </summary>
	static Canvas NewCanvas(string name)
	{
		Canvas canvas = new GameObject(name).AddComponent<Canvas>();
		canvas.enabled = false;
		return canvas;
	}

	/// <summary>
	/// The PlayScreen scene's objects are created here and assigned to the fields that the menu
	/// scripts read. Menu runs anew on each load, because loading clears all objects.
	/// </summary>
	static void Menu()
	{
		PlayScreen menu = new GameObject("PlayScreen").AddComponent<PlayScreen>();
		menu.StartCanvas = NewCanvas("StartCanvas");
		menu.TruckCanvas = NewCanvas("TruckCanvas");
		menu.LevelCanvas = NewCanvas("LevelCanvas");
		menu.ShopCanvas = NewCanvas("ShopCanvas");
		menu.QuitCanvas = NewCanvas("QuitCanvas");
		menu.LoadingCanvas = NewCanvas("LoadingCanvas");
		menu.button = new GameObject("ClickSound").AddComponent<AudioSource>();
		menu.soundon = new GameObject("soundon");
		menu.soundoff = new GameObject("soundoff");

		LevelSelection levels = new GameObject("LevelSelection").AddComponent<LevelSelection>();
		levels.levelbtn = new GameObject[15];
		for (int i = 0; i < levels.levelbtn.Length; i++)
		{
			// Objects are numbered from 1, so index 3 is "Level4". Only Level1 is interactable
			// until LevelSelection's Start runs.
			levels.levelbtn[i] = new GameObject("Level" + (i + 1));
			levels.levelbtn[i].AddComponent<Button>().interactable = i == 0;
		}

		ClrScript colours = new GameObject("ClrScript").AddComponent<ClrScript>();
		// The colour index matches the saved BusColour value: 0 Red, 1 Blue, 2 Yellow, 3 Green.
		// The body starts Red.
		colours.colour = new[] { "Red", "Blue", "Yellow", "Green" }.Select(n => new Material(n)).ToArray();
		colours.TrainBody = new GameObject("TrainBody");
		colours.TrainBody.AddComponent<Renderer>().materials = new[] { colours.colour[0] };
		colours.AdPan = new GameObject("AdPan");
		colours.AdPan.SetActive(false);
		colours.SelectBtn = new GameObject("SelectBtn");

		ShareImage share = new GameObject("ShareImage").AddComponent<ShareImage>();
		share.promos = new GameObject("promos");
		share.promos.SetActive(false);
	}

	/// <summary>
	/// Main also has objects named QuitCanvas and ClickSound. Loading clears the menu's objects
	/// first, so the names never meet in one scene.
	/// </summary>
	static void InGame()
	{
		PauseSetting pause = new GameObject("PauseSetting").AddComponent<PauseSetting>();
		pause.pauseCanvas = NewCanvas("pauseCanvas");
		pause.QuitCanvas = NewCanvas("QuitCanvas");
		pause.button = new GameObject("ClickSound").AddComponent<AudioSource>();
	}
}
