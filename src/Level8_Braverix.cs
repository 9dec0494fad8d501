/*
 * Runs a two-stage tap puzzle in which a first PhuThuy tap casts a spell and a later PhuThuy tap
 * plays a second attack, while tapping Player or Enemy ends the level. OnClickButton only starts
 * animations and sets flags. Update polls Animation.IsPlaying each frame and starts the next clip
 * once one finishes, so the chain spell, star effect, enemy idle, attack2, star effect, enemy kill
 * runs across frames. checkDead carries the outcome to ShowPopUpLevel, which Invoke calls after a
 * delay.
 */
using UnityEngine;

public class Level8_Braverix : MonoBehaviour
{

	int icount;
	int iCheck;
	private Animation mAniPhuThuy;
	private Animation mAniEnemy; 
	private Animation mAniPlay;
	private Animation mAniSaoTuyet;
	public GameObject mPhuThuy ;
	public GameObject mEnemy ; 
	public GameObject mPlay ; 
	public GameObject mSaoTuyet ; 
	public GameObject mShowPopup;
	
	
	bool  isEnemyCuoi;
	bool  isEnemyWasAttacked ;         
	bool  isPhuPhep  ;               
	bool  isAttack2  ;    
	bool  isDisappear ;  
	bool  isEndGame  ;   
	bool  isEnemyAttack ;  
	bool  isKillPlayer ;
	bool  isPlayerOut;   
	
	
	
	private bool END_GAME_HEHE  = false;
	float TimeDelay;
	
	
	/// <summary>
	/// Set to 1 after a win and 0 after a loss, always before the Invoke that schedules
	/// ShowPopUpLevel.
	/// </summary>
	int checkDead ;
	
	 
	public AudioClip nguoi_die;
	public AudioClip conde_chay;
	public AudioClip phuthuy_nho;
	public AudioClip troll_cuoi;
	public AudioClip cuoi_chienthang;
	public AudioClip cuoi_thuacuoc;
	public AudioClip bg_nhacnen;

	// Use this for initialization

	void Start ()
	{
		AudioSource.PlayClipAtPoint(bg_nhacnen, transform.position);
				
		mAniPhuThuy = mPhuThuy.GetComponent<Animation>() ;
		mAniEnemy   =  mEnemy.GetComponent<Animation>(); 
		mAniPlay    =  mPlay.GetComponent<Animation>(); 
		mAniSaoTuyet = mSaoTuyet.GetComponent<Animation>(); 
		
		isEnemyCuoi =            false;
		isEnemyWasAttacked =       false;         
		isPhuPhep =              false;              
		isAttack2 =              false;    
		isDisappear =             false;    
		isEndGame =              false;   
		isEnemyAttack =          false;   
		isKillPlayer =           false;
		
		TimeDelay = 0;
	}
	
	public  void ShowPopUpLevel()
	{
		
		 
		if(checkDead ==1)
		{
			
			// Activated before the GameObject.Find calls because Find only returns active objects.
			mShowPopup.SetActive(true);
			 AudioSource.PlayClipAtPoint(cuoi_chienthang, transform.position);
			
			GameObject.Find("back").gameObject.SetActive(false);
			GameObject.Find("Trollvui").gameObject.SetActive(false);
			GameObject.Find("LabelFail").gameObject.SetActive(false);
			 
			// Unlocks level 9 for SelectItem, whose level button checks that this key equals 1.
			PlayerPrefs.SetInt("prolevel9", 1);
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
	
	
	public void  OnClickButton()
	{
		// END_GAME_HEHE is set once a Player tap or the enemy's attack decides the outcome, so
		// later taps are ignored.
		if(!END_GAME_HEHE)
		{
			switch(UIButton.current.name)
			{
			case "PhuThuy":
				
				AudioSource.PlayClipAtPoint(phuthuy_nho, transform.position);
				
				// Update sets isEnemyWasAttacked once the star effect starts, so a tap before then
				// repeats the spell.
				if(!isEnemyWasAttacked)
				{
					mAniPhuThuy.Play("phuthuy_phepthuat");
					isPhuPhep =     true;
					// From here an Enemy tap can kill the player, until the second attack clears
					// this flag.
					isEnemyAttack = true;
				}
				else
				{
					mAniPhuThuy.Play("phuthuy_attack2");
					isAttack2= true;
					isEnemyAttack = false;
					// Only this branch sets it, so a Player tap before the second attack loses.
					isPlayerOut = true;
				}
				
				break;
			case "Player":
				END_GAME_HEHE = true;
				if(!isPlayerOut)
				{
					AudioSource.PlayClipAtPoint(nguoi_die, transform.position);
					mAniPlay.Play("player_die");
					checkDead =0;
					Invoke("ShowPopUpLevel",1);
				}
				else
				{
					AudioSource.PlayClipAtPoint(troll_cuoi, transform.position);
					mAniPlay.Play("player_succes");
					checkDead =1;
					Invoke("ShowPopUpLevel",3);
				}
				
				break;
			case "Enemy":
				if( isEnemyAttack ==true)
				{
					mAniEnemy.Play("enemy_attack");
					isKillPlayer =true;
					END_GAME_HEHE = true;
					AudioSource.PlayClipAtPoint(conde_chay, transform.position);
				}
				break;
			default:
				break;
			}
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
		
		
		//neu phu thuy phu phep xong
		
		if( isPhuPhep ==true && !mAniPhuThuy.IsPlaying("phuthuy_phepthuat"))
		{
			
			mAniSaoTuyet.Play("Sao_animation");
			isPhuPhep  =           false;
		}
		
		
		if( isAttack2 ==true && ! mAniPhuThuy.IsPlaying("phuthuy_attack2"))
		{
			
			mAniSaoTuyet.Play("Sao_animation");
			isAttack2  =           false;
			// Consumed a few lines below in the same Update call, so enemy_kill starts in the same
			// frame.
			isDisappear =           true;
		}
		
		if(isDisappear ==true)
		{
			mAniEnemy.Play("enemy_kill");
			isDisappear =           false;
		}
		
		// Runs once, on the first frame the star effect plays, and switches later PhuThuy taps to
		// the second attack.
		if(isEnemyWasAttacked == false && mAniSaoTuyet.IsPlaying("Sao_animation"))
		{
			mAniEnemy.Play("enemy_idle");
			isEnemyWasAttacked =       true;
		}
		
		
		// Waits for enemy_attack to end; clearing the flag keeps the death and popup from
		// repeating.
		if(isKillPlayer ==true && !  mAniEnemy.IsPlaying("enemy_attack"))
		{
			mAniPlay.Play("player_die");
			isKillPlayer =       false;
			AudioSource.PlayClipAtPoint(nguoi_die, transform.position);
			checkDead =0;
			Invoke("ShowPopUpLevel",1);
		}
		
	}
}
