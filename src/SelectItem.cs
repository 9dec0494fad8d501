/*
 * Sets up the level select screen. On Start it plays a background clip and hides the list item of
 * each unlocked level from 2 to 12. OnClickButton loads a level only if its prolevel key is 1, and
 * first stores the level number in level_load for the reset, next and back buttons of
 * PanelDialogMenu.
 */
using UnityEngine;

public class SelectItem : MonoBehaviour {
	public GameObject mSelectItem;
	
	public Transform[] tfListItem;

	public AudioClip audio_bg;

	// Use this for initialization
	void Start () {
		
		
		AudioSource.PlayClipAtPoint(audio_bg, transform.position);
		
		
		mSelectItem.SetActive(true);
		
		// Index i-2 maps level 2 to tfListItem[0] and level 12 to tfListItem[10], so the array
		// needs at least 11 entries; for example, prolevel5 equal to 1 hides tfListItem[3].
		for(int i =2;i<13;i++)
		{
			int checkProLevel = PlayerPrefs.GetInt("prolevel"+i);
			
			
			Debug.Log("Level item " + i + " == > " + checkProLevel);
			
			
			// A missing key reads as 0, so a level that was never unlocked keeps its item shown.
			if(checkProLevel == 1)
			{
					
				
				tfListItem[i-2].gameObject.SetActive(false);
				
				
				
				
			}
			
		}
	}
	
	void Update()
	{
		
		
			// Escape goes to the Level scene, the same as OnBasicGameClick.
			if (Input.GetKeyDown (KeyCode.Escape)) {			
				// Load levelSelect page
				Application.LoadLevel ("Level");
			}
		
		
	}
	
	public void  OnBasicGameClick()
	{
		Application.LoadLevel("Level");
	}
	
	
	public void  OnClickButton()
	{
		switch(UIButton.current.name)
			{
				// Level 1 has no lock check and always loads.
				case "1":
					PlayerPrefs.SetInt("level_load",1);
					Application.LoadLevel("prolevel1");
					break;
				
				case "2":
					// Buttons 2 to 12 each need their prolevel key equal to 1; otherwise the tap
					// does nothing.
					if(PlayerPrefs.GetInt("prolevel2") ==1)
					{
						PlayerPrefs.SetInt("level_load",2);
						Application.LoadLevel("prolevel2");
					}
					break;
				
				case "3":
					if(PlayerPrefs.GetInt("prolevel3") ==1)
					{
						PlayerPrefs.SetInt("level_load",3);
						Application.LoadLevel("prolevel3");
					}
					break;
				case "4":
					if(PlayerPrefs.GetInt("prolevel4") ==1)
					{
						PlayerPrefs.SetInt("level_load",4);
						Application.LoadLevel("prolevel4");
					}
					break;
				case "5":
					if(PlayerPrefs.GetInt("prolevel5") ==1)
					{
						PlayerPrefs.SetInt("level_load",5);
						Application.LoadLevel("prolevel5");
					}
					break;
				case "6":
					if(PlayerPrefs.GetInt("prolevel6") ==1)
					{
						PlayerPrefs.SetInt("level_load",6);
						Application.LoadLevel("prolevel6");
					}
					break;
				case "7":
					if(PlayerPrefs.GetInt("prolevel7") ==1)
					{
						PlayerPrefs.SetInt("level_load",7);
						Application.LoadLevel("prolevel7");
					}
					break;
				case "8":
					if(PlayerPrefs.GetInt("prolevel8") ==1)
					{
						PlayerPrefs.SetInt("level_load",8);
						Application.LoadLevel("prolevel8");
					}
					break;
				case "9":
					if(PlayerPrefs.GetInt("prolevel9") ==1)
					{
						PlayerPrefs.SetInt("level_load",9);
						Application.LoadLevel("prolevel9");
					}
					break;
				case "10":
					if(PlayerPrefs.GetInt("prolevel10") ==1)
					{
						PlayerPrefs.SetInt("level_load",10);
						Application.LoadLevel("prolevel10");
					}
					break;
				case "11":
					if(PlayerPrefs.GetInt("prolevel11") ==1)
					{
						PlayerPrefs.SetInt("level_load",11);
						Application.LoadLevel("prolevel11");
					}
					break;
				case "12":
					if(PlayerPrefs.GetInt("prolevel12") ==1)
					{
						PlayerPrefs.SetInt("level_load",12);
						Application.LoadLevel("prolevel12");
					}
					break;
				
			
			}
	}
	
	
	
}
