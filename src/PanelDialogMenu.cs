/*
 * Handles popup and menu buttons by their UIButton name. The key level_load holds the number of
 * the level being played. 'reset' reloads that level's scene, 'next' stores the number plus one
 * and loads that level, and 'back' stores the number minus one and loads that level. The remaining
 * buttons open the menu scene or external store and share pages.
 */
using UnityEngine;

public class PanelDialogMenu : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void  OnClickButton()
	{
		switch(UIButton.current.name)
		{
		case "reset":
			// Handles 1 to 12; any other stored value, including 0 for a missing key, makes the
			// tap do nothing.
			switch(PlayerPrefs.GetInt("level_load"))
			{
				case 1:
					Application.LoadLevel("prolevel1");
					break;
				case 2:
					Application.LoadLevel("prolevel2");
					break;
				case 3:
					Application.LoadLevel("prolevel3");
					break;
				case 4:
					Application.LoadLevel("prolevel4");
					break;
				case 5:
					Application.LoadLevel("prolevel5");
					break;
				case 6:
					Application.LoadLevel("prolevel6");
					break;
				case 7:
					Application.LoadLevel("prolevel7");
					break;
				case 8:
					Application.LoadLevel("prolevel8");
					break;
				case 9:
					Application.LoadLevel("prolevel9");
					break;
				case 10:
					Application.LoadLevel("prolevel10");
					break;
				case 11:
					Application.LoadLevel("prolevel11");
					break;
				case 12:
					Application.LoadLevel("prolevel12");
					break;
			}
			break;
		case "next":
			// Handles 1 to 11, so 'next' on level 12 does nothing; no prolevel key is read here.
			switch(PlayerPrefs.GetInt("level_load"))
			{
				case 1:
					// Written before loading so later taps in the new scene act on it; for
					// example, 3 becomes 4 and prolevel4 loads.
					PlayerPrefs.SetInt("level_load",2);
					Application.LoadLevel("prolevel2");
					break;
				case 2:
					PlayerPrefs.SetInt("level_load",3);
					Application.LoadLevel("prolevel3");
					break;
				case 3:
					PlayerPrefs.SetInt("level_load",4);
					Application.LoadLevel("prolevel4");
					break;
				case 4:
					PlayerPrefs.SetInt("level_load",5);
					Application.LoadLevel("prolevel5");
					break;
				case 5:
					PlayerPrefs.SetInt("level_load",6);
					Application.LoadLevel("prolevel6");
					break;
				case 6:
					PlayerPrefs.SetInt("level_load",7);
					Application.LoadLevel("prolevel7");
					break;
				case 7:
					PlayerPrefs.SetInt("level_load",8);
					Application.LoadLevel("prolevel8");
					break;
				case 8:
					PlayerPrefs.SetInt("level_load",9);
					Application.LoadLevel("prolevel9");
					break;
				case 9:
					PlayerPrefs.SetInt("level_load",10);
					Application.LoadLevel("prolevel10");
					break;
				case 10:
					PlayerPrefs.SetInt("level_load",11);
					Application.LoadLevel("prolevel11");
					break;
				case 11:
					PlayerPrefs.SetInt("level_load",12);
					Application.LoadLevel("prolevel12");
					break;
			}
			break;
		case "back":
			// Handles 2 to 12, so 'back' on level 1 does nothing.
			switch(PlayerPrefs.GetInt("level_load"))
			{
				case 2:
					PlayerPrefs.SetInt("level_load",1);
					Application.LoadLevel("prolevel1");
					break;
				case 3:
					PlayerPrefs.SetInt("level_load",2);
					Application.LoadLevel("prolevel2");
					break;
				case 4:
					PlayerPrefs.SetInt("level_load",3);
					Application.LoadLevel("prolevel3");
					break;
				case 5:
					PlayerPrefs.SetInt("level_load",4);
					Application.LoadLevel("prolevel4");
					break;
				case 6:
					PlayerPrefs.SetInt("level_load",5);
					Application.LoadLevel("prolevel5");
					break;
				case 7:
					PlayerPrefs.SetInt("level_load",6);
					Application.LoadLevel("prolevel6");
					break;
				case 8:
					PlayerPrefs.SetInt("level_load",7);
					Application.LoadLevel("prolevel7");
					break;
				case 9:
					PlayerPrefs.SetInt("level_load",8);
					Application.LoadLevel("prolevel8");
					break;
				case 10:
					PlayerPrefs.SetInt("level_load",9);
					Application.LoadLevel("prolevel9");
					break;
				case 11:
					PlayerPrefs.SetInt("level_load",10);
					Application.LoadLevel("prolevel10");
					break;
				case 12:
					PlayerPrefs.SetInt("level_load",11);
					Application.LoadLevel("prolevel11");
					break;
			}
			break;
		// Application.OpenURL opens an external page and leaves the current scene loaded.
		case "Rate":
			
			
			Application.OpenURL("http://play.google.com/store/apps/details?id=com.lanlatec.impostroll");
			
			break;
		case "Menu":
			
			
			Application.LoadLevel("promenu_list");
			break;
		// Same action as 'Menu'; both names load the promenu_list scene.
		case "Button menu":
			Application.LoadLevel("promenu_list");
			break;
		case "Button more":
			
			Application.OpenURL("https://play.google.com/store/apps/developer?id=LANLATEC+Studio");
			
			break;
		case "Button Share":
			
			Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=http://play.google.com/store/apps/details?id=com.lanlatec.impostroll");
			
			break;
			
		default:
			break;
		}
	}
	// Update is called once per frame
	void Update ()
	{
		
		
	}
}
