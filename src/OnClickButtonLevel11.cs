/*
 * Makes the level a hold-to-jump test. A press starts the run animation and a check 0.75 seconds
 * later, while Update counts how long the press is held. If the held time has passed 0.7 seconds
 * by then, the jump succeeds and the object hands over to aniNguoiPass; otherwise the level ends
 * with the losing popup.
 */
using UnityEngine;
using System.Collections;

public class OnClickButtonLevel11 : MonoBehaviour
{


	public Animator aniNguoiObject;
	public GameObject aniNguoiPass;
	/// <summary>
	/// Held time in seconds, zeroed only in Start, so it adds up across presses.
	/// </summary>
	private float delta;
	private bool isPress;
	private bool isPass;
	
	private bool END_GAME_HEHE = false;
	
	
	public AudioClip nguoi_jump_fail;
	public AudioClip nguoi_jump_pass;
	public AudioClip khangia;
	public AudioClip cuoi_chienthang;
	public AudioClip cuoi_thuacuoc;
	public AudioClip bg_nhacnen;
	
	public GameObject mShowPopup;
	// Use this for initialization
	void Start ()
	{
		delta = 0.0f;
		
		AudioSource.PlayClipAtPoint(bg_nhacnen, transform.position);
	}
	

	
	
	protected virtual void OnPress (bool press)
	{
		
		if(!END_GAME_HEHE)
		{
			if (press)
			{
				isPress =          true;
				aniNguoiObject.SetTrigger("isRun");
				
				AudioSource.PlayClipAtPoint(nguoi_jump_pass, transform.position);
				
				StartCoroutine(poolCheckJump());
			}
			else
			{
				
				isPress =        false;
				
			}
			
		}
		
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(!END_GAME_HEHE)
		{
				if(isPress)
				{
					delta+=Time.deltaTime;
					if(delta > 0.7f)
					{
						isPass=  true;
					}
				}
			
		}
		
		
		
	}
	
	
	
	
	IEnumerator poolCheckJump()
	{
		yield return new WaitForSeconds(0.75f);
		
		// Example: releasing at 0.5 seconds leaves isPass false and the jump fails, while holding
		// past about 0.7 seconds sets it before this check.
		if(isPass)
		{
			aniNguoiObject.SetTrigger("isJumpPass");
			StartCoroutine(poolChangeObject());
		}
		else
		{
			if(!END_GAME_HEHE )
			{
				
				aniNguoiObject.SetTrigger("isJumpFail");
				
				AudioSource.PlayClipAtPoint(nguoi_jump_fail, transform.position);
				
				
				END_GAME_HEHE = true;
				
				Invoke("ShowPopUpLevel",1);
				
			}
		}
		
		
	}
	
	
	
	public  void ShowPopUpLevel()
	{
		AudioSource.PlayClipAtPoint(cuoi_thuacuoc, transform.position);
		mShowPopup.SetActive(true);
		GameObject.Find("next").gameObject.SetActive(false);
		GameObject.Find("TrollBuon").gameObject.SetActive(false);	
		GameObject.Find("LabelComplete").gameObject.SetActive(false);
	}
	
	IEnumerator poolChangeObject()
	{
		yield return new WaitForSeconds(0.4f);
		
		aniNguoiPass.SetActive(true);
		// Deactivating this object also stops its Update and its running coroutines.
		gameObject.SetActive(false);
		
	}
}
