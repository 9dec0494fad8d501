/*
 * Plays the basic levels 2, 3, 4, 5, 7 and 8 through their click handlers, each opened by
 * Host.BasicLevel from its slot in the level-select grid. EngineHost.Run advances time until
 * delayed outcomes land. Host.AssertEnded then reads the end panel's text, whether next is enabled
 * and which end sound played, and Level.maxLevel shows whether a win raised the unlocked level.
 */
using UnityEngine;
using Xunit;

// Levels 2, 3, 4, 5, 7 and 8 of the basic mode, opened from the level select.
public class BasicLevels2To8Tests
{
	[Fact]
	public void Level2TicketInOrderWinsAndUnlocksTheNextLevel()
	{
		Host.NewGame();
		// Grid slot 1 opens scene level2, and BasicLevel has stored maxLevel 1, so the win below
		// raises it to 2.
		Level2 level = Host.BasicLevel<Level2>(1);
		EngineHost.Frame(0.01f);
		Assert.Equal("Level 1", level.lbLevel.text);
		level.OnKeoClick();
		// OnVeClick before OnGiayClick leaves isNhatve false. The later OnVeClick, once giay shows
		// giaydacat, moves on to tuong's isChaoco.
		level.OnVeClick();
		Assert.False(level.player.GetBool("isNhatve"));
		level.OnGiayClick();
		EngineHost.Run(1.9f);
		Assert.Equal(level.giaydacat, level.giay.sprite);
		level.OnVeClick();
		EngineHost.Run(1.6f);
		Assert.True(level.tuong.GetBool("isChaoco"));
		level.OnTuongClick();
		EngineHost.Run(1.6f);
		Assert.True(level.tuong == null);
		level.OnPlayerClick();
		EngineHost.Run(0.9f);
		Host.AssertEnded(level, won: true, nextEnabled: true);
		Assert.Equal(2, Level.maxLevel);
		// After EngineHost.Reset, maxLevel still reads 2, so the win reached the stored prefs.
		EngineHost.Reset();
		Assert.Equal(2, PlayerPrefs.GetInt("maxLevel"));
	}

	[Fact]
	public void Level2PlayerBeforeTheTicketDies()
	{
		Host.NewGame();
		Level2 level = Host.BasicLevel<Level2>(1);
		level.OnKeoClick();
		level.OnPlayerClick();
		EngineHost.Run(1.7f);
		Assert.True(level.player.GetBool("isDie"));
		Host.AssertEnded(level, won: false, nextEnabled: false);
		level.OnPlayerClick();
		Assert.Equal(1, Level.maxLevel);
	}

	[Fact]
	public void Level3FourthTreeTapDropsItFifthKicksItToWin()
	{
		Host.NewGame();
		Level3 level = Host.BasicLevel<Level3>(2);
		for (int i = 0; i < 4; i++)
			level.OnTrangClick();
		Assert.True(level.trang.GetComponent<Animation>().IsPlaying("trangroi"));
		level.OnTrangClick();
		EngineHost.Run(2.5f);
		Host.AssertEnded(level, won: true, nextEnabled: true);
	}

	[Fact]
	public void Level3BallAtTheMonsterSaddensThePlayerAndLosesAReplayedLevelWithNextOpen()
	{
		Host.NewGame();
		// unlocked: 5 stores maxLevel 5 while opening slot 2, which makes this a replay: the loss
		// still leaves next enabled and maxLevel at 5.
		Level3 level = Host.BasicLevel<Level3>(2, unlocked: 5);
		level.OnBongClick();
		for (int i = 0; i < 5; i++)
			level.OnTrangClick();
		EngineHost.Run(3.2f);
		Assert.False(Host.Heard("playerWin"));
		Assert.Equal(new Vector3(0, 180, 180), level.player.GetComponent<PlayerManager>().moi.transform.localEulerAngles);
		Host.AssertEnded(level, won: false, nextEnabled: true);
		Assert.Equal(5, Level.maxLevel);
	}

	[Fact]
	public void Level4KickAfterExactlyThreePumpsWins()
	{
		Host.NewGame();
		Level4 level = Host.BasicLevel<Level4>(3);
		for (int i = 0; i < 3; i++)
		{
			// OnBongClick before each pump must not kick. After three pumps, bong shows
			// bongSprite[2], and only the kick that follows wins.
			level.OnBongClick();
			level.OnBomClick();
			EngineHost.Run(0.6f);
		}
		Assert.Equal(level.bongSprite[2], level.bong.GetComponent<SpriteRenderer>().sprite);
		Assert.True(Host.Heard("bombongAudio") && Host.Heard("bombongAudio2"));
		level.OnBongClick();
		EngineHost.Run(2.7f);
		Host.AssertEnded(level, won: true, nextEnabled: true);
	}

	[Fact]
	public void Level4PumpAfterSevenBurstsTheBall()
	{
		Host.NewGame();
		Level4 level = Host.BasicLevel<Level4>(3);
		// Eight pumps without a kick end with bongNo active and, 0.8 s later, the loss.
		for (int i = 0; i < 8; i++)
		{
			level.OnBomClick();
			EngineHost.Run(0.6f);
		}
		Assert.True(level.bongNo.activeSelf);
		EngineHost.Run(0.8f);
		Host.AssertEnded(level, won: false, nextEnabled: false);
	}

