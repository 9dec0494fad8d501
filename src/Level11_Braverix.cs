/*
 * Plays an animation with a sound on each tap of the "Cotco" or "bg2" buttons, which may repeat,
 * and returns to the "proplay" scene on Escape.
 */
using UnityEngine;

public class Level11_Braverix : MonoBehaviour {
	public Animation aniCotCo;
	public Animation aniBg;
	private bool isPress;
	private bool isPass;
	private float delta;
	public AudioClip cotco;
	public AudioClip khangia;
	// Use this for initialization
	void Start () {
		delta = 0;
	}
	/// <summary>
	/// Taps on buttons with any other name are ignored.
	/// </summary>
	public void OnClickButton(){
		switch(UIButton.current.name){
			case "Cotco":
				aniCotCo.GetComponent<Animation>().Play("cotco_rung");
				AudioSource.PlayClipAtPoint(cotco,transform.position);
				break;
			case "bg2":
				aniBg.GetComponent<Animation>().Play("bg");					
				AudioSource.PlayClipAtPoint(khangia,transform.position);
				break;
		}
		
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
		Application.LoadLevel("proplay");					
		}
	}
}
