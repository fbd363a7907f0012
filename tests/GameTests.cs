/*
 * These tests drive the game only through Player.Start and Player.Run, as the example's main loop
 * does, and read results from the rendered View line, the scene and the captured console. Each
 * test builds a fresh menu with Player.Start, and Boss opens the round by tapping Play. Sounds are
 * counted from the "sound name clip" lines that AudioSource writes to the console. Time passes
 * only as frames: "wait S" in Player.Run comes to round(S*30) frames in all.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game, part by part, through the example's levels, driven as the example drives them.</summary>
public class GameTests
{
	/// <summary>
	/// Console output is redirected here in the constructor, and each test gets its own instance,
	/// so Sounds sees only that test's lines.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		System.Console.SetOut(output);
	}

	static string Sprite(string name) => GameObject.Find(name).GetComponent<UISprite>().spriteName;
	static string[] Markers() => GameObject.FindObjectsOfType<Arc>().Select(arc => arc.GetComponent<UISprite>().spriteName).ToArray();
	string[] Sounds() => output.ToString().Split('\n').Where(line => line.StartsWith("sound ")).ToArray();

	/// <summary>
	/// Start builds and loads "menu" in its first frame; the Play tap then has Boss built at the
	/// end of the next frame.
	/// </summary>
	static void Boss()
	{
		Player.Start();
		Player.Run("Play");
	}

	/// <summary>Plays the melody through, then taps the jelly buttons in its order.</summary>
	static void Solve()
	{
		Player.Run("Znak");
		// Wait level+3 seconds; at level 1 that is "wait 4", 120 frames.
		Player.Run("wait " + (Cycle.level + 3));
		// Find returns the first match in hierarchy order, and Gelatin (set 0) is built before
		// set_1..set_3, so a name like jelly_5 taps the button rather than a sound in another set.
		foreach (var sound in Cycle.Guess.Take(Cycle.level + 2).ToArray())
			Player.Run(sound.name);
	}

	[Theory]
	[InlineData("de-DE", "Multilang", "DE")]
	[InlineData("ru-RU", "Multilang", "EN")]
	[InlineData("de-DE", "Japanese", "JP")]
	public void BuildSettingsPickTheLanguageAndLoadEveryFile(string culture, string setting, string code)
	{
		// The UI culture feeds Application.systemLanguage: de-DE gives German, while ru-RU gives
		// Russian, which the enum lacks, so it becomes Unknown.
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Player.Start("-language", setting);
		Assert.Equal(code, Localization.language);
		Assert.All(GameObject.Find("Settings").GetComponent<Localization>().languages, Assert.NotNull);
	}

	[Theory]
	[InlineData("1080", "1920", "banner shown 168 ", "-banner")]
	[InlineData("1920", "1080", "banner shown 300 ", "-banner")]
	[InlineData("1080", "1920", "banner hidden ")]
	public void BannerStripFollowsTheFlagAndTheScreen(string width, string height, string banner, params string[] flag)
	{
		// The trailing space keeps a bigger number, such as 1680, from matching 168, because View
		// appends " name=sprite" entries after it.
		Assert.Contains(banner, Player.Start(flag.Concat(new[] { "-screen-width", width, "-screen-height", height }).ToArray()));
		Assert.Contains(banner, Player.Run("Play"));
	}

	[Fact]
	public void PlayOpensTheRoundAndTheBackKeyLeavesIt()
	{
		Player.Start();
		Assert.StartsWith("Boss ", Player.Run("Play"));
		Assert.StartsWith("menu ", Player.Run("escape"));
		Assert.False(Application.quit);
		Player.Run("escape");
		Assert.True(Application.quit);
	}

	[Fact]
	public void EachSkipShowsOneMoreMarkerAndDrawsOneMoreSoundUpToLevelTen()
	{
		Boss();
		for (int level = 1; level <= 10; level++)
		{
			Assert.Equal(level, Cycle.level);
			Assert.Equal(level + 2, Markers().Length);
			// The first level+2 guesses must all share one parent, so they come from a single
			// sound set.
			Assert.Single(Cycle.Guess.Take(level + 2).Select(sound => sound.transform.parent).Distinct());
			Solve();
			Player.Run("Znak");
		}
		Assert.Equal(10, Cycle.level);
		Assert.Equal(12, Markers().Length);
		Player.Run("Znak");
		foreach (var sound in Cycle.Guess.Take(3).ToArray())
			Player.Run(sound.name);
		Player.Run("escape");
		Player.Run("Play");
		Assert.Equal(1, Cycle.level);
		Assert.Equal(3, Markers().Length);
		Player.Run(Cycle.Guess[0].name);
		Assert.Equal("button_3", Markers()[0]);
		Solve();
		Assert.All(Markers(), marker => Assert.Equal("button_1", marker));
	}

	[Fact]
	public void PlaybackLightsEachMarkerInTurnAndPauseRestoresThem()
	{
		Boss();
		Player.Run("Znak");
		for (int i = 0; i < 3; i++)
		{
			Player.Run("wait 1.1");
			Assert.Equal("button_2", Markers()[i]);
			Assert.Equal(i + 1, Sounds().Length);
		}
		// Three waits of 1.1 s (99 frames), plus 30 more.
		Player.Run("wait 1");
		Assert.Equal("refresh", Sprite("Znak"));
		Assert.Equal(Cycle.Guess.Take(3).Select(sound => "sound " + sound.name + " " + sound.clip.name), Sounds());
		Player.Run("Znak");
		Player.Run("wait 1.1");
		Assert.Equal("button_2", Markers()[0]);
		Player.Run("Znak");
		Player.Run("wait 2");
		Assert.Equal("refresh", Sprite("Znak"));
		Assert.All(Markers(), marker => Assert.Equal("button_3", marker));
		Assert.Equal(4, Sounds().Length);
	}

	[Fact]
	public void RightTapsMarkTheMarkersAndEndTheRoundWhileAWrongTapClearsThem()
	{
		Boss();
		// OnPress is sent without a frame, so the scale and the sound below must appear inside the
		// press handler itself.
		GameObject.Find("jelly_1").SendMessage("OnPress", true);
		Assert.Equal(1.2f, GameObject.Find("jelly_1").transform.localScale.x);
		Assert.Equal("sound jelly_1 clip_0_1", Sounds().Single());
		Player.Run("Znak");
		Player.Run("wait 4");
		Player.Run(Cycle.Guess[0].name);
		Assert.Equal("button_1", Markers()[0]);
		// Choose a button other than Guess[1] so that this tap is certainly wrong.
		Player.Run(Cycle.Guess[1].name == "jelly_1" ? "jelly_2" : "jelly_1");
		Assert.All(Markers(), marker => Assert.Equal("button_3", marker));
		foreach (var sound in Cycle.Guess.Take(3).ToArray())
			Player.Run(sound.name);
		Assert.All(Markers(), marker => Assert.Equal("button_1", marker));
		Assert.Equal("skip", Sprite("Znak"));
		Assert.False(Cycle.igranahata);
		// Count the sound lines so far; Sounds()[replay] is then the first sound printed during
		// the wait.
		var replay = Sounds().Length;
		Player.Run("wait 2");
		Assert.Equal("skip", Sprite("Znak"));
		Assert.EndsWith(Cycle.Guess[0].clip.name, Sounds()[replay]);
		var solver = Cycle.Guess[2].name;
		Player.Run("Znak");
		Player.Run(solver);
		Assert.Equal("play", Sprite("Znak"));
	}

	[Fact]
	public void JellySpritesAreDrawnAtStartAndAgainShortlyAfterASkip()
	{
		Boss();
		string[] Jellies() => GameObject.Find("Gelatin").GetComponentsInChildren<UISprite>().Select(jelly => jelly.spriteName).ToArray();
		var first = Jellies();
		Solve();
		Player.Run("Znak");
		Assert.Equal(first, Jellies());
		Player.Run("wait 0.5");
		var again = Jellies();
		Assert.NotEqual(first, again);
		// Each jelly sprite name must parse as an integer from 1 to 12.
		Assert.All(first.Concat(again), sprite => Assert.InRange(int.Parse(sprite), 1, 12));
	}
}