	[Fact]
	public void Level5HandThenCriminalBombsAndWins()
	{
		Host.NewGame();
		Level5 level = Host.BasicLevel<Level5>(4);
		level.OnAo1Click();
		level.OnToiphamClick();
		Assert.False(level.toipham.GetBool("isMacao"));
		level.OnTayPlayerClick();
		level.OnToiphamClick();
		Assert.True(level.bomno.activeSelf);
		EngineHost.Run(0.5f);
		Assert.True(level.bomno == null);
		EngineHost.Run(1.6f);
		Host.AssertEnded(level, won: true, nextEnabled: true);
	}

	[Fact]
	public void Level7ToolsThenPlugThenGateWins()
	{
		Host.NewGame();
		Level7 level = Host.BasicLevel<Level7>(5);
		// Four player clicks leave hopdungcu on hopdungcuArr[2] and hidden, with the fourth tool
		// playing dungcu4.
		for (int i = 0; i < 4; i++)
			level.OnPlayerClick();
		Assert.Equal(level.hopdungcuArr[2], level.hopdungcu.sprite);
		Assert.False(level.hopdungcu.gameObject.activeSelf);
		Assert.True(level.dungCuArr[3].GetComponent<Animation>().IsPlaying("dungcu4"));
		level.OnClickOcam();
		level.OnCongClick();
		EngineHost.Run(2.2f);
		Host.AssertEnded(level, won: true, nextEnabled: true);
	}

	[Fact]
	public void Level7GateBeforeThePlugFlashesTheLightAndLoses()
	{
		Host.NewGame();
		Level7 level = Host.BasicLevel<Level7>(5);
		// A gate click before OnClickOcam, then the plug, then the gate again: nhay plays at 0.8
		// s, and the loss comes by 3.1 s.
		level.OnCongClick();
		level.OnClickOcam();
		level.OnCongClick();
		EngineHost.Run(0.8f);
		Assert.True(level.dennhay.GetComponent<Animation>().IsPlaying("nhay"));
		EngineHost.Run(2.3f);
		Assert.True(level.player.GetBool("isDielv7"));
		Host.AssertEnded(level, won: false, nextEnabled: false);
		Assert.False(Host.Heard("playerWin"));
	}

	[Fact]
	public void Level7DragMovesTheDraggableAlongXOnlyInsideItsBounds()
	{
		Host.NewGame();
		Level7 level = Host.BasicLevel<Level7>(5);
		Camera camera = Host.MainCamera();
		BoxCollider2D box = Host.Add<BoxCollider2D>("box");
		box.tag = "draggable";
		box.transform.position = new Vector3(-1, 0, 0);
		// Screen points come from the main camera at z = -10, so each press and move hits the
		// given world point. A move to (-0.8, 2) changes only x, and later moves to 0 and -2 leave
		// x at -0.8. After OnPlayerClick, a move to -1.2 no longer moves it.
		EngineHost.MouseDown(camera.WorldToScreenPoint(new Vector3(-1, 0, 0)));
		EngineHost.Frame(0.01f);
		EngineHost.MouseMove(camera.WorldToScreenPoint(new Vector3(-0.8f, 2, 0)));
		EngineHost.Frame(0.01f);
		Assert.Equal(-0.8f, box.transform.position.x, 3);
		Assert.Equal(0, box.transform.position.y);
		EngineHost.MouseMove(camera.WorldToScreenPoint(new Vector3(0, 0, 0)));
		EngineHost.Frame(0.01f);
		Assert.Equal(-0.8f, box.transform.position.x, 3);
		EngineHost.MouseMove(camera.WorldToScreenPoint(new Vector3(-2, 0, 0)));
		EngineHost.Frame(0.01f);
		Assert.Equal(-0.8f, box.transform.position.x, 3);
		EngineHost.MouseUp();
		EngineHost.Frame(0.01f);

		level.OnPlayerClick();
		EngineHost.MouseDown(camera.WorldToScreenPoint(new Vector3(-0.8f, 0, 0)));
		EngineHost.Frame(0.01f);
		EngineHost.MouseMove(camera.WorldToScreenPoint(new Vector3(-1.2f, 0, 0)));
		EngineHost.Frame(0.01f);
		Assert.Equal(-0.8f, box.transform.position.x, 3);
	}

	[Fact]
	public void Level8FiveDrumHitsBreakTheTvAndTheLastLevelLeavesNextOff()
	{
		Host.NewGame();
		// Slot 12 of the grid is scene level15, but the Level8 built in it counts as the last
		// level. The win therefore leaves next disabled and maxLevel at 12.
		Level8 level = Host.BasicLevel<Level8>(12);
		level.OnTrongClick();
		level.OnTiviClick();
		for (int i = 0; i < 5; i++)
		{
			level.OnTrongClick();
			level.OnTrongClick();
			EngineHost.Run(0.6f);
		}
		Assert.True(level.manhvo.activeSelf && !level.tivi.activeSelf);
		EngineHost.Run(2.2f);
		Host.AssertEnded(level, won: true, nextEnabled: false);
		Assert.Equal(12, Level.maxLevel);
	}

	[Fact]
	public void Level8WindowRunningOutLoses()
	{
		Host.NewGame();
		Level8 level = Host.BasicLevel<Level8>(6);
		level.OnTiviClick();
		level.OnTrongClick();
		// OnTiviClick, one OnTrongClick, then 6.4 s with no more input: tivi is still active and
		// the level is lost.
		EngineHost.Run(6.4f);
		Assert.True(level.tivi.activeSelf);
		Host.AssertEnded(level, won: false, nextEnabled: false);
	}
}
