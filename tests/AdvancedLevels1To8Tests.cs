/*
 * Drives four advanced level scripts through their scenes in simulated time. Scene<T> starts a new
 * game, loads the scene and builds the objects it would hold. Each test then advances frames with
 * EngineHost.Frame and EngineHost.Run and taps objects. It checks which placeholder animations are
 * playing, which sounds were heard, the popup, and the levels recorded in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

// Advanced levels 1, 3 (the snowman), 5 and 8, each with the popup its scene holds.
public class AdvancedLevels1To8Tests
{
	/// <summary>
	/// Returns the level component T, placed on an object named after its type with an Animation
	/// beside it. The named objects are made before T is added. AddComponent on an active object
	/// runs Awake at once, so they already exist by then. mShowPopup is set by reflection and must
	/// be a public instance field: without one, GetField gives null and SetValue throws.
	/// </summary>
	static T Scene<T>(string scene, params string[] found) where T : MonoBehaviour, new()
	{
		Host.NewGame();
		Application.LoadLevel(scene);
		Host.Wire(Host.Add<SoundEffectsHelper>("SoundEffectsHelper"));
		foreach (string name in found)
			Host.Add<Animation>(name);
		T level = Host.Wire(Host.Add<Animation>(typeof(T).Name).gameObject.AddComponent<T>());
		typeof(T).GetField("mShowPopup").SetValue(level, Host.Popup());
		return level;
	}

	[Fact]
	public void LevelOnePropsPlayThenWingameLightsTheFireAndUnlocksLevelTwo()
	{
		OneLevel level = Scene<OneLevel>("prolevel1", "Bao Diem", "Bat lua", "Phan Dau", "Wingame", "LuaChay");
		EngineHost.Frame(0.01f);
		Assert.True(Host.Heard("BG_StartLevel"));
		Host.Tap("Bao Diem", level.OnClickButton);
		Host.Tap("Phan Dau", level.OnClickButton);
		Assert.True(GameObject.Find("Bao Diem").GetComponent<Animation>().IsPlaying("bao_diem") && Host.Heard("QuyetDiem") && Host.Heard("PhunLua"));
		// Runs past the props' one-second placeholder clips before Wingame is tapped.
		EngineHost.Run(1f);
		Host.Tap("Wingame", level.OnClickButton);
		Assert.True(GameObject.Find("Wingame").GetComponent<Animation>().IsPlaying("win") && Host.Heard("PhongSet"));
		EngineHost.Run(0.6f);
		Assert.True(GameObject.Find("LuaChay").GetComponent<Animation>().IsPlaying("lua_chay_win"));
		Host.Tap("Bat lua", level.OnClickButton);
		Assert.False(Host.Heard("BatLua"));
		EngineHost.Run(1.5f);
		// 1.5 s after the fire starts, the win popup is up and prolevel2 holds 1.
		Assert.True(level.mShowPopup.activeSelf && Host.Heard("EndLevelSound"));
		Assert.Equal(1, PlayerPrefs.GetInt("prolevel2"));
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Frame(0.01f);
		Assert.Equal("proplay", Application.loadedLevelName);
	}

	static LevelTwo Snowman()
	{
		LevelTwo level = Scene<LevelTwo>("prolevel3", "Nguoi tuyet", "Troll face", "mattroi", "nen 2");
		GameObject.Find("nen 2").AddComponent<UIDragDropItem2>();
		EngineHost.Frame(0.01f);
		return level;
	}

	[Fact]
	public void SnowmanTapLoses()
	{
		LevelTwo level = Snowman();
		Host.Tap("Nguoi tuyet", level.OnClickButton);
		EngineHost.Run(2.2f);
		Host.AssertPopup(false, "prolevel4");
	}

	[Fact]
	public void DraggingTheBackgroundMeltsTheSnowmanAndWins()
	{
		LevelTwo level = Snowman();
		GameObject background = GameObject.Find("nen 2");
		// The first ray meets the background's z plane under its position, so with the object
		// starting at y 0 the drag offset is zero. The second ray meets that plane at y −2, so the
		// object moves there. The delta passed to OnDrag is not used: the stub follows the ray.
		UICamera.currentRay = new Ray(new Vector3(0, 0, -10), new Vector3(0, 0, 1));
		background.SendMessage("OnDragStart");
		UICamera.currentRay = new Ray(new Vector3(0, -2, -10), new Vector3(0, 0, 1));
		background.SendMessage("OnDrag", new Vector2(0, -2));
		Assert.Equal(-2, background.transform.position.y);
		// OnDragEnd ends in OnDragDropRelease, which sets isEndDragDrop. The next frame lets
		// LevelTwo read it, starting the sun and melting animations.
		background.SendMessage("OnDragEnd");
		EngineHost.Frame(0.01f);
		Assert.True(GameObject.Find("mattroi").GetComponent<Animation>().IsPlaying("mat_troi"));
		Assert.True(GameObject.Find("Nguoi tuyet").GetComponent<Animation>().IsPlaying("nguoi_tuyet_chay_nuoc"));
		EngineHost.Run(2.2f);
		// Uses the Object comparison, under which a destroyed object equals null, so this holds
		// once the level has destroyed the background.
		Assert.True(background == null);
		Host.AssertPopup(true, "prolevel4");
	}

	[Fact]
	public void DancerKilledWhileMovingRightWins()
	{
		Level5_Braverix level = Scene<Level5_Braverix>("prolevel5");
		EngineHost.Frame(0.01f);
		EngineHost.Run(5.1f);
		Assert.True(level.mEnemy.GetComponent<Animation>().IsPlaying("enemy_move_left") && Host.Heard("nghesi_bale"));
		Host.Tap("Player", level.onClickButton);
		Assert.True(level.mPlayer.GetComponent<Animation>().IsPlaying("player_khoan"));
		EngineHost.Run(5f);
		Assert.True(level.mEnemy.GetComponent<Animation>().IsPlaying("enemy_move_right"));
		Host.Tap("Enemy", level.onClickButton);
		GameObject.Find("Player").SendMessage("OnClick");
		EngineHost.Run(0.5f);
		Assert.True(level.mPlayer.GetComponent<Animation>().IsPlaying("play_cuoi"));
		EngineHost.Run(0.6f);
		Host.AssertPopup(true, "prolevel6");
	}

	[Fact]
	public void WizardSpellThenEnemyKillsThePlayerAndLaterTapsAreIgnored()
	{
		Level8_Braverix level = Scene<Level8_Braverix>("prolevel8");
		EngineHost.Frame(0.01f);
		Host.Tap("PhuThuy", level.OnClickButton);
		EngineHost.Run(1.1f);
		Assert.True(level.mSaoTuyet.GetComponent<Animation>().IsPlaying("Sao_animation"));
		Host.Tap("Enemy", level.OnClickButton);
		EngineHost.Run(1.5f);
		Assert.True(level.mPlay.GetComponent<Animation>().IsPlaying("player_die"));
		EngineHost.Run(0.6f);
		Host.AssertPopup(false, "prolevel9");

		GameObject.Find("PhuThuy").SendMessage("OnClick");
		Host.Tap("Player", level.OnClickButton);
		EngineHost.Run(3.1f);
		// GetInt gives 0 for a missing key, so a key never written also passes. The 3.1 s run is
		// longer than the winning path needs.
		Assert.Equal(0, PlayerPrefs.GetInt("prolevel9"));
	}

	[Fact]
	public void WizardSecondAttackThenPlayerWinsAfterThreeSeconds()
	{
		Level8_Braverix level = Scene<Level8_Braverix>("prolevel8");
		EngineHost.Frame(0.01f);
		Host.Tap("PhuThuy", level.OnClickButton);
		EngineHost.Run(1.1f);
		GameObject.Find("PhuThuy").SendMessage("OnClick");
		Host.Tap("Player", level.OnClickButton);
		// The win popup must appear between 2.9 and 3.1 s after the Player tap.
		EngineHost.Run(2.9f);
		Assert.False(level.mShowPopup.activeSelf);
		EngineHost.Run(0.2f);
		Host.AssertPopup(true, "prolevel9");
	}
}
