/*
 * Drives the main menu built by Scenes.Menu, along with the small loader and browser components.
 * Results are read from PlayerPrefs, from Host.LevelAsked, and from printed output captured by
 * Logged. Each test starts from an empty scene with no saved preferences, so every saved value
 * comes from the test itself.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void MenuRestoresProgressAndOpensModesOrLevels()
	{
		PlayerPrefs.SetInt("LevelCurrent", 4);
		MenuManager menu = Scenes.Menu();
		Frames(1);
		Assert.Equal(4, menu.playerInfo.LevelCurrent);
		Assert.Equal(4, PlayerPrefs.GetInt("MaxOpenLevel"));
		// LevelCurrent 4 is copied to MaxOpenLevel; locks 1 and 3 are hidden while lock 4 stays
		// shown.
		Assert.False(menu.locked[1].activeSelf || menu.locked[3].activeSelf);
		Assert.True(menu.locked[4].activeSelf);
		Assert.True(menu.modes.activeSelf);
		Assert.False(menu.lvls.activeSelf);

		// Setting lvls to 1 makes the next menu open the levels panel instead of modes, and the
		// flag is reset to 0 so it applies only once.
		PlayerPrefs.SetInt("lvls", 1);
		MenuManager back = Scenes.Menu();
		Frames(1);
		Assert.True(back.lvls.activeSelf);
		Assert.False(back.modes.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("lvls"));
	}

	[Fact]
	public void LoadLevelSavesTheLevelInLevelModeUnlessLocked()
	{
		PlayerPrefs.SetInt("GAMEMODE", 1);
		MenuManager menu = Scenes.Menu();
		Frames(1);
		// With no saved progress, level 2 is refused: no level is asked for and the loading text
		// stays hidden.
		menu.LoadLevel(2);
		Assert.Null(Host.LevelAsked);
		Assert.False(menu.textLoading.activeSelf);

		// Level 1 is allowed. It prints a message, asks for "game", saves LevelCurrent 1 and sets
		// GAMEMODE to 0.
		Assert.Contains("Level 1 loaded", Logged(() => menu.LoadLevel(1)));
		Assert.Equal("game", Host.LevelAsked);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelCurrent"));
		Assert.Equal(0, PlayerPrefs.GetInt("GAMEMODE"));
	}

	[Fact]
	public void LoadSurvivalSavesSurvivalMode()
	{
		MenuManager menu = Scenes.Menu();
		Frames(1);
		menu.LoadSurvival();
		Assert.Equal("game", Host.LevelAsked);
		// Survival saves GAMEMODE 1, while loading a level saves 0.
		Assert.Equal(1, PlayerPrefs.GetInt("GAMEMODE"));
	}

	[Fact]
	public void WebPagesAreHandedOn()
	{
		MenuManager menu = Scenes.Menu();
		OpenBrowser browser = new GameObject("browser").AddComponent<OpenBrowser>();
		// Both addresses must reach the console output captured by Logged.
		string log = Logged(() => {
			menu.OpenGameURL("https://example.org/game");
			browser.OpenHTML("https://example.org/page");
		});
		Assert.Contains("https://example.org/game", log);
		Assert.Contains("https://example.org/page", log);
	}

	[Fact]
	public void LevelLoaderEndsTheSceneAndAsksForTheLevel()
	{
		new GameObject("loader").AddComponent<LevelLoader>().LoadLevel("menu");
		Assert.Equal("menu", Host.LevelAsked);
		// The loader's own GameObject must be gone once the level has been asked for.
		Assert.Null(GameObject.Find("loader"));
	}
}
