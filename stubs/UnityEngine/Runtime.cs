// Stand-in for the Unity engine's static services (Unity is not available here): Time, Random,
// Debug, Input, Screen, Application and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// The top is excluded.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			EngineHost.Report(message.ToString());
		}

		public static void LogError(object message)
		{
			EngineHost.Report("error: " + message);
		}
	}

	public enum KeyCode
	{
		Escape = 27,
	}

	// Set by the host before a frame; the first-frame flags clear after it.
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool mouseDown;
		internal static bool mouseHeld;
		internal static bool mouseUp;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			mouseDown = mouseUp = false;
		}

		internal static void Release()
		{
			EndFrame();
			mouseHeld = false;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Application
	{
		public static bool runInBackground;

		public static string loadedLevelName { get; internal set; } = "";

		public static int loadedLevel { get { return EngineHost.scenes.IndexOf(loadedLevelName); } }

		// Scene files are not part of this stand-in: the host builds what the scene holds.
		public static void LoadLevel(string name)
		{
			EngineHost.LoadScene(name);
		}

		public static void LoadLevel(int index)
		{
			EngineHost.LoadScene(EngineHost.scenes[index]);
		}

		// Stands in for the browser.
		public static void OpenURL(string url)
		{
			EngineHost.Report("open: " + url);
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			EngineHost.quit = true;
			EngineHost.Report("quit");
		}
	}

	// Kept in EngineHost.prefsFile as key=value lines, so progress survives a restart.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(EngineHost.prefsFile)
						? File.ReadAllLines(EngineHost.prefsFile).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
						: new Dictionary<string, int>();
				return values;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(EngineHost.prefsFile));
			File.WriteAllLines(EngineHost.prefsFile, Values.Select(p => p.Key + "=" + p.Value));
		}

		internal static void Forget()
		{
			values = null;
		}
	}
}
