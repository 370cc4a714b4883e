/*
 * xUnit tests play the game through Game.Run, as a player typing commands would. Each test checks
 * the loaded scene, the enabled canvases, saved preferences and printed output. All game state is
 * static, so the constructor resets it, and parallel runs are turned off. Said returns what was
 * printed since its last call, so each check sees only the output of the commands in between.
 */
using System;
using System.IO;
using System.Linq;
using admob;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the menu as the example does, on a fresh install, and reads what it prints.
public class GameTests
{
	/// <summary>
	/// Everything written to Console ends up here, including every Debug.Log from the stubs.
	/// </summary>
	StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit creates a new instance for each test, so this reset and a fresh menu come before every
	/// test.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
		// levelbool is static and survives both scene loads and tests.
		PauseSetting.levelbool = false;
		// Output is redirected before Start, so the menu's first "interstitial loaded" is
		// captured.
		Console.SetOut(output);
		Game.Start();
	}

	/// <summary>
	/// Single throws unless exactly one such component exists. Only the current scene counts,
	/// because loading clears all objects.
	/// </summary>
	static T One<T>() { return Game.Find<T>().Single(); }

	static string[] CanvasesOn()
	{
		// Objects without a Canvas give null, which is not equal to true.
		return PlayerLoop.objects.Where(o => o.GetComponent<Canvas>()?.enabled == true).Select(o => o.name).ToArray();
	}

	static string Scene() { return PlayerLoop.scenes[Application.loadedLevel].Key; }

	string Said()
	{
		string said = output.ToString();
		output.GetStringBuilder().Clear();
		return said;
	}

	[Fact]
	public void MenuOpensOnTheStartCanvasWithTheSavedSoundIcon()
	{
		Assert.Equal(new[] { "StartCanvas" }, CanvasesOn());
		Assert.True(One<PlayScreen>().soundon.activeSelf);
		Assert.Contains("interstitial loaded", Said());

		// The saved value is read again only after Start rebuilds the menu.
		PlayerPrefs.SetInt("SoundOnOff", 1);
		Game.Start();
		Assert.False(One<PlayScreen>().soundon.activeSelf);
		Assert.True(One<PlayScreen>().soundoff.activeSelf);
	}

	[Fact]
	public void MenuButtonsSwitchCanvases()
	{
		// Each row pairs a command with the only canvas expected on after it. Escape on the menu
		// opens QuitCanvas.
		string[,] steps = {
			{ "PlayScreen.play", "TruckCanvas" }, { "PlayScreen.Select", "LevelCanvas" },
			{ "PlayScreen.LevelbackBtn", "TruckCanvas" }, { "PlayScreen.TruckbackBtn", "StartCanvas" },
			{ "PlayScreen.Shop", "ShopCanvas" }, { "PlayScreen.ShopBack", "StartCanvas" },
			{ "PlayScreen.play", "TruckCanvas" }, { "Escape", "QuitCanvas" }, { "PlayScreen.NoBtn", "StartCanvas" } };
		for (int i = 0; i < steps.GetLength(0); i++)
		{
			Game.Run(steps[i, 0]);
			Assert.Equal(new[] { steps[i, 1] }, CanvasesOn());
		}

		bool quit = false;
		Action quitting = () => quit = true;
		Application.quitting += quitting;
		Game.Run("PlayScreen.YesBtn");
		// The handler is removed so it does not stay on the static event into later tests.
		Application.quitting -= quitting;
		Assert.True(quit);
	}

	[Fact]
	public void SoundOffSilencesTheClicksUntilTurnedBackOn()
	{
		Game.Run("PlayScreen.play");
		Assert.Contains("click sounded", Said());

		// Turning sound off saves 1 and swaps the icons. The next click then prints nothing until
		// sound is turned back on, which saves 0.
		Game.Run("PlayScreen.soud");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOnOff"));
		Assert.True(One<PlayScreen>().soundoff.activeSelf);
		Assert.False(One<PlayScreen>().soundon.activeSelf);
		Game.Run("PlayScreen.TruckbackBtn");
		Assert.DoesNotContain("click sounded", Said());

		Game.Run("PlayScreen.soud");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOnOff"));
		Assert.True(One<PlayScreen>().soundon.activeSelf);
		Assert.Contains("click sounded", Said());
	}

	[Fact]
	public void StoreLinksOpenTheirAddresses()
	{
		// Four links from the menu and one from Main's PauseSetting give five OpenURL lines in
		// total.
		foreach (string link in new[] { "Rate", "MoreGames", "pRADOzOHAIN", "ChinaBus" })
			Game.Run("PlayScreen." + link);
		Game.Run("PlayScreen.Game");
		Game.Run("PauseSetting.Rate");
		Assert.Equal(5, Said().Split('\n').Count(l => l.StartsWith("OpenURL https://")));
	}

	[Fact]
	public void GameLoadsMainWithTheLoadingCanvasAndAnInterstitial()
	{
		// The reference outlives the load that clears the objects, so it still shows that Game
		// enabled LoadingCanvas before leaving.
		PlayScreen menu = One<PlayScreen>();
		Game.Run("PlayScreen.Game");
		Assert.Equal("Main", Scene());
		Assert.True(menu.LoadingCanvas.enabled);
		Assert.Contains("interstitial shown", Said());

		Game.Run("PauseSetting.NextLevel");
		Game.Run("LevelSelection.Game");
		Assert.Equal("Main", Scene());
	}

	[Fact]
	public void LevelUnlocksRiseToTheChosenLevelAndNeverFall()
	{
		// Choosing Level4 saves LevelNumber 4. After a reload, lockCity is 4 and Level1 to Level3
		// are interactable. Choosing Level2 afterwards leaves lockCity at 4.
		Game.Run("LevelSelection.Level4");
		Assert.Equal(4, PlayerPrefs.GetInt("LevelNumber"));
		Game.Start();
		Assert.Equal(4, PlayerPrefs.GetInt("lockCity"));
		Assert.Equal(new[] { true, true, true, false }, One<LevelSelection>().levelbtn.Take(4).Select(b => b.GetComponent<Button>().interactable));

		Game.Run("LevelSelection.Level2");
		Game.Start();
		Assert.Equal(4, PlayerPrefs.GetInt("lockCity"));
	}

	[Fact]
	public void ColoursShowTheSavedOneAndSaveOnlyUnlockedOnes()
	{
		// Saved colour 2 shows Yellow. clr steps to Green, a locked colour, so AdPan shows and the
		// save stays 2. The next clr wraps to Red and saves 0. Once clr3 is set, clrBack wraps
		// from Red to Green and saves 3.
		PlayerPrefs.SetInt("BusColour", 2);
		Game.Start();
		ClrScript colours = One<ClrScript>();
		Assert.Equal("Yellow", Body());

		Game.Run("ClrScript.clr");
		Assert.Equal("Green", Body());
		Assert.True(colours.AdPan.activeSelf);
		Assert.False(colours.SelectBtn.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("BusColour"));

		Game.Run("ClrScript.clr");
		Assert.Equal("Red", Body());
		Assert.False(colours.AdPan.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("BusColour"));

		PlayerPrefs.SetInt("clr3", 1);
		Game.Run("ClrScript.clrBack");
		Assert.Equal("Green", Body());
		Assert.True(colours.SelectBtn.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("BusColour"));
	}

	static string Body() { return One<Renderer>().materials[0].name; }

	[Fact]
	public void PauseStopsTimeAndAudioAndResumeUndoesIt()
	{
		Game.Run("PlayScreen.Game");
		// The load's output is discarded, so the check below sees only what the pause printed.
		Said();
		Game.Run("PauseSetting.pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Equal(new[] { "pauseCanvas" }, CanvasesOn());
		Assert.Contains("interstitial shown", Said());

		Game.Run("PauseSetting.Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Empty(CanvasesOn());
	}

	[Fact]
	public void InterstitialShowsOnlyWhenOneWasLoaded()
	{
		Game.Run("PlayScreen.Game");
		// Showing the interstitial directly uses up the one loaded with Main, so the pause finds
		// none to show.
		Admob.Instance().showInterstitial();
		Said();
		Game.Run("PauseSetting.pause");
		Assert.DoesNotContain("interstitial shown", Said());
	}

	[Fact]
	public void RestartReloadsTheLevelRunning()
	{
		Game.Run("PlayScreen.Game");
		// Restart reloads Main, so a new PauseSetting replaces this one.
		PauseSetting before = One<PauseSetting>();
		Game.Run("PauseSetting.pause");
		Game.Run("PauseSetting.Restart");
		Assert.Equal("Main", Scene());
		Assert.NotSame(before, One<PauseSetting>());
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void InGameQuitPromptSlowsTimeAndYesLeavesForLoading()
	{
		Game.Run("PlayScreen.Game");
		Game.Run("Escape");
		// The quit prompt sets timeScale to this small nonzero value rather than 0, and the test
		// compares it exactly.
		Assert.Equal(0.0000001f, Time.timeScale);
		Assert.Equal(new[] { "QuitCanvas" }, CanvasesOn());
		Game.Run("PauseSetting.NoBtn");
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(CanvasesOn());

		Game.Run("Escape");
		Said();
		Game.Run("PauseSetting.YesBtn");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("DestroyBackground"));
		Assert.Equal("Loading", Scene());
		Assert.Contains("interstitial shown", Said());
	}

	[Fact]
	public void MainMenuRunsTimeAndAudioAndLoadsLoading()
	{
		Game.Run("PlayScreen.Game");
		Game.Run("PauseSetting.pause");
		Game.Run("PauseSetting.MainMenu");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("DestroyBackground"));
		Assert.Equal("Loading", Scene());
	}

	[Fact]
	public void NextLevelOpensTheMenuOnTheLevelList()
	{
		Game.Run("PlayScreen.Game");
		Game.Run("PauseSetting.pause");
		Game.Run("PauseSetting.NextLevel");
		// NextLevel returns to the menu on LevelCanvas, and levelbool ends up false again.
		Assert.Equal("PlayScreen", Scene());
		Assert.Equal(new[] { "LevelCanvas" }, CanvasesOn());
		Assert.False(PauseSetting.levelbool);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void ShareSavesAScreenPngAndSharesIt()
	{
		// A fresh temporary folder ensures the PNG that is read was written by this share.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		string path = Application.persistentDataPath + "/ZENLALIO/GamePromo.png";
		Game.Run("ShareImage.takeScreenShotAndShare");

		byte[] png = File.ReadAllBytes(path);
		// These are the first four bytes of the PNG signature. Width and height are big-endian in
		// the IHDR chunk; for example, 800 is stored as bytes 3 and 32, and 3 << 8 | 32 gives 800.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
		Assert.Equal(Screen.width, png[18] << 8 | png[19]);
		Assert.Equal(Screen.height, png[22] << 8 | png[23]);
		Assert.False(One<ShareImage>().promos.activeSelf);
		string said = Said();
		Assert.Contains("startActivity", said);
		Assert.Contains("addFlags(1)", said);
		Assert.Contains("getUriForFile(com.unity3d.player.UnityPlayer.currentActivity, "
			+ Application.identifier + ".fileprovider, java.io.File(" + path + "))", said);
		Assert.DoesNotContain("file://", said);
		Assert.Contains("setType(image/png)", said);
	}
}
