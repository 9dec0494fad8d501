// The host's part for the tests: builds the objects a scene holds, wired as in the inspector, and
// taps buttons as NGUI delivers them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
	// The basic levels in the order of the level select's grid.
	public static readonly int[] BasicLevels = { 2, 3, 4, 5, 7, 8, 9, 10, 12, 13, 14, 15 };

	// A new run of the program with no saved progress.
	public static void NewGame()
	{
		EngineHost.prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		File.Delete(EngineHost.prefsFile);
		EngineHost.Reset();
	}

	public static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	// Each public clip, sprite, object or component field left empty gets an object named after the
	// field (objects with an Animation and a SpriteRenderer), and each empty array twelve of them.
	public static T Wire<T>(T behaviour) where T : MonoBehaviour
	{
		foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.GetValue(behaviour) != null)
				continue;
			Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			if (!field.FieldType.IsArray)
				field.SetValue(behaviour, Make(type, field.Name));
			else if (Make(type, field.Name) is object first)
			{
				Array array = Array.CreateInstance(type, 12);
				array.SetValue(first, 0);
				for (int i = 1; i < 12; i++)
					array.SetValue(Make(type, field.Name + i), i);
				field.SetValue(behaviour, array);
			}
		}
		return behaviour;
	}

	static object Make(Type type, string name)
	{
		if (type == typeof(AudioClip))
			return new AudioClip { name = name };
		if (type == typeof(Sprite))
			return new Sprite { name = name };
		if (type == typeof(GameObject))
			return Add<SpriteRenderer>(name).gameObject.AddComponent<Animation>().gameObject;
		if (typeof(Component).IsAssignableFrom(type))
			return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(new GameObject(name), null);
		return null;
	}

	// The scene's main camera, looking along +z from z = -10.
	public static Camera MainCamera()
	{
		Camera camera = Add<Camera>("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	// A tap on the named object: its UIButton (added where the scene gives it one) runs onClick.
	public static void Tap(string name, EventDelegate.Callback onClick)
	{
		GameObject obj = GameObject.Find(name) ?? new GameObject(name);
		UIButton button = obj.GetComponent<UIButton>() ?? obj.AddComponent<UIButton>();
		if (button.onClick.Count == 0)
			button.onClick.Add(new EventDelegate(onClick));
		obj.SendMessage("OnClick");
	}

	public static bool Heard(string clip)
	{
		return EngineHost.output.Contains("sound: " + clip);
	}

	// The level select scene "Level": a grid of the twelve basic levels.
	public static Level LevelSelect()
	{
		Application.LoadLevel("Level");
		Level select = Add<Level>("Level");
		select.grid = new GameObject("Grid");
		select.panelNotice = Add<Animation>("panelNotice").gameObject;
		select.panelNotice.SetActive(false);
		for (int i = 1; i <= BasicLevels.Length; i++)
			GridButton(select, i, "level" + BasicLevels[i - 1]);
		return select;
	}

	public static UIButton GridButton(Level select, int level, string sceneName)
	{
		UIButton button = Add<UIButton>("Level " + level);
		button.transform.parent = select.grid.transform;
		InfoLevel info = button.gameObject.AddComponent<InfoLevel>();
		info.intLevel = level;
		info.levelName = "Level " + level;
		info.sceneName = sceneName;
		button.onClick.Add(new EventDelegate(select.OnLevelClick));
		return button;
	}

	// Opens basic level number n (n-th of the grid; the furthest unlocked unless more are) from the
	// level select, and builds its scene.
	public static T BasicLevel<T>(int n, int unlocked = 0) where T : MonoBehaviour, new()
	{
		PlayerPrefs.SetInt("maxLevel", Math.Max(n, unlocked));
		Level select = LevelSelect();
		EngineHost.Frame(1f / 60f);
		GameObject.Find("Level " + n).SendMessage("OnClick");
		Assert.Equal("level" + BasicLevels[n - 1], Application.loadedLevelName);
		T level = Wire(Add<T>(typeof(T).Name));
		object player = typeof(T).GetField("player")?.GetValue(level);
		GameObject playerObject = player as GameObject ?? (player as Component)?.gameObject;
		if (playerObject != null)
			Wire(playerObject.AddComponent<PlayerManager>());
		Field<GameObject>(level, "panelEndGame").SetActive(false);
		return level;
	}

	public static T Field<T>(object behaviour, string name)
	{
		return (T)behaviour.GetType().GetField(name).GetValue(behaviour);
	}

	// The shared ending of the basic levels, once its panel shows.
	public static void AssertEnded(MonoBehaviour level, bool won, bool nextEnabled)
	{
		Assert.Equal(won ? "Level completed!" : "[FF0000]Level failed![-]", Field<UILabel>(level, "lbDetail").text);
		Assert.Equal(nextEnabled, Field<UIButton>(level, "btnNextLevel").isEnabled);
		Assert.True(Field<GameObject>(level, "panelEndGame").activeSelf);
		Assert.True(Heard(won ? "playerWin" : "playerLose"));
	}

	// The popup of the advanced levels, with the children it shows or hides.
	public static GameObject Popup()
	{
		GameObject popup = new GameObject("popup");
		foreach (string child in new[] { "back", "Trollvui", "LabelFail", "next", "TrollBuon", "LabelComplete" })
			new GameObject(child).transform.parent = popup.transform;
		popup.SetActive(false);
		return popup;
	}

	// The popup shows the win (prolevel key set) or the loss.
	public static void AssertPopup(bool won, string unlocks)
	{
		Assert.Equal(won, GameObject.Find("next") != null && GameObject.Find("back") == null);
		Assert.Equal(!won, GameObject.Find("back") != null && GameObject.Find("next") == null);
		Assert.Equal(won ? 1 : 0, PlayerPrefs.GetInt(unlocks));
	}
}
