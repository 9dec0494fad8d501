/*
 * Runs one level. Update swings the enemy left and right on a five-second timer, and
 * onClickButton, fed by UI buttons, arms the enemy's death and then triggers it. When Update sees
 * the death clip, it stops further clicks, records a win in checkDead and schedules
 * ShowPopUpLevel, which shows the win or loss popup.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class Level5_Braverix : MonoBehaviour {
	public GameObject mPlayer;
	public GameObject mEnemy;													
	public GameObject mShowPopup;
	private Animation mAniEnemy;
	private bool isStartAniEnemy = false;

	bool isRight = true;
	bool isDie = false;
	bool iEnd = false;		
	bool END_GAME_HEHE;		
	/// <summary>
	/// A value of 1 means a win for ShowPopUpLevel, and any other value gives the losing popup.
	/// </summary>
	int checkDead = 0;									
	private float mRunEnemy=0f;
    // Using audio
    public AudioClip player_khoan;
    public AudioClip nghesi_bale;
    public AudioClip player_cuoideu;
    public AudioClip cuoi_chienthang;
    public AudioClip cuoi_thuacuoc;
    public AudioClip bg_nhacnen;

	// Use this for initialization
	void Start () {
        AudioSource.PlayClipAtPoint(bg_nhacnen, transform.position);
        mRunEnemy = 0;
		iEnd = false;	
		isRight = true;
		isDie = false;
		mAniEnemy = mEnemy.GetComponent<Animation>();
	}

	//-------------------------------------------------------

	public  void onClickButton()
	{		
		if (END_GAME_HEHE == false) 
		{
			switch (UIButton.current.name)
			{																	
				case "Enemy":
					if (!mAniEnemy.IsPlaying( "enemy_move_right") || !mAniEnemy.IsPlaying( "enemy_move_left")) 
						{
							checkDead = 0;
							isDie = true;
						}								
					
					break;
				
				case "Player":					
					// The enemy dies only if it was clicked first and is playing its rightward
					// move; otherwise the player plays the drill clip and sound.
					if (isDie == true && mAniEnemy.IsPlaying( "enemy_move_right")) 
					{
						mAniEnemy.Play("enemy_move_die");							
						iEnd = true;		
					} else 
					{
						mPlayer.GetComponent<Animation>().Play("player_khoan");
                        AudioSource.PlayClipAtPoint(player_khoan, transform.position);
					}
					break;				
							
			}
		}
	}

	//----------------------------
	public void ShowPopUpLevel()
	{
		if (checkDead==1) 
		{
			// This is activated before the lookups below, because GameObject.Find returns only
			// active objects.
			mShowPopup.SetActive(true);
            AudioSource.PlayClipAtPoint(cuoi_chienthang, transform.position);
			GameObject.Find ("back").gameObject.SetActive(false);	
			GameObject.Find ("Trollvui").gameObject.SetActive(false);	
			GameObject.Find ("LabelFail").gameObject.SetActive(false);	
			PlayerPrefs.SetInt("prolevel6", 1);
		}
		
		else 
		{
            AudioSource.PlayClipAtPoint(cuoi_thuacuoc, transform.position);
			mShowPopup.SetActive(true);
			GameObject.Find ("next").gameObject.SetActive(false);	
			GameObject.Find ("TrollBuon").gameObject.SetActive(false);	
			GameObject.Find ("LabelComplete").gameObject.SetActive(false);	
		}	
	}

	//-------------------------------------------------------

	void Update () 
	{		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("proplay");
		}

		if (mEnemy != null) 
		{
			if (!mAniEnemy.IsPlaying( "enemy_move_right") || !mAniEnemy.IsPlaying( "enemy_move_left")) 
			{
				if (mPlayer.GetComponent<Animation>().IsPlaying( "play_cuoi") == false) 
				{
					// At 60 frames per second this adds about 0.0167 a frame and passes 5 after
					// roughly 300 frames, after which the timer resets.
					mRunEnemy += Time.deltaTime;
					if (mRunEnemy>5f) 
						{						
							// isRight starts true, so the first flip plays enemy_move_left and the
							// sides alternate after that.
							isRight = !isRight;	
							if (isRight == true) 
							{
								mAniEnemy.Play("enemy_move_right");
							} else 
							{
								mAniEnemy.Play("enemy_move_left");
							}
                            AudioSource.PlayClipAtPoint(nghesi_bale, transform.position);
                            mRunEnemy = 0f;							
						} 	
				}				
			}
		}

		// Clearing isDie here stops this block from running on later frames while the die clip
		// plays, and the popup follows one second later.
		if (isDie==true && mAniEnemy.IsPlaying("enemy_move_die")) 
		{					
			mPlayer.GetComponent<Animation>().Play("play_cuoi");
            AudioSource.PlayClipAtPoint(player_cuoideu, transform.position);
			END_GAME_HEHE = true;
			checkDead = 1;	
			isDie = false;
			Invoke("ShowPopUpLevel",1.0f);
		}		
	}
}
