// The Unity player's part, and no more: registers the levels "menu" and "Boss", built in code from the
// game's classes as the scenes hold them, takes taps and the back key from standard input, runs frames
// and prints the screen after each line.
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
	public static void Main(string[] args)
	{
		System.Console.WriteLine(Start(args));
		for (string line; !Application.quit && (line = System.Console.ReadLine()) != null;)
			System.Console.WriteLine(Run(line));
	}

	/// <summary>Takes the command line as the player does, registers the levels and loads "menu".</summary>
	public static string Start(params string[] args)
	{
		string Arg(string name, string value) => System.Array.IndexOf(args, name) is int i && i >= 0 ? args[i + 1] : value;
		Screen.width = int.Parse(Arg("-screen-width", "1080"));
		Screen.height = int.Parse(Arg("-screen-height", "1920"));
		var language = System.Enum.Parse<BuildSettings.LanguageSettings>(Arg("-language", "Multilang"));
		Application.quit = false;
		Application.levels["menu"] = () =>
		{
			var settings = Add<BuildSettings>("Settings", null, typeof(Localization));
			settings.language = language;
			settings.banner = args.Contains("-banner");
			Add<UIRoot>("UI Root", null).manualHeight = 1920;
			Add<Banner>("Banner", null, typeof(UITexture));
			Add<UISprite>("Play", null, typeof(PlayMenu)).spriteName = "play";
		};
		Application.levels["Boss"] = () =>
		{
			Add<UIRoot>("UI Root", null, typeof(PlayMenu)).manualHeight = 1920;
			Add<Banner>("Banner", null, typeof(UITexture));
			var sets = new AudioSource[4][];
			for (int set = 0; set < 4; set++)
			{
				// Set 0 is the jelly buttons; Cycle's sound sets are named alike, and come after them.
				var holder = set == 0 ? Add<Clr>("Gelatin", null).transform : new GameObject("set_" + set).transform;
				sets[set] = new AudioSource[12];
				for (int i = 0; i < 12; i++)
				{
					sets[set][i] = Add<AudioSource>("jelly_" + (i + 1), holder, set == 0 ? new[] { typeof(UISprite), typeof(Music) } : new System.Type[0]);
					sets[set][i].clip = new AudioClip { name = "clip_" + set + "_" + (i + 1) };
				}
			}
			var markers = new GameObject("Markers").transform;
			for (int i = 1; i <= 12; i++)
				Add<UISprite>("arc_" + i, markers, typeof(Arc)).spriteName = "button_3";
			var cycle = Add<Cycle>("Znak", markers, typeof(UISprite));
			cycle.GetComponent<UISprite>().spriteName = "play";
			cycle.cycle_1 = sets[1];
			cycle.cycle_2 = sets[2];
			cycle.cycle_3 = sets[3];
		};
		Application.LoadLevel("menu");
		Application.Frame();
		return View();
	}

	/// <summary>One input line: a tap on the object of that name, "escape" or "wait S"; then one frame.</summary>
	public static string Run(string line)
	{
		if (line == "escape")
			Input.Press(KeyCode.Escape);
		else if (line.StartsWith("wait "))
			for (int frames = (int)System.Math.Round(float.Parse(line.Substring(5), CultureInfo.InvariantCulture) * 30); frames > 1; frames--)
				Application.Frame();
		else if (GameObject.Find(line) is GameObject tapped)
		{
			tapped.SendMessage("OnPress", true);
			tapped.SendMessage("OnPress", false);
		}
		Application.Frame();
		return View();
	}

	static T Add<T>(string name, Transform parent, params System.Type[] components) where T : Component
	{
		var gameObject = new GameObject(name, components.Prepend(typeof(T)).ToArray());
		gameObject.transform.parent = parent;
		return gameObject.GetComponent<T>();
	}

	/// <summary>The renderer's part: the level, the language, the banner strip and each shown sprite.</summary>
	static string View()
	{
		var banner = GameObject.Find("Banner").GetComponent<UITexture>();
		return Application.loadedLevelName + " " + Localization.language + " banner " + (banner.enabled ? "shown " + banner.topAnchor.absolute : "hidden")
			+ string.Concat(GameObject.FindObjectsOfType<UISprite>().Select(sprite => " " + sprite.name + "=" + sprite.spriteName));
	}
}
