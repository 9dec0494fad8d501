/*
 * Runs a tap-driven level whose outcome depends on the order of taps. NGUI buttons reach
 * OnClickButton by name, and coroutines and Invoke sequence the animations and sounds. Both
 * endings meet in ShowPopUpLevel, which reads checkDead to pick the win or lose popup. Seven taps
 * on the numbered buttons unlock the winning "thangNguoi" tap, while the "ThuocDoc" then "th" path
 * ends in a loss.
 */
using UnityEngine;
using System.Collections;

public class Level10_Braverix : MonoBehaviour {
	public GameObject[] mBoPhan;
	public Animation[] mAniList;
	public Animation aniCaiMom;
	public Animation aniLoThuoc;
	public Animation anithuocdoc;
	public Animation anithangnguoi;
	public Animation aniCaiMom2;
	public GameObject obNguoiChet;
	public GameObject mShowPopup;
	public Animation aniTay;
	/// <summary>
	/// Counts every tap on buttons "0" to "6", repeats included, so seven taps on one button also
	/// qualify. The "thangNguoi" check needs exactly 7, so an eighth tap closes that path.
	/// </summary>
	private int count;
	private bool first_click;
	private bool END_GAME_HEHE;
	/// <summary>
	/// 1 means a win and any other value a loss when ShowPopUpLevel runs; it starts at 0.
	/// </summary>
	private int checkDead;
	public AudioClip nguoi_die;
	public AudioClip nguoi_anthuoc;
	public AudioClip nguoi_dibo;
	public AudioClip chuong_keu;
	public AudioClip trollcuoi;
	public AudioClip nguoi_laythuoc;
	public AudioClip cuoi_chienthang;
	public AudioClip cuoi_thuacuoc;
	public AudioClip bg_nhacnen;
	// Use this for initialization
	void Start () {
		AudioSource.PlayClipAtPoint(bg_nhacnen,transform.position);
	}
	/// <summary>
	/// Runs after "th": aniCaiMom appears 0.5 s later, poolNguoiChet adds 1 s and the Invoke 1 s
	/// more, so the loss popup shows about 2.5 s after the tap.
	/// </summary>
	private IEnumerator poolAttack2(){
		yield return new WaitForSeconds(0.5f);
		aniCaiMom.gameObject.SetActive(true);
		aniCaiMom.Play("caimom_idle");	
		AudioSource.PlayClipAtPoint(nguoi_anthuoc,transform.position);					
		StartCoroutine(poolNguoiChet());
	}
	private IEnumerator poolNguoiChet(){
		yield return new WaitForSeconds(1f);
		anithangnguoi.gameObject.SetActive(false);
		obNguoiChet.SetActive(true);
		AudioSource.PlayClipAtPoint(nguoi_die,transform.position);
		AudioSource.PlayClipAtPoint(trollcuoi,transform.position);		
		// Only the checkDead value at the moment ShowPopUpLevel runs counts; END_GAME_HEHE keeps a
		// later "thangNguoi" tap from switching it.
		checkDead = 0;
		Invoke("ShowPopUpLevel",1f);
	}
	/// <summary>
	/// The win branch stores prolevel11 and hides the failure widgets, and the loss branch hides
	/// "next" and the completion widgets. GameObject.Find only returns active objects, so each
	/// named object must still be active here.
	/// </summary>
	public void ShowPopUpLevel(){
		
		if(checkDead == 1){
			mShowPopup.SetActive(true);
			AudioSource.PlayClipAtPoint(cuoi_chienthang,transform.position);		
			GameObject.Find("back").gameObject.SetActive(false);
			GameObject.Find("Trollvui").gameObject.SetActive(false);
			GameObject.Find("LabelFail").gameObject.SetActive(false);
			PlayerPrefs.SetInt("prolevel11",1);
		}else{
			AudioSource.PlayClipAtPoint(cuoi_thuacuoc,transform.position);
			mShowPopup.SetActive(true);
			GameObject.Find("next").gameObject.SetActive(false);
			GameObject.Find("TrollBuon").gameObject.SetActive(false);
			GameObject.Find("LabelComplete").gameObject.SetActive(false);
		}
		
	}
	public void OnClickButton(){
		switch(UIButton.current.name){
			case "ThuocDoc":
				// "ThuocDoc" acts only once, and "th" acts only after it. "th" and "thangNguoi" each
				// end the level, and only the first of them counts.
				if(first_click == false){
					aniLoThuoc.GetComponent<Animation>().Play("lothuoc_doxuong");
					first_click = true;
					StartCoroutine(poolShowVienThuoc());
				}
				break;
			case "th":
				if(first_click == true && !END_GAME_HEHE){
					END_GAME_HEHE = true;
					AudioSource.PlayClipAtPoint(nguoi_laythuoc,transform.position);
					anithuocdoc.GetComponent<Animation>().Play("docduongchetnguoi");
					StartCoroutine(poolAttack2());
				}
				break;
			case "0":
				mAniList[0].GetComponent<Animation>().Play("0_move");
				StartCoroutine(poolAttack(0));
				count++;
				break;
			case "1":
			count++;
				mAniList[1].GetComponent<Animation>().Play("1_idle");
				StartCoroutine(poolAttack(1));
				break;
			case "2":
			count++;
				mAniList[2].GetComponent<Animation>().Play("2_move");
				StartCoroutine(poolAttack(2));
				break;
			case "3":
			count++;
				mAniList[3].GetComponent<Animation>().Play("3_move");
				StartCoroutine(poolAttack(3));
				break;
			case "4":
			count++;
				mAniList[4].GetComponent<Animation>().Play("4_move");
				StartCoroutine(poolAttack(4));
				break;
			case "5":
			count++;
				mAniList[5].GetComponent<Animation>().Play("5_move");
				StartCoroutine(poolAttack(5));
				break;
			case "6":
			count++;
				mAniList[6].GetComponent<Animation>().Play("6_move");
				StartCoroutine(poolAttack(6));
				break;
			case "thangNguoi":
				if(count == 7 && !END_GAME_HEHE){
					END_GAME_HEHE = true;
					anithangnguoi.GetComponent<Animation>().Play("nguoi_di");
					checkDead = 1;
					aniTay.GetComponent<Animation>().Play("channguoi_chay");
					Invoke("ShowPopUpLevel",1f);
				}
				break;
		}
	}
	private IEnumerator poolShowVienThuoc(){
		yield return new WaitForSeconds(0.5f);
		anithuocdoc.gameObject.SetActive(true);
	}
	/// <summary>
	/// Each numbered tap starts its own chain: a sound at once, aniCaiMom shown 0.5 s later, then
	/// mBoPhan[var] revealed 1 s after that, so quick taps overlap.
	/// </summary>
	private IEnumerator poolAttack(int var){
		AudioSource.PlayClipAtPoint(nguoi_laythuoc,transform.position);
		yield return new WaitForSeconds(0.5f);
		aniCaiMom.gameObject.SetActive(true);		
		AudioSource.PlayClipAtPoint(nguoi_anthuoc,transform.position);
		aniCaiMom.Play("caimom_idle");	
		StartCoroutine(poolWaiting(var));
	}
	private IEnumerator poolWaiting(int  var){		
		yield return new WaitForSeconds(1f);		
		mBoPhan[var].SetActive(true);
		AudioSource.PlayClipAtPoint(chuong_keu,transform.position);
		aniCaiMom2.GetComponent<Animation>().Play("caimomcuoi");
		AudioSource.PlayClipAtPoint(trollcuoi,transform.position);	
		
	}
	// Update is called once per frame
	void Update () {
		// Escape leaves for the "proplay" scene at any time, even after an ending has begun.
		if(Input.GetKeyDown(KeyCode.Escape)){
		Application.LoadLevel("proplay");					
		}
	}
}
