/*
 * Runs one puzzle level where the player taps three fish and four boats. Clicks on fish play a
 * jump, a sound, and after 1.2 seconds their follow-up animation. Clicks on boats 2–4 sink them
 * and add to countpro. A click on boat 1 ends the level: it wins only when countpro is a non-zero
 * multiple of three, otherwise boat 1 sinks and is destroyed. One second later ShowPopUpLevel
 * shows the result popup.
 */
using UnityEngine;
using System.Collections;

public class Level12_Braverix : MonoBehaviour {

	public Animation[] listAniCa;
	public Animation[] listAniThuyen;
	public Animator aniThuyen1;
	/// <summary>
	/// Counts sink clicks on boats 2–4, including repeat clicks on the same boat, and is read only
	/// when boat 1 is clicked.
	/// </summary>
	int countpro;
	public GameObject mShowPopup;
	/// <summary>
	/// Set to 1 only by a winning boat 1 click; any other value makes ShowPopUpLevel show the
	/// losing layout.
	/// </summary>
	int checkDead;
    /// <summary>
    /// Once the boat 1 click sets this, OnClickButton ignores every later click.
    /// </summary>
    private bool END_GAME_HEHE;

	public AudioClip thuyendam1 ;
	public AudioClip thuyendam2 ;
	
	public AudioClip cachim1 ;
	public AudioClip cachim2;
	
	public AudioClip cuoiwin;
	public AudioClip cuoi_chienthang;
	public AudioClip cuoi_thuacuoc;
	public AudioClip bg_nhacnen;


	// Use this for initialization
	void Start () 
	{
		AudioSource.PlayClipAtPoint(bg_nhacnen, transform.position);
		countpro = 0;
	}
	
	public void ShowPopUpLevel()
	{

	
		if(checkDead == 1)
		{
			// The popup is activated before the Find calls because GameObject.Find returns only
			// active objects.
			mShowPopup.SetActive(true);
			AudioSource.PlayClipAtPoint(cuoi_chienthang, transform.position);
			GameObject.Find("back").gameObject.SetActive(false);
			GameObject.Find("Trollvui").gameObject.SetActive(false);
			GameObject.Find("LabelFail").gameObject.SetActive(false);
			// Saves the win so the next level is marked as unlocked.
			PlayerPrefs.SetInt("prolevel14",1);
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
	
	public void OnClickButton()
	{
		if (!END_GAME_HEHE)
			switch(UIButton.current.name)
			{
			case "Ca1":
				listAniCa[0].GetComponent<Animation>().Play("ca1_jump");
				StartCoroutine(poolWaitingCaJump(1));
				break;
                
			case "Ca2":
				listAniCa[1].GetComponent<Animation>().Play("ca2_jump");
				StartCoroutine(poolWaitingCaJump(2));
				break;
			case "Ca3":
				listAniCa[2].GetComponent<Animation>().Play("ca3_jump");
				StartCoroutine(poolWaitingCaJump(3));
				break;
			case "Thuyen2":
				AudioSource.PlayClipAtPoint(thuyendam1, transform.position);
				listAniThuyen[0].GetComponent<Animation>().Play("thuyen2_chim");
				countpro++;
				break;
			case "Thuyen3":
				AudioSource.PlayClipAtPoint(thuyendam1, transform.position);
				listAniThuyen[1].GetComponent<Animation>().Play("thuyen3_chim");
				countpro++;
				break;
			case "Thuyen4":
				AudioSource.PlayClipAtPoint(thuyendam1, transform.position);
				listAniThuyen[2].GetComponent<Animation>().Play("thuyen4_chim");
				countpro++;
				break;
			case "Thuyen1":
					
				END_GAME_HEHE = true;
			Debug.Log("===?? countpro "+countpro);
				// For example, three sink clicks give 3 % 3 == 0 and a win, six also win, while 0
				// or 4 lose.
				if(countpro !=0 && countpro % 3 ==0)
				{
					checkDead = 1;
					AudioSource.PlayClipAtPoint(cuoiwin, transform.position);
					aniThuyen1.SetTrigger("isRun");
				}else
				{
					AudioSource.PlayClipAtPoint(thuyendam2, transform.position);
					
					aniThuyen1.SetTrigger("isChim");
					// Removes boat 1 at 0.8 s, just before the popup appears at 1 s.
					Invoke("DistroyObject", 0.8f);
				}
				
				Invoke("ShowPopUpLevel",1);
				break;
		}
	}

	public void DistroyObject()
	{
		Destroy(aniThuyen1.transform.gameObject);
	}
	/// <summary>
	/// The index runs from 1 to 3. It picks cachim2 for fish 3 and cachim1 otherwise, and maps to
	/// listAniCa[var - 1] after the wait.
	/// </summary>
	IEnumerator poolWaitingCaJump(int var)
	{
		if (var == 3) {
			AudioSource.PlayClipAtPoint(cachim2, transform.position);

		} else {
			AudioSource.PlayClipAtPoint(cachim1, transform.position);
	
		}
		yield return new WaitForSeconds(1.2f);
		listAniCa[var -1].GetComponent<Animation>().Play("ca"+var+"_animation");
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape returns to the proplay scene at any time, even after the level has ended.
			Application.LoadLevel("proplay");
		}
	}
}
