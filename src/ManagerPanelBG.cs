/*
 * Drives the opening panel. On the first Awake of a run it resets saved progress. A first 'Button
 * next' tap swaps the panel animation and hides two objects, a second tap loads level 1, and
 * 'Button menu' loads the menu scene. Start uses SoundEffectsHelper.Instance, so that helper must
 * have run Awake first.
 */
using UnityEngine;

public class ManagerPanelBG : MonoBehaviour
{

	public GameObject mOb1;
	public GameObject mOb2;
	public GameObject mLevel_1;
	public GameObject mPanelRotate;
	public GameObject mPanelMenuLevel;
	public GameObject mBGPanel;
	

	
	/// <summary>
	/// Static, so it survives scene reloads and the reset runs once per run of the app.
	/// </summary>
	static bool mIsCreate = false;
	private Animation mAniPanelBG;
	private Animation mAniPanelRotate;
	
	private bool isFirst;
	
	
	void Awake()
	{
		// first creation
		if (!mIsCreate)
		{
			PlayerPrefs.SetInt("level_load",1);
			LoadLevelSave();
			mIsCreate = true;
		}
		
		
		
	}
	
	
	// Use this for initialization
	void Start ()
	{
		SoundEffectsHelper.Instance.MakeBGPanelSound();
				
		mAniPanelRotate = mPanelRotate.GetComponent<Animation>();
		
		
		
		isFirst = false;
	}

	void LoadLevelSave()
	{
		// Covers levels 1 to 19, unlocking level 1 and locking 2 to 19.
		for(int i =1;i<20;i++)
		{
			if(i == 1)
			{
				PlayerPrefs.SetInt("prolevel" + i, 1);
			}
			else
			{
				PlayerPrefs.SetInt("prolevel" + i, 0);
			}
		}
		
		
		
	}
	
	public void HideAndShowProperties()
	{
		if(!isFirst)
		{
			mOb1.SetActive(false);
			mOb2.SetActive(false);
		}
		else
		{
			mLevel_1.SetActive(true);
			mBGPanel.SetActive(false);
		}
	}
	
	public void VisibleLevelChoose()
	{
		
		
	}
	
	public void OnClickButton()
	{
		
		Debug.Log("devlog OnClickButton");
		switch(UIButton.current.name)
		{
			case "Button next":
				if(!isFirst)
				{
					GetComponent<Animation>().Play("bg_idle_2");
					SoundEffectsHelper.Instance.MakeCuoiDeu_1Sound();
					// Called before isFirst becomes true, so it takes its first branch and hides
					// mOb1 and mOb2.
					HideAndShowProperties();
					isFirst = true;
				}
				else
				{
					mAniPanelRotate.Play("start_level");
					Debug.Log("devlog OnClickButton To level 1");
					PlayerPrefs.SetInt("level_load",1);
					Application.LoadLevel("prolevel1");
				}
				break;
			
			case "Button menu":
				SoundEffectsHelper.Instance.MakeCuoiDeu_2Sound();
				mAniPanelRotate.Play("start_level");
				Debug.Log("devlog OnClickButton To menu");
				Application.LoadLevel("promenu_list");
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
