/*
 * Drives the advanced levels 9 to 12 the way NGUI delivers input. Scene builds a level component
 * in its scene, and Drag and raw SendMessage calls stand in for drags and presses, while Host.Tap
 * gives named objects a button. EngineHost.Frame and Run advance game time, so delayed reactions
 * are checked just before and after they land. Most tests end with Host.AssertPopup, which reads
 * the result from the active popup children and the unlock key in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

// Advanced levels 9 to 12: NGUI's drag and press messages and the taps, each with its popup.
public class AdvancedLevels9To12Tests
{
	/// <summary>
	/// Starts a fresh run, loads the scene, then adds and wires a component named after the type.
	/// Wire would leave mShowPopup on a bare placeholder, so it is replaced with Host.Popup's
	/// inactive popup, whose next and back children AssertPopup looks for. For types without that
	/// field, GetField returns null and the ?. skips the set.
	/// </summary>
	static T Scene<T>(string scene) where T : MonoBehaviour, new()
	{
		Host.NewGame();
		Application.LoadLevel(scene);
		T level = Host.Wire(Host.Add<T>(typeof(T).Name));
		typeof(T).GetField("mShowPopup")?.SetValue(level, Host.Popup());
		return level;
	}

	// A drag under the touch along x: start at the first x, move through the rest, release.
	static void Drag(GameObject obj, params float[] xs)
	{
		for (int i = 0; i < xs.Length; i++)
		{
			// Each step aims a ray from z = -10 along +z at the given x, and the drag delta sent
			// is always zero. For Drag(obj, 9, 9.5f, 10) the object gets OnDragStart at 9, then
			// OnDrag at 9.5 and 10, each followed by a 0.01 s frame, and then OnDragEnd.
			UICamera.currentRay = new Ray(new Vector3(xs[i], 0, -10), new Vector3(0, 0, 1));
			obj.SendMessage(i == 0 ? "OnDragStart" : "OnDrag", new Vector2(0, 0));
			EngineHost.Frame(0.01f);
		}
		obj.SendMessage("OnDragEnd");
	}

	/// <summary>
	/// Hides anidan1 and anidan2 so that GameObject.Find, which only returns active objects, later
	/// shows which one the level turned on. The drag object and its target both start at x = 9.
	/// </summary>
	static DragOblectTest Level9()
	{
		Level9_Braverix level = Scene<Level9_Braverix>("prolevel9");
		level.anidan1.gameObject.SetActive(false);
		level.anidan2.gameObject.SetActive(false);
		DragOblectTest drag = Host.Wire(Host.Add<DragOblectTest>("thangNguoi"));
		drag.transform.position = drag.target.transform.position = new Vector3(9, 0, 0);
		EngineHost.Frame(0.01f);
		return drag;
	}

	[Fact]
	public void Level9DragPastTheMarkShootsAndWins()
	{
		DragOblectTest drag = Level9();
		Drag(drag.gameObject, 9, 9.5f, 10);
		// The last ray was at x = 10, yet the object must stop at 9.5 with its x scale grown above
		// 1.
		Assert.Equal(9.5f, drag.transform.position.x);
		Assert.True(drag.transform.localScale.x > 1);
		EngineHost.Run(0.6f);
		Assert.True(GameObject.Find("anidan2") != null && Host.Heard("danban"));
		EngineHost.Run(1f);
		Host.AssertPopup(true, "prolevel10");
	}

	[Fact]
	public void Level9ShortDragShootsLaterAndLoses()
	{
		DragOblectTest drag = Level9();
		Drag(drag.gameObject, 9, 9.3f);
		EngineHost.Frame(0.01f);
		Drag(drag.gameObject, 9.3f, 10);
		EngineHost.Run(0.6f);
		Assert.False(Host.Heard("danban"));
		EngineHost.Run(0.5f);
		Assert.True(GameObject.Find("anidan1") != null);
		EngineHost.Run(1f);
		Host.AssertPopup(false, "prolevel10");
	}

	[Fact]
	public void Level9TappingTheTargetShootsAndLoses()
	{
		Level9_Braverix level = Scene<Level9_Braverix>("prolevel9");
		level.anidan1.gameObject.SetActive(false);
		// Tap wires the button and clicks once, and the SendMessage below clicks it a second time.
		// Tap only adds its callback while the button has none.
		Host.Tap("bia", level.OnClickButton);
		GameObject.Find("bia").SendMessage("OnClick");
		EngineHost.Run(1.1f);
		Assert.True(GameObject.Find("anidan1") != null);
		Host.AssertPopup(false, "prolevel10");
	}

	[Fact]
	public void Level10SevenPartsThenTheManWins()
	{
		Level10_Braverix level = Scene<Level10_Braverix>("prolevel10");
		EngineHost.Frame(0.01f);
		// Each pass hides part i and taps the object named by its index. The extra thangNguoi tap
		// after part 5 must not end the level: 1.6 s later part 6 is active and the popup is still
		// hidden. Only the click after all seven parts wins.
		for (int i = 0; i < 7; i++)
		{
			level.mBoPhan[i].SetActive(false);
			Host.Tap(i.ToString(), level.OnClickButton);
			if (i == 5)
				Host.Tap("thangNguoi", level.OnClickButton);
		}
		EngineHost.Run(1.6f);
		Assert.True(level.mBoPhan[6].activeSelf && !level.mShowPopup.activeSelf);
		GameObject.Find("thangNguoi").SendMessage("OnClick");
		EngineHost.Run(1.1f);
		Host.AssertPopup(true, "prolevel11");
	}

	[Fact]
	public void Level10PoisonThenTakingItLoses()
	{
		Level10_Braverix level = Scene<Level10_Braverix>("prolevel10");
		EngineHost.Frame(0.01f);
		Host.Tap("th", level.OnClickButton);
		Host.Tap("ThuocDoc", level.OnClickButton);
		GameObject.Find("th").SendMessage("OnClick");
		EngineHost.Run(2.4f);
		Assert.False(level.mShowPopup.activeSelf);
		EngineHost.Run(0.2f);
		Assert.True(level.obNguoiChet.activeSelf);
		Host.AssertPopup(false, "prolevel11");
	}

	[Fact]
	public void Level11HeldPressPassesHoldFliesAndTheCrowdReacts()
	{
		OnClickButtonLevel11 jumper = Scene<OnClickButtonLevel11>("prolevel11");
		EngineHost.Frame(0.01f);
		jumper.gameObject.SendMessage("OnPress", true);
		EngineHost.Run(1.2f);
		Assert.True(jumper.aniNguoiPass.activeSelf && !jumper.gameObject.activeSelf);
		Assert.False(jumper.mShowPopup.activeSelf);

		HoldObjectLevel11 hold = Host.Wire(Host.Add<HoldObjectLevel11>("hold"));
		EngineHost.Frame(0.01f);
		UICamera.currentRay = new Ray(new Vector3(0, 0, -10), new Vector3(0, 0, 1));
		// The first hold lasts 0.6 s and is released, and a second later isFly is still false. A
		// new drag start held for 0.5 s must then set it.
		hold.gameObject.SendMessage("OnDragStart");
		EngineHost.Run(0.6f);
		hold.gameObject.SendMessage("OnDragEnd");
		EngineHost.Run(1f);
		Assert.False(hold.isFly);
		hold.gameObject.SendMessage("OnDragStart");
		EngineHost.Run(0.5f);
		Assert.True(hold.isFly);

		Level11_Braverix crowd = Host.Wire(Host.Add<Level11_Braverix>("crowd"));
		Host.Tap("Cotco", crowd.OnClickButton);
		Host.Tap("bg2", crowd.OnClickButton);
		Assert.True(crowd.aniCotCo.IsPlaying("cotco_rung") && crowd.aniBg.IsPlaying("bg") && Host.Heard("khangia"));
	}

	[Fact]
	public void Level11EarlyReleaseFailsTheJump()
	{
		OnClickButtonLevel11 jumper = Scene<OnClickButtonLevel11>("prolevel11");
		EngineHost.Frame(0.01f);
		jumper.gameObject.SendMessage("OnPress", true);
		EngineHost.Run(0.5f);
		jumper.gameObject.SendMessage("OnPress", false);
		EngineHost.Run(1.3f);
		Assert.True(jumper.aniNguoiObject.GetBool("isJumpFail"));
		Host.AssertPopup(false, "prolevel13");
	}

	[Fact]
	public void Level11DragPastTheEndPassesAndWins()
	{
		DragObjectLevel11 drag = Scene<DragObjectLevel11>("prolevel11");
		// Wire only fills fields, so the component's own object needs the Animation that
		// nguoi_pass_end plays on.
		drag.gameObject.AddComponent<Animation>();
		drag.transform.position = drag.target.transform.position = new Vector3(10.5f, 0, 0);
		EngineHost.Frame(0.01f);
		Drag(drag.gameObject, 10.5f, 11, 12);
		Assert.Equal(11, drag.transform.position.x);
		EngineHost.Frame(0.01f);
		Assert.True(drag.GetComponent<Animation>().IsPlaying("nguoi_pass_end"));
		EngineHost.Run(1f);
		Host.AssertPopup(true, "prolevel13");
	}

	[Fact]
	public void Level12ThreeSunkBoatsLetTheFirstWin()
	{
		Level12_Braverix level = Scene<Level12_Braverix>("prolevel12");
		EngineHost.Frame(0.01f);
		Host.Tap("Ca2", level.OnClickButton);
		EngineHost.Run(1.3f);
		Assert.True(level.listAniCa[1].IsPlaying("ca2_animation"));
		foreach (string boat in new[] { "Thuyen2", "Thuyen3", "Thuyen4", "Thuyen1" })
			Host.Tap(boat, level.OnClickButton);
		Assert.True(level.aniThuyen1.GetBool("isRun"));
		EngineHost.Run(1.1f);
		Host.AssertPopup(true, "prolevel14");
	}

	[Fact]
	public void Level12FirstBoatOnAnotherCountSinksAndLaterTapsAreIgnored()
	{
		Level12_Braverix level = Scene<Level12_Braverix>("prolevel12");
		EngineHost.Frame(0.01f);
		Host.Tap("Thuyen2", level.OnClickButton);
		Host.Tap("Thuyen1", level.OnClickButton);
		Host.Tap("Ca1", level.OnClickButton);
		// Thuyen1 tapped after only one other boat gets isChim, and the Ca1 tap right after starts
		// no ca1_jump. Unity's == null then shows aniThuyen1 destroyed by 0.9 s.
		Assert.True(level.aniThuyen1.GetBool("isChim") && !level.listAniCa[0].IsPlaying("ca1_jump"));
		EngineHost.Run(0.9f);
		Assert.True(level.aniThuyen1 == null);
		EngineHost.Run(0.2f);
		Host.AssertPopup(false, "prolevel14");
	}
}
