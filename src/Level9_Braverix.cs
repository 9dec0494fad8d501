using UnityEngine;
using System.Collections;

/// <summary>
/// Level 9 controller: the outcome depends on a drag reported through PlayerPrefs keys, polled each
/// frame.
/// </summary>
public class Level9_Braverix : MonoBehaviour
{

	public Animation aniThangNguoi;
	public Animation anidan2;
	public Animation anidan1;
	public GameObject mShowPopup;
	
	
	int checkDead;
	
	private bool END_GAME_HEHE  = false;
	
	public AudioClip danban;
	public AudioClip keobia;
	public AudioClip cuoi_chienthang;
	public AudioClip cuoi_thuacuoc;
	public AudioClip bg_nhacnen;
	
	private bool isDragging;

	// Use this for initialization
	void Start ()
	{
		
		AudioSource.PlayClipAtPoint(bg_nhacnen, transform.position);
		
		// Clearing both keys on start keeps a value left from an earlier run from ending the level
		// at once.
		PlayerPrefs.SetInt("LEVEL9_DATA", 0);
		PlayerPrefs.SetInt("LEVEL9_ISDRAG",0);
	}
	
	//click button
	
	public void  OnClickButton()
	{
		if(!END_GAME_HEHE)
		{
			switch(UIButton.current.name)
			{
			// Tapping the target or the man fires straight away and always reaches the losing
			// popup, since checkDead stays 0 here and END_GAME_HEHE ends the level.
			case "bia":
				END_GAME_HEHE = true;
				aniThangNguoi.GetComponent<Animation>().Play("nguoi_ban");
				
				anidan1.transform.gameObject.SetActive(true);
				AudioSource.PlayClipAtPoint(danban, transform.position);
				StartCoroutine(poolEndGame());
				break;
			case "thangNguoi":
				END_GAME_HEHE = true;
				aniThangNguoi.GetComponent<Animation>().Play("nguoi_ban");
				anidan1.transform.gameObject.SetActive(true);
				
				AudioSource.PlayClipAtPoint(danban, transform.position);
				StartCoroutine(poolEndGame());
				break;
			default:
				break;
			}
		}
	}
	
	
	IEnumerator poolEndGame()
	{
		yield return new WaitForSeconds(1.0f);
		ShowPopUpLevel();
	}
	
	
	IEnumerator poolAttack()
	{
		yield return new WaitForSeconds(0.5f);
		AudioSource.PlayClipAtPoint(danban, transform.position);
		aniThangNguoi.GetComponent<Animation>().Play("nguoi_ban");
		anidan2.transform.gameObject.SetActive(true);
		StartCoroutine(poolEndGame());
	}
	
	IEnumerator poolWaiting()
	{
		yield return new WaitForSeconds(1.0f);
		AudioSource.PlayClipAtPoint(danban, transform.position);
		aniThangNguoi.GetComponent<Animation>().Play("nguoi_ban");
		anidan1.transform.gameObject.SetActive(true);
		StartCoroutine(poolEndGame());
	}
	
	
	
	public  void ShowPopUpLevel()
	{
		
		if(checkDead ==1)
		{
			mShowPopup.SetActive(true);
			 AudioSource.PlayClipAtPoint(cuoi_chienthang, transform.position);
			
			GameObject.Find("back").gameObject.SetActive(false);
			GameObject.Find("Trollvui").gameObject.SetActive(false);
			GameObject.Find("LabelFail").gameObject.SetActive(false);
			 
			// Unlocks level 10 on the level-select screen.
			PlayerPrefs.SetInt("prolevel10", 1);
		}
		else
		{
			AudioSource.PlayClipAtPoint(cuoi_thuacuoc, transform.position);
			mShowPopup.SetActive(true);
			GameObject.Find("next").gameObject.SetActive(false);
			GameObject.Find("TrollBuon").gameObject.SetActive(false);	
			GameObject.Find("LabelComplete").gameObject.SetActive(false);
		}
		
	
		
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		
		
			// if Back button pressed
			if (Input.GetKeyDown (KeyCode.Escape)) {			
				// Load levelSelect page
				Application.LoadLevel ("proplay");
			}
		
		
		
		// LEVEL9_ISDRAG is the signal that a drag finished; LEVEL9_DATA says how: 1 means a
		// delayed losing shot, 2 means a win. A drag after the level has ended does nothing.
		if(PlayerPrefs.GetInt("LEVEL9_ISDRAG") ==1 && !END_GAME_HEHE)
		{
			
			if(PlayerPrefs.GetInt("LEVEL9_DATA")  ==1) //ko chiu keo
			{
				PlayerPrefs.SetInt("LEVEL9_DATA", 0);
				
				END_GAME_HEHE = true;
				StartCoroutine(poolWaiting());
			}
			else if(PlayerPrefs.GetInt("LEVEL9_DATA")  ==2)
			{
				checkDead = 1;
				PlayerPrefs.SetInt("LEVEL9_DATA", 0);
				// Blocks further taps so a tap cannot start a second shot and popup after the win.
				END_GAME_HEHE = true;
				StartCoroutine(poolAttack());
				
			}
			
			
			
			// Cleared every time so one drag is handled in only one frame.
			PlayerPrefs.SetInt("LEVEL9_ISDRAG",0);
			//STOP DRAG ANIMATION OK
			
		}
		
		
		
		
	}
}
