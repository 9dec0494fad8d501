/*
 * Drives the in-level menu. Start writes the level name, matches the volume icon to
 * Level.isSoundOn and hides the menu. OnMenuClick acts on the name of the NGUI button that fired.
 */
using UnityEngine;

public class MenuLevel : MonoBehaviour {

	public UILabel lbLevel;
	public UISprite volumeSprite;

	// Use this for initialization
	void Start () {
		// currentLevel counts from 1, so level 1 reads levelList[0].
		lbLevel.text = Level.levelList [Level.currentLevel - 1].levelName;
		if (Level.isSoundOn) {
			volumeSprite.enabled = true;
		} else {
			volumeSprite.enabled = false;
		}
		gameObject.SetActive (false);
	}

	public void OnMenuClick () {
		string btnName = UIButton.current.name;
		switch (btnName) {
		case "sound":
			// The icon's enabled state decides the toggle, and the volume and Level.isSoundOn
			// follow it.
			if (volumeSprite.enabled) {
				volumeSprite.enabled = false;
				AudioListener.volume = 0;
				Level.isSoundOn = false;
			} else {
				volumeSprite.enabled = true;
				AudioListener.volume = 1;
				Level.isSoundOn = true;
			}
			break;
		case "pause":
			break;
		case "selectLevel":
			Application.LoadLevel ("Level");
			break;
		case "btnMoreGame":
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Games");
			break;
		case "btnAgain":
			Application.LoadLevel (Application.loadedLevel);
			break;
		case "btnNext":
			Level.currentLevel++;
			// Loads the entry after the one just played: currentLevel 4 becomes 5 and loads
			// levelList[4].
			Application.LoadLevel (Level.levelList [Level.currentLevel - 1].sceneName);
			break;
		case "btnNextForLevel12":
			Application.LoadLevel ("proplay");
			break;
		}
	}
}
