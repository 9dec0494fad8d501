/*
 * Runs a tap level in which three named buttons replay their animation and sound on every tap.
 * "Wingame" ends the level: Update starts a fire animation after half a second, and the completion
 * popup opens two seconds after the tap.
 */
using UnityEngine;


public class OneLevel : MonoBehaviour {
	public int TAG =1;
	private Animation mAnimationHead;
	private GameObject mDialog;
	public GameObject mShowPopup;
	private float mLevel_One = 0;
	private bool isLevel_One;
	private bool END_GAME_HEHE;
	// Use this for initialization

	void Start () {
		SoundEffectsHelper.Instance.MakeBGStartLevelSound();	
		mAnimationHead = this.transform.GetComponent<Animation>();
		END_GAME_HEHE = false;
	}
	public void OnClickButton(){		
		// Once "Wingame" sets END_GAME_HEHE, every button here, "Button menu" included, is
		// ignored.
		if(END_GAME_HEHE == false){
		switch(UIButton.current.name){
			case "Bao Diem":
					// Each case looks up the object with the same name as the button, so that
					// object must be active and carry an Animation.
					Animation ani = GameObject.Find("Bao Diem").GetComponent<Animation>();					
					ani.Play("bao_diem");
					SoundEffectsHelper.Instance.MakeQuetDiemSound();
				break;
			case "Bat lua":
						Animation anilua = GameObject.Find("Bat lua").GetComponent<Animation>();					
					anilua.Play("bat_lua");									
					SoundEffectsHelper.Instance.MakeBatLuaSound();		
				break;
			case "Phan Dau":
				Animation aniham = GameObject.Find("Phan Dau").GetComponent<Animation>();					
					aniham.Play("phan_dau");				
					SoundEffectsHelper.Instance.MakePhunLuaSound();						
				break;
			case "Button menu":
					Application.LoadLevel("promenu_list");					
						break;
			case "Wingame":
					Animation anivui = GameObject.Find("Wingame").GetComponent<Animation>();					
					anivui.Play("win");
					isLevel_One = true;	
					SoundEffectsHelper.Instance.MakePhongSetSound();				
					Invoke("ShowPopUpLevel",2f);
					END_GAME_HEHE = true;
					break;
			}
	}   
	}
	public void ShowPopUpLevel(){	
		 
		SoundEffectsHelper.Instance.MakeEndLevelSound();
		mShowPopup.SetActive(true);	
		PlayerPrefs.SetInt("prolevel2",1);
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
		Application.LoadLevel("proplay");					
		}
		// mLevel_One is never reset and isLevel_One is cleared, so the fire animation plays once,
		// on the first frame after more than 0.5 s has built up.
		if(isLevel_One == true){
			mLevel_One+=Time.deltaTime;
			if(mLevel_One > 0.5f){
					Animation aniluaChay = GameObject.Find("LuaChay").GetComponent<Animation>();					
					aniluaChay.Play("lua_chay_win");
					isLevel_One = false;
			}
				
		}
	}
}
