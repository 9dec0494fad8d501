/*
 * Runs the two menu scenes on the host's simulated clock and input. It checks the main menu's
 * laugh animation and its rate, quit and play buttons, then the versus intro's timed reveal and
 * its next button. Each test checks animator flags, heard clips, recorded output and the loaded
 * level.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	BgMusic Music()
	{
		return Host.Wire(Host.Add<BgMusic>("BgMusic"));
	}

	[Fact]
	public void MainMenuLaughsEveryFourSecondsPlaysAndQuits()
	{
		Host.NewGame();
		Application.LoadLevel("Menu");
		Music();
		MenuManager menu = Host.Wire(Host.Add<MenuManager>("MenuManager"));
		// The laugh flag stays off through 2.9 seconds, is on by 3.1, off again by 4.1 and back on
		// by 7.1.
		EngineHost.Run(2.9f);
		Assert.False(menu.dauAnimator.GetBool("isCuoi"));
		EngineHost.Run(0.2f);
		Assert.True(menu.dauAnimator.GetBool("isCuoi"));
		Assert.True(Host.Heard("_cuoiMenu"));
		EngineHost.Run(1f);
		Assert.False(menu.dauAnimator.GetBool("isCuoi"));
		EngineHost.Run(3f);
		Assert.True(menu.dauAnimator.GetBool("isCuoi"));

		Host.Tap("btnRate", menu.OnMenuClick);
		Assert.Contains("open: market://details?id=com.example.trollquest2016", EngineHost.output);
		PlayerPrefs.SetInt("maxLevel", 3);
		// Escape must quit within a second and leave the saved prefs file holding the maxLevel set
		// just before.
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Run(1f);
		Assert.True(EngineHost.quit);
		Assert.Contains("maxLevel=3", File.ReadAllLines(EngineHost.prefsFile));

		Host.Tap("btnPlay", menu.OnMenuClick);
		Assert.Equal("Menu2", Application.loadedLevelName);
	}

	[Fact]
	public void VersusIntroShowsEachSideThenTheButtons()
	{
		Host.NewGame();
		Application.LoadLevel("Menu");
		Music();
		Application.LoadLevel("Menu2");
		Menu2 intro = Host.Wire(Host.Add<Menu2>("Menu2"));
		// These are switched off first, so each later assert sees the intro turn them on in order:
		// left, right, vs, then both buttons.
		foreach (GameObject obj in new[] { intro.trai, intro.phai, intro.vs, intro.btnBack, intro.btnNext })
			obj.SetActive(false);
		EngineHost.Frame(0.01f);
		Assert.True(intro.trai.activeSelf && Host.Heard("_cuoiTrai"));
		Assert.False(intro.phai.activeSelf);
		EngineHost.Run(1.5f);
		Assert.True(intro.phai.activeSelf && Host.Heard("_cuoiPhai"));
		Assert.False(intro.vs.activeSelf);
		EngineHost.Run(1f);
		Assert.True(intro.vs.activeSelf && Host.Heard("_vsSound"));
		Assert.False(intro.btnNext.activeSelf);
		EngineHost.Run(1f);
		Assert.True(intro.btnBack.activeSelf && intro.btnNext.activeSelf);

		Host.Tap("btnNext", intro.OnNextClick);
		Assert.Equal("Level", Application.loadedLevelName);
	}
}
