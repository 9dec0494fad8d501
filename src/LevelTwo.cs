/*
 * Runs a level with a snowman and a draggable background. Tapping the snowman makes it jump, and
 * once that animation ends the troll dies, which is a loss. Dragging the background to its end,
 * reported through UIDragDropItem2.isEndDragDrop, plays the sun and melts the snowman. When the
 * melt animation ends the troll wins. Update polls these animations each frame, and ShowPopUpLevel
 * runs one second after each outcome.
 */
using UnityEngine;

public class LevelTwo : MonoBehaviour {

	/// <summary>
	/// Set by the snowman click and cleared in Update once the jump animation has finished playing.
	/// </summary>
	bool isPlayKill;
	Animation mAni;
	Animation mAniPlay;
	Animation mAniNen;
	Animation mMatTroi;
	UIDragDropItem2 mDragDrop;
	public GameObject mOBjectNen;
	public GameObject mShowPopup;
	int checkDead;
	/// <summary>
	/// Set when the drag ends and cleared once the melt animation has finished, so the win popup is
	/// scheduled only once.
	/// </summary>
	bool isWinner;

    private bool END_GAME_HEHE;
	
	public AudioClip kill_play;
	public AudioClip mattroi_cuoi;
	
	public AudioClip cuoi_thuacuoc;
	public AudioClip cuoi_chienthang;
	public AudioClip bg_nhacnen;

	// Use this for initialization
	void Start () 
	{
		AudioSource.PlayClipAtPoint(bg_nhacnen, transform.position);
		isWinner = false;
		isPlayKill = false;
		mAni = GameObject.Find("Nguoi tuyet").GetComponent<Animation>();
		mAniPlay = GameObject.Find("Troll face").GetComponent<Animation>();
		mAniNen = GameObject.Find("nen 2").GetComponent<Animation>();
		
		mDragDrop = mAniNen.GetComponent<UIDragDropItem2>();
		mMatTroi = GameObject.Find("mattroi").GetComponent<Animation>();
		// Replaces any value assigned in the Inspector with the scene object named "nen 2".
		mOBjectNen = GameObject.Find("nen 2");
		if(mAni == null)
		{
			return;
		}
		
	}
	
	public void OnClickButton()
	{
		if(!END_GAME_HEHE)
		switch(UIButton.current.name)
		{
		case "Nguoi tuyet":
			mAni.Play("nguoi_tuyet_jump");
			isPlayKill = true;
			checkDead = 0;
			AudioSource.PlayClipAtPoint(kill_play, transform.position);
			END_GAME_HEHE = true;
			break;
		case "nen 2":
			mAniNen.Play("bg_scroll_down");
			break;
			
		}
	}
	public void ShowPopUpLevel()
	{
		
		
		if(checkDead == 1)
		{
			mShowPopup.SetActive(true);
			AudioSource.PlayClipAtPoint(cuoi_chienthang, transform.position);
			GameObject.Find("back").gameObject.SetActive(false);
			GameObject.Find("Trollvui").gameObject.SetActive(false);
			GameObject.Find("LabelFail").gameObject.SetActive(false);
			PlayerPrefs.SetInt("prolevel4",1);
		}
		else
		{
			AudioSource.PlayClipAtPoint(cuoi_thuacuoc, transform.position);
			mShowPopup.SetActive(true);
			GameObject.Find("next").gameObject.SetActive(false);
			GameObject.Find("TrollBuon").gameObject.SetActive(false);
			GameObject.Find("LabelComplete").gameObject.SetActive(false);
		// Blocks any further clicks and drag checks after a loss.
		END_GAME_HEHE = true;
		}
	}
	
	
	void OnMouseDrag()
	{
		
	}
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("proplay");
		}
		
		if (isPlayKill) 
		{
			if (!mAni.IsPlaying("nguoi_tuyet_jump")) {
				mAniPlay.Play ("trollface_die");
				isPlayKill = false;
				Invoke ("ShowPopUpLevel", 1);
			}
		}
		
		if (mDragDrop != null && !END_GAME_HEHE) 
		{
			// The drag item raises this flag. It is cleared here so the win is handled only once,
			// and the background is then destroyed.
			if(mDragDrop.isEndDragDrop)
			{
				mMatTroi.Play("mat_troi");	
				mAni.Play("nguoi_tuyet_chay_nuoc");
					isWinner = true;
				mDragDrop.isEndDragDrop = false;
				
				
					END_GAME_HEHE = true;
				if(mOBjectNen != null)
				{
					Destroy(mOBjectNen);
				}
			}
			
		}
		
		if(isWinner)
		{
			
			if (!mAni.IsPlaying("nguoi_tuyet_chay_nuoc")) 
			{
				mAniPlay.Play("trollface_win");
				isWinner = false;
				// Marks the win for ShowPopUpLevel, which saves prolevel4 as 1.
				checkDead = 1;
				Invoke("ShowPopUpLevel",1);
			}
		}
		
	}
}
