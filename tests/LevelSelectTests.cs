/*
 * Checks the basic mode's level select scene Level and the in-level MenuLevel. It covers which
 * grid buttons the stored maxLevel unlocks, what a click on each one opens, and the menu's sound
 * toggle and scene buttons. Host.LevelSelect builds a grid of twelve buttons for scenes level2 to
 * level15.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
	[Fact]
	public void FreshGameUnlocksLevelOneKeepsItAcrossRestartsAndOpensIt()
	{
		Host.NewGame();
		Level select = Host.LevelSelect();
		// A thirteenth button with an empty scene name is left out, so Level.levelList holds 12
		// after the first frame.
		Host.GridButton(select, 13, "");
		EngineHost.Frame(0.01f);
		Assert.Equal(1, Level.maxLevel);
		Assert.Equal(12, Level.levelList.Count);
		// Unlocked buttons get their number as normalSprite, and locked ones keep none.
		Assert.Equal("1", GameObject.Find("Level 1").GetComponent<UIButton>().normalSprite);
		Assert.Null(GameObject.Find("Level 2").GetComponent<UIButton>().normalSprite);

		// Saved, then EngineHost.Reset, so the next LevelSelect reads maxLevel 4 as a restarted
		// program would.
		PlayerPrefs.SetInt("maxLevel", 4);
		PlayerPrefs.Save();
		EngineHost.Reset();
		select = Host.LevelSelect();
		EngineHost.Frame(0.01f);
		Assert.Equal(4, Level.maxLevel);
		Assert.Equal("4", GameObject.Find("Level 4").GetComponent<UIButton>().normalSprite);
		// Level 5 is beyond maxLevel 4 and loads nothing. Level 3 sets currentLevel 3 and loads
		// its scene, level4.
		GameObject.Find("Level 5").SendMessage("OnClick");
		Assert.Equal("Level", Application.loadedLevelName);
		GameObject.Find("Level 3").SendMessage("OnClick");
		Assert.Equal(3, Level.currentLevel);
		Assert.Equal("level4", Application.loadedLevelName);
	}

	[Fact]
	public void StoredZeroReadsAsOneAndALevelWithoutSceneShowsTheNotice()
	{
		Host.NewGame();
		PlayerPrefs.SetInt("maxLevel", 0);
		Level select = Host.LevelSelect();
		// Clearing level 1's scene name drops it from levelList, leaving 11, and a click on it
		// shows panelNotice instead of loading.
		GameObject.Find("Level 1").GetComponent<InfoLevel>().sceneName = "";
		EngineHost.Frame(0.01f);
		Assert.Equal(1, Level.maxLevel);
		Assert.Equal(11, Level.levelList.Count);

		GameObject.Find("Level 1").SendMessage("OnClick");
		Assert.True(select.panelNotice.activeSelf);
		Assert.True(select.panelNotice.GetComponent<Animation>().IsPlaying("panelNotice"));
		Assert.Equal("Level", Application.loadedLevelName);
		select.OnClosePanel();
		Assert.False(select.panelNotice.activeSelf);

		select.OnMoregameClick();
		Assert.Contains("open: https://play.google.com/store/apps/developer?id=EVRENIA+Studio", EngineHost.output);
		select.OnAdvanceGameClick();
		Assert.Equal("promenu_list", Application.loadedLevelName);
		select = Host.LevelSelect();
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Frame(0.01f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void InLevelMenuShowsTheLevelTogglesSoundAndMovesOn()
	{
		Host.NewGame();
		Host.BasicLevel<Level3>(2);
		MenuLevel menu = Host.Wire(Host.Add<MenuLevel>("MenuLevel"));
		EngineHost.Frame(0.01f);
		Assert.Equal("Level 2", menu.lbLevel.text);
		Assert.True(menu.volumeSprite.enabled);
		Assert.False(menu.gameObject.activeSelf);

		Host.Tap("sound", menu.OnMenuClick);
		Assert.False(menu.volumeSprite.enabled || Level.isSoundOn);
		Assert.Equal(0, AudioListener.volume);
		GameObject.Find("sound").SendMessage("OnClick");
		Assert.True(menu.volumeSprite.enabled && Level.isSoundOn);
		Assert.Equal(1, AudioListener.volume);

		Host.Tap("btnAgain", menu.OnMenuClick);
		Assert.Equal("level3", Application.loadedLevelName);
		// The reload destroyed menu's object, yet the following Tap calls still take their
		// callbacks from that instance, and each one must load its scene.
		Assert.True(menu == null);
		Host.Tap("btnNext", menu.OnMenuClick);
		Assert.Equal(3, Level.currentLevel);
		Assert.Equal("level4", Application.loadedLevelName);
		Host.Tap("btnNextForLevel12", menu.OnMenuClick);
		Assert.Equal("proplay", Application.loadedLevelName);
		Host.Tap("selectLevel", menu.OnMenuClick);
		Assert.Equal("Level", Application.loadedLevelName);
	}
}
