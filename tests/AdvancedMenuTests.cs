/*
 * Covers the advanced mode's menus: the ManagerPanelBG intro panel in proplay, the SelectItem list
 * in promenu_list, and the PanelDialogMenu buttons. Progress lives in the PlayerPrefs keys
 * prolevelN, with level_load holding the current level. Each test checks those keys and
 * Application.loadedLevelName after every button.
 */
using UnityEngine;
using Xunit;

public class AdvancedMenuTests
{
	[Fact]
	public void IntroPanelResetsProgressOncePerRunThenStartsLevelOne()
	{
		Host.NewGame();
		Application.LoadLevel("proplay");
		Host.Wire(Host.Add<SoundEffectsHelper>("SoundEffectsHelper"));
		PlayerPrefs.SetInt("prolevel5", 1);
		ManagerPanelBG panel = Host.Wire(Host.Add<Animation>("PanelBG").gameObject.AddComponent<ManagerPanelBG>());
		// The reset happens as the component is added, before any frame runs. level_load and
		// prolevel1 become 1, and the prolevel5 set just above is cleared to 0.
		Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { PlayerPrefs.GetInt("level_load"), PlayerPrefs.GetInt("prolevel1"), PlayerPrefs.GetInt("prolevel5"), PlayerPrefs.GetInt("prolevel19") });
		EngineHost.Frame(0.01f);
		Assert.True(Host.Heard("BG_PanelSound"));

		// The first Button next only plays bg_idle_2 and hides mOb1 and mOb2. The second click on
		// the same button, already wired by Tap, loads prolevel1.
		Host.Tap("Button next", panel.OnClickButton);
		Assert.True(panel.GetComponent<Animation>().IsPlaying("bg_idle_2") && Host.Heard("CuoiDeuPart_1"));
		Assert.False(panel.mOb1.activeSelf || panel.mOb2.activeSelf);
		Assert.Equal("proplay", Application.loadedLevelName);
		GameObject.Find("Button next").SendMessage("OnClick");
		Assert.Equal("prolevel1", Application.loadedLevelName);
		Host.Tap("next", Host.Add<PanelDialogMenu>("PanelDialogMenu").OnClickButton);
		Assert.Equal("prolevel2", Application.loadedLevelName);

		// A second visit in the same run keeps the progress, and its level 1 is the current level.
		PlayerPrefs.SetInt("prolevel5", 1);
		// Neither NewGame nor EngineHost.Reset runs between visits, so this is the same run and
		// prolevel5 survives the panel's start.
		Application.LoadLevel("proplay");
		panel = Host.Wire(Host.Add<Animation>("PanelBG").gameObject.AddComponent<ManagerPanelBG>());
		Assert.Equal(1, PlayerPrefs.GetInt("prolevel5"));
		EngineHost.Frame(0.01f);
		Host.Tap("Button next", panel.OnClickButton);
		Host.Tap("Button next", panel.OnClickButton);
		Assert.Equal("prolevel1", Application.loadedLevelName);
		Host.Tap("reset", Host.Add<PanelDialogMenu>("PanelDialogMenu").OnClickButton);
		Assert.Equal("prolevel1", Application.loadedLevelName);

		Application.LoadLevel("proplay");
		panel = Host.Wire(Host.Add<Animation>("PanelBG").gameObject.AddComponent<ManagerPanelBG>());
		EngineHost.Frame(0.01f);
		Host.Tap("Button menu", panel.OnClickButton);
		Assert.Equal("promenu_list", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectUncoversAndOpensOnlyUnlockedLevels()
	{
		Host.NewGame();
		PlayerPrefs.SetInt("prolevel3", 1);
		PlayerPrefs.SetInt("prolevel12", 1);
		Application.LoadLevel("promenu_list");
		SelectItem select = Host.Wire(Host.Add<SelectItem>("SelectItem"));
		EngineHost.Frame(0.01f);
		Assert.True(Host.Heard("audio_bg"));
		// tfListItem[i - 2] belongs to level i. It is off for the unlocked levels 3 and 12 and
		// active for every locked one.
		for (int i = 2; i <= 12; i++)
			Assert.Equal(i != 3 && i != 12, select.tfListItem[i - 2].gameObject.activeSelf);

		Host.Tap("2", select.OnClickButton);
		Assert.Equal("promenu_list", Application.loadedLevelName);
		Host.Tap("3", select.OnClickButton);
		Assert.Equal(3, PlayerPrefs.GetInt("level_load"));
		Assert.Equal("prolevel3", Application.loadedLevelName);
		// Level 1 opens even though prolevel1 was never set in this run.
		Host.Tap("1", select.OnClickButton);
		Assert.Equal(1, PlayerPrefs.GetInt("level_load"));
		Assert.Equal("prolevel1", Application.loadedLevelName);

		Host.Wire(Host.Add<SelectItem>("SelectItem"));
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Frame(0.01f);
		Assert.Equal("Level", Application.loadedLevelName);
	}

	[Fact]
	public void PopupButtonsMoveThroughTheLevelsWithinOneToTwelve()
	{
		Host.NewGame();
		PanelDialogMenu menu = Host.Add<PanelDialogMenu>("PanelDialogMenu");
		PlayerPrefs.SetInt("level_load", 5);
		Host.Tap("reset", menu.OnClickButton);
		Assert.Equal("prolevel5", Application.loadedLevelName);
		Host.Tap("next", menu.OnClickButton);
		Assert.Equal("prolevel6", Application.loadedLevelName);
		Host.Tap("back", menu.OnClickButton);
		Host.Tap("back", menu.OnClickButton);
		Assert.Equal(4, PlayerPrefs.GetInt("level_load"));
		Assert.Equal("prolevel4", Application.loadedLevelName);

		// Above, the level 5 buttons move one step at a time: reset stays on 5, next goes to 6,
		// and two backs go down to 4. With level_load at 12, next loads nothing, and with
		// level_load at 1, back loads nothing, so the scene stays prolevel4.
		PlayerPrefs.SetInt("level_load", 12);
		Host.Tap("next", menu.OnClickButton);
		Assert.Equal("prolevel4", Application.loadedLevelName);
		PlayerPrefs.SetInt("level_load", 1);
		Host.Tap("back", menu.OnClickButton);
		Assert.Equal("prolevel4", Application.loadedLevelName);

		Host.Tap("Button menu", menu.OnClickButton);
		Assert.Equal("promenu_list", Application.loadedLevelName);
		Host.Tap("Button Share", menu.OnClickButton);
		Assert.Contains("open: https://www.facebook.com/sharer/sharer.php?u=http://play.google.com/store/apps/details?id=com.lanlatec.impostroll", EngineHost.output);
	}
}
