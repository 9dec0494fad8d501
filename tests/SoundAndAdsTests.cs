/*
 * Checks the ad and sound components by counting lines that the engine host records. RunSeconds
 * moves the clock in half-second frames, so each ad schedule is tested as a window: one count
 * before a span and one after it. A duplicate singleton shows up as Host.Add returning null, and a
 * played sound shows up in Host.Heard by its clip name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Music and ads, sound effects, sprite taps, the viewport camera and the menu's scale.
public class SoundAndAdsTests
{
	/// <summary>
	/// Counts recorded lines with the given prefix, so an event that repeats shows as a higher
	/// number.
	/// </summary>
	static int Count(string start)
	{
		return EngineHost.output.Count(l => l.StartsWith(start));
	}

	/// <summary>
	/// Steps whole 0.5-second frames while the total is below seconds: 99 gives 198 frames, 1.5
	/// gives three, and 0.2 would still give one full frame.
	/// </summary>
	static void RunSeconds(float seconds)
	{
		for (float t = 0; t < seconds; t += 0.5f)
			EngineHost.Frame(0.5f);
	}

	[Fact]
	public void MusicKeepsOneCopyWithTheBannerAndShowsInterstitialsOverTime()
	{
		Host.NewGame();
		Application.LoadLevel("Menu");
		BgMusic music = Host.Wire(Host.Add<BgMusic>("BgMusic"));
		EngineHost.Frame(0.01f);
		// The banner loads on the first frame, is shown on the first level change and hidden on
		// the second, and the frame after that does not load another.
		Assert.Equal(1, Count("ads: banner 320x50 at Top (YOUR_BANNER_AD_UNIT_ID) loaded"));
		music.cuoiMenu();
		music.vsSound();
		Assert.True(Host.Heard("_cuoiMenu") && Host.Heard("_vsSound"));

		Application.LoadLevel("level2");
		BgMusic copy = Host.Add<BgMusic>("BgMusic");
		Assert.True(music != null && copy == null && BgMusic.Instance == music);
		Assert.Equal(1, Count("ads: banner 320x50 at Top (YOUR_BANNER_AD_UNIT_ID) shown"));
		Application.LoadLevel("level3");
		Host.Add<BgMusic>("BgMusic");
		Assert.Equal(1, Count("ads: banner 320x50 at Top (YOUR_BANNER_AD_UNIT_ID) hidden"));
		EngineHost.Frame(0.01f);
		Assert.Equal(1, Count("ads: banner 320x50 at Top (YOUR_BANNER_AD_UNIT_ID) loaded"));

		// No interstitial appears by 99 seconds, and by 100.5 one full cycle has run. The next
		// load is absent at 179.5 seconds and present by 259.5.
		RunSeconds(99);
		Assert.Equal(0, Count("ads: interstitial"));
		RunSeconds(1.5f);
		string ad = "ads: interstitial (YOUR_INTERSTITIAL_AD_UNIT_ID) ";
		Assert.Equal(new[] { ad + "loaded, gender Unknown", ad + "shown", ad + "closed by the user", ad + "destroyed" }, EngineHost.output.Where(l => l.StartsWith(ad)));
		RunSeconds(79);
		Assert.Equal(1, Count(ad + "loaded"));
		RunSeconds(80);
		Assert.Equal(2, Count(ad + "loaded"));
	}

	[Fact]
	public void InsertedAdsRequestAtStartAtFifteenSecondsThenEveryNinetyToOneFortySeconds()
	{
		Host.NewGame();
		// A second InsearADS vanishes at once, and the first survives the level load below.
		InsearADS ads = Host.Add<InsearADS>("InsearADS");
		Assert.True(Host.Add<InsearADS>("InsearADS") == null);
		EngineHost.Frame(0.01f);
		string ad = "ads: interstitial (ca-app-pub-0000000000000000/0000000000) ";
		Assert.Equal(new[] { ad + "loaded, gender Female, color_bg 9B30FF", ad + "shown", ad + "closed by the user", ad + "destroyed" }, EngineHost.output.Where(l => l.StartsWith(ad)));
		Application.LoadLevel("Level");
		Assert.True(ads != null);
		// Counted from the first load, a second request comes between 14 and 15.5 seconds, none
		// more by 103.5, and a third by 155.5.
		RunSeconds(14);
		Assert.Equal(1, Count(ad + "loaded"));
		RunSeconds(1.5f);
		Assert.Equal(2, Count(ad + "loaded"));
		RunSeconds(88);
		Assert.Equal(2, Count(ad + "loaded"));
		RunSeconds(52);
		Assert.Equal(3, Count(ad + "loaded"));
	}

	[Fact]
	public void EachSoundEffectPlaysItsClip()
	{
		Host.NewGame();
		SoundEffectsHelper sounds = Host.Wire(Host.Add<SoundEffectsHelper>("SoundEffectsHelper"));
		// Calls every public method whose name starts with Make, then requires each public
		// AudioClip field to have been heard under the field's name.
		foreach (MethodInfo make in typeof(SoundEffectsHelper).GetMethods().Where(m => m.Name.StartsWith("Make")))
			make.Invoke(sounds, null);
		foreach (FieldInfo clip in typeof(SoundEffectsHelper).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			Assert.True(Host.Heard(clip.Name), clip.Name);
		Host.Wire(Host.Add<AudioLevel>("AudioLevel")).makeSound(3);
		Assert.True(Host.Heard("listAudio3"));
	}

	[Fact]
	public void PressOnlyOnTheTopColliderOfTheObjectRunsItsClick()
	{
		Host.NewGame();
		Camera camera = Host.MainCamera();
		OnClickObject obj = Host.Add<OnClickObject>("sprite");
		obj.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
		int clicks = 0;
		obj.onClick = new List<EventDelegate> { new EventDelegate(() => clicks++) };
		// The 2 by 2 collider spans x -1 to 1, and the front collider at z -1 sits nearer the
		// camera at x 1. Taps at -0.5, 1 and 5 hit the object alone, the front collider, and
		// nothing, so only one click counts.
		Host.Add<BoxCollider2D>("front").transform.position = new Vector3(1, 0, -1);
		foreach (float x in new[] { -0.5f, 1f, 5f })
		{
			EngineHost.MouseDown(camera.WorldToScreenPoint(new Vector3(x, 0, 0)));
			EngineHost.Frame(0.01f);
			EngineHost.MouseUp();
			EngineHost.Frame(0.01f);
		}
		Assert.Equal(1, clicks);
		obj.playAudio(new AudioClip { name = "pop" });
		Assert.True(Host.Heard("pop"));
	}

	[Fact]
	public void ViewportFollowsItsCornersAndTheMenuScalesWithTheScreen()
	{
		Host.NewGame();
		Host.MainCamera();
		Camera camera = Host.Add<Camera>("Viewport");
		UIViewport viewport = Host.Wire(camera.gameObject.AddComponent<UIViewport>());
		viewport.sourceCamera = null;
		viewport.topLeft.position = new Vector3(-4, 3, 0);
		viewport.bottomRight.position = new Vector3(4, -1, 0);
		EngineHost.Frame(0.01f);
		// The expected rect and size come from corners at (-4,3) and (4,-1) seen through the main
		// camera, with sourceCamera cleared.
		Assert.Equal(new[] { 0.26f, 0.4f, 0.48f, 0.4f }, new[] { camera.rect.x, camera.rect.y, camera.rect.width, camera.rect.height }.Select(v => (float)System.Math.Round(v, 3)));
		Assert.Equal(0.4f, camera.orthographicSize, 3);

		Screen.width = 1280;
		Screen.height = 720;
		ScallMenu menu = Host.Add<ScallMenu>("menu");
		EngineHost.Frame(0.01f);
		// No frame runs after the resize, so the asserted scale is the one set while the screen
		// was 1280 by 720.
		Screen.width = 800;
		Screen.height = 480;
		Assert.Equal(1.0667f, menu.transform.localScale.x, 3);
	}
}
