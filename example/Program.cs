// The start: does the host's part for the game's first scene, "Menu", as the scene file would
// (MenuManager with the face's Animator, BgMusic with its four clips, the Play button), runs five
// seconds of frames, taps Play, and prints what a player would see and hear.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		EngineHost.Reset();
		Application.LoadLevel("Menu");

		GameObject music = new GameObject("BgMusic");
		BgMusic bgMusic = music.AddComponent<BgMusic>();
		bgMusic._cuoiMenu = new AudioClip { name = "cuoiMenu" };
		bgMusic._cuoiTrai = new AudioClip { name = "cuoiTrai" };
		bgMusic._cuoiPhai = new AudioClip { name = "cuoiPhai" };
		bgMusic._vsSound = new AudioClip { name = "vsSound" };

		MenuManager menu = new GameObject("MenuManager").AddComponent<MenuManager>();
		menu.dauAnimator = new GameObject("dau").AddComponent<Animator>();
		UIButton play = new GameObject("btnPlay").AddComponent<UIButton>();
		play.onClick.Add(new EventDelegate(menu.OnMenuClick));

		bool laughing = false;
		for (int frame = 0; frame < 5 * 60; frame++)
		{
			EngineHost.Frame(1f / 60f);
			if (menu.dauAnimator.GetBool("isCuoi") != laughing)
			{
				laughing = !laughing;
				Console.WriteLine("at " + Time.time.ToString("0.0") + " s the face " + (laughing ? "laughs" : "stops laughing"));
			}
		}
		Console.WriteLine("tap btnPlay");
		play.gameObject.SendMessage("OnClick");
		Console.WriteLine("scene now: " + Application.loadedLevelName);
	}
}
