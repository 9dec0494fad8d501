/*
 * Plays the basic levels 9, 10, 12, 13, 14 and 15 through their handlers, opened by
 * Host.BasicLevel from grid slots 7 to 12, and reads each end through Host.AssertEnded. Level 14
 * also drives mouse drags against 2D colliders seen by a main camera at z = -10.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Levels 9, 10, 12, 13, 14 and 15 of the basic mode, opened from the level select.
public class BasicLevels9To15Tests
{
	[Fact]
	public void Level9ThreeCarsThenTheLightWins()
	{
		Host.NewGame();
		Level9 level = Host.BasicLevel<Level9>(7);
		level.OnXe1Click();
		level.OnXe2Click();
		level.OnXe3Click();
		level.OnDenGtClick();
		EngineHost.Run(2.9f);
		Assert.True(level.denxanh.activeSelf);
		Host.AssertEnded(level, won: true, nextEnabled: true);
	}

	[Fact]
	public void Level9CarTappedTwiceCountsOnceSoTheLightLoses()
	{
		Host.NewGame();
		Level9 level = Host.BasicLevel<Level9>(7);
		// The second OnXe1Click adds nothing, so only two cars count and the light loses. A later
		// OnDenGtClick after the end brings no playerWin, and maxLevel stays 7.
		level.OnXe1Click();
		level.OnXe1Click();
		level.OnXe2Click();
		level.OnDenGtClick();
		EngineHost.Run(2.7f);
		Host.AssertEnded(level, won: false, nextEnabled: false);
		level.OnDenGtClick();
		EngineHost.Run(2.9f);
		Assert.False(Host.Heard("playerWin"));
		Assert.Equal(7, Level.maxLevel);
	}

	[Fact]
	public void Level10UnwrapThenKickWinsTheNeedleLoses()
	{
		Host.NewGame();
		Level10 level = Host.BasicLevel<Level10>(8);
		level.OnBongClick();
		Assert.False(level.player.GetComponent<Animation>().IsPlaying("dabong"));
		level.OnBongLapClick();
		level.OnBongClick();
		level.OnKiemTimClick();
		EngineHost.Run(4.2f);
		Assert.True(level.bongDeu.activeSelf && level.player.activeSelf);
		Host.AssertEnded(level, won: true, nextEnabled: true);

		// A second build of the same level in this run: OnKiemTimClick after only unwrapping shows
		// playerDie and loses.
		level = Host.BasicLevel<Level10>(8);
		level.OnBongLapClick();
		level.OnKiemTimClick();
		EngineHost.Run(2.6f);
		Assert.True(level.playerDie.activeSelf);
		Host.AssertEnded(level, won: false, nextEnabled: false);
	}

	[Fact]
	public void Level12ThreeOwnScoresWin()
	{
		Host.NewGame();
		Level12 level = Host.BasicLevel<Level12>(9);
		for (int i = 0; i < 3; i++)
			level.OnKqClick();
		Assert.Equal(level.tysoArr[2], level.kqPlayer.sprite);
		EngineHost.Run(1.9f);
		Host.AssertEnded(level, won: true, nextEnabled: true);
	}

	[Fact]
	public void Level12ThreeTrollRoundsLoseAndScoresWaitForTheRound()
	{
		Host.NewGame();
		Level12 level = Host.BasicLevel<Level12>(9);
		for (int i = 0; i < 3; i++)
		{
			// In each round OnKqClick comes while OnPlayLeftClick's round runs, so kqPlayer never
			// gets a sprite. After three rounds, kqTroll shows tysoArr[2].
			level.OnPlayLeftClick();
			level.OnKqClick();
			EngineHost.Run(1.2f);
		}
		Assert.Equal(level.tysoArr[2], level.kqTroll.sprite);
		Assert.Null(level.kqPlayer.sprite);
		EngineHost.Run(2.1f);
		Host.AssertEnded(level, won: false, nextEnabled: false);
	}

	[Fact]
	public void Level13TenKicksWinAndTheButtonShowsAfterTheSecond()
	{
		Host.NewGame();
		Level13 level = Host.BasicLevel<Level13>(10);
		// nutbam is hidden first so the loop sees when it turns on: after round i it must be
		// active exactly when i >= 2. Ten rounds leave tyso2 on tysoArr[9] and tyso on tysoArr[0].
		level.nutbam.SetActive(false);
		for (int i = 1; i <= 10; i++)
		{
			level.OnPlayerClick();
			level.OnPlayerClick();
			EngineHost.Run(0.55f);
			Assert.Equal(i >= 2, level.nutbam.activeSelf);
		}
		Assert.Equal(level.tysoArr[9], level.tyso2.sprite);
		Assert.Equal(level.tysoArr[0], level.tyso.sprite);
		EngineHost.Run(1.9f);
		Host.AssertEnded(level, won: true, nextEnabled: true);
	}

	[Fact]
	public void Level13TheButtonLoses()
	{
		Host.NewGame();
		Level13 level = Host.BasicLevel<Level13>(10);
		level.OnNutBamClick();
		EngineHost.Run(2.2f);
		Assert.True(level.vochuoi.activeSelf);
		Host.AssertEnded(level, won: false, nextEnabled: false);
	}

	[Fact]
	public void Level14TrashDraggedOntoTheSpotThenThePlayerWins()
	{
		Host.NewGame();
		Level14 level = Host.BasicLevel<Level14>(11);
		Camera camera = Host.MainCamera();
		BoxCollider2D trash = Host.Add<BoxCollider2D>("rac1");
		trash.tag = "draggable";
		trash.transform.position = new Vector3(-3, 0, 0);
		OnVacham spot = Host.Add<OnVacham>("spot");
		// Setting the new collider's transform moves spot itself to x = 3. vachamEvent then gets
		// OnDatRacDungVitri as its one callback.
		spot.gameObject.AddComponent<BoxCollider2D>().transform.position = new Vector3(3, 0, 0);
		spot.vachamEvent = new List<EventDelegate> { new EventDelegate(level.OnDatRacDungVitri) };
		// rac2 is a second collider beside the spot at y = 0.5, without the draggable tag.
		Host.Add<BoxCollider2D>("rac2").transform.position = new Vector3(3, 0.5f, 0);

		// Presses on the trash wherever it is now, drags it to x = 3 and releases, with one 0.01 s
		// frame per step.
		System.Action drag = () =>
		{
			EngineHost.MouseDown(camera.WorldToScreenPoint(trash.transform.position));
			EngineHost.Frame(0.01f);
			EngineHost.MouseMove(camera.WorldToScreenPoint(new Vector3(3, 0, 0)));
			EngineHost.Frame(0.01f);
			EngineHost.MouseUp();
			EngineHost.Frame(0.01f);
		};
		drag();
		level.OnPlayerClick();
		// The first drag, made before OnThungRacClick, leaves x at -3. Only the drag after it
		// keeps x at 3 and starts thugon on damdong.
		Assert.Equal(-3, trash.transform.position.x);
		level.OnThungRacClick();
		EngineHost.Frame(0.01f);
		Assert.False(level.damdong.GetComponent<Animation>().IsPlaying("thugon"));
		drag();
		Assert.Equal(3, trash.transform.position.x, 3);
		Assert.True(level.damdong.GetComponent<Animation>().IsPlaying("thugon"));
		level.OnPlayerClick();
		EngineHost.Run(1.6f);
		level.OnPlayerClick();
		EngineHost.Run(2.4f);
		Host.AssertEnded(level, won: true, nextEnabled: true);
	}

	[Fact]
	public void Level15CapThenPlayerJumpsToWin()
	{
		Host.NewGame();
		Level15 level = Host.BasicLevel<Level15>(12);
		// Wire leaves xikhoiAudio without a clip, so a named one is set for Host.Heard to find.
		level.xikhoiAudio.clip = new AudioClip { name = "xikhoi" };
		level.lothung[0].SetActive(false);
		level.capPlayer.SetActive(false);
		EngineHost.Run(2.1f);
		Assert.True(level.lothung[0].activeSelf && Host.Heard("xikhoi"));
		level.OnPlayerClick();
		level.OnCapClick();
		level.OnPlayerClick();
		EngineHost.Run(4.2f);
		Assert.True(level.ingame2.activeSelf && level.capPlayer.activeSelf);
		Host.AssertEnded(level, won: true, nextEnabled: false);
	}

	[Fact]
	public void Level15PatchingAllThreeHolesDropsTheBalloon()
	{
		Host.NewGame();
		Level15 level = Host.BasicLevel<Level15>(12);
		level.kkcau.SetBool("isBay", true);
		level.capPlayer.SetActive(false);
		// Each hole is hidden, must reopen within 2.1 s, and OnLothungClick then turns miengva[i]
		// on and lothung[i] off. With kkcau's isBay set from the start, the cap after the third
		// patch ends with isBay false, capPlayer hidden and the loss.
		for (int i = 0; i < 3; i++)
		{
			level.lothung[i].SetActive(false);
			EngineHost.Run(2.1f);
			Assert.True(level.lothung[i].activeSelf);
			level.OnLothungClick();
			Assert.True(level.miengva[i].activeSelf && !level.lothung[i].activeSelf);
		}
		level.OnCapClick();
		EngineHost.Run(4.9f);
		Assert.False(level.kkcau.GetBool("isBay") || level.capPlayer.activeSelf);
		Host.AssertEnded(level, won: false, nextEnabled: false);
	}
}
