/*
 * Drives a drag-and-drop puzzle through status. Tapping thungrac moves status from 0 to 1, and
 * during status 1 Update lets the mouse drag any collider tagged "draggable". OnDatRacDungVitri,
 * accepted only in status 1, plays thugon and after 1.5 s sets status 2. In status 2, tapping the
 * player wins. EndGame sets status 10 and shows the end panel 2.3 s later.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts;

public class Level14 : MonoBehaviour {

	public GameObject player;
	public GameObject playerObject;
	public GameObject thungrac;
	public GameObject damdong;
	public GameObject moicuoi;
	
	public AudioClip audioNanglen;
	public AudioClip audioDatxuong;
	public AudioClip playerWin;
	public AudioClip playerLose;
	
	public GameObject panelEndGame;
	public UIButton btnNextLevel;
	public UILabel lbDetail;
	
	private int status = 0;
	private int numberTrangClick = 0;
	
	bool dragging = false;
	
	// distance from camera to square
	float dist;
	
	Vector3 offset;
	Transform toDrag;
	
	void Update() {
		// Dragging works only in status 1, so it stops once status moves to 2 or 10.
		if (status != 1)
						return;


		Vector3 v3;
		if( Input.GetMouseButtonDown(0) ) {
			Debug.Log("down");
			RaycastHit2D rayHit;
			// A raycast with zero direction returns the 2D collider under the cursor's world
			// point, if there is one.
			rayHit = Physics2D.Raycast( Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero );
			if( rayHit.collider != null && rayHit.collider.tag=="draggable" ) {
				Debug.Log("Here " + rayHit.collider.gameObject.name);
				toDrag = rayHit.collider.transform;
				// dist is the object's depth from the camera. It is reused below so that
				// ScreenToWorldPoint maps the mouse onto the object's own z plane.
				dist = rayHit.transform.position.z - Camera.main.transform.position.z;		
				
				v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint(v3);
				
				// offset keeps the grab point under the cursor. For example, grabbing 0.5 units
				// right of the centre gives an offset of -0.5, so the centre stays 0.5 units left
				// of the cursor while dragging.
				offset = toDrag.position - v3;
				dragging = true;
				
				AudioSource.PlayClipAtPoint(audioNanglen, transform.position);
			}
		}
		
		if( Input.GetMouseButton(0) && dragging) {
			v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
			v3 = Camera.main.ScreenToWorldPoint(v3);
			toDrag.position = v3+offset;
		}
		// This runs on any release in status 1, so the drop sound plays even when nothing was
		// grabbed.
		if( Input.GetMouseButtonUp(0) ) {
			
			dragging = false;
			AudioSource.PlayClipAtPoint(audioDatxuong, transform.position);
		}
	}

	public void OnPlayerClick() {
		if (status==2) {
			player.GetComponent<Animation> ().Play ("walk");
			playerObject.GetComponent<Animation>().Play("dibowin");
			StartCoroutine(EndGame(true));
		}
	}

	public void OnDatRacDungVitri() {
		// Status stays 1 until poolDatRac sets 2, 1.5 s after this call.
		if (status==1) {
			damdong.GetComponent<Animation>().Play("thugon");
			StartCoroutine(poolDatRac());
		}
	}

	IEnumerator poolDatRac(){
		yield return new WaitForSeconds (0.5f);
		moicuoi.SetActive (true);
		yield return new WaitForSeconds (1f);
		moicuoi.SetActive (false);
		status=2;
	}


	public void OnThungRacClick() {
		if (status==0) {
			thungrac.GetComponent<Animation>().Play("dorac");
			status=1;
		}
	}
	
	IEnumerator EndGame(bool isWin){
		status = 10;
		// The 1.5 s wait lets the walk and dibowin animations play before the result is shown.
		yield return new WaitForSeconds (1.5f);
		
		if (isWin) {
			if (Level.currentLevel<Level.maxDalam) {
				if (Level.currentLevel==Level.maxLevel) {
					Level.maxLevel++;
					PlayerPrefs.SetInt("maxLevel", Level.maxLevel);
					PlayerPrefs.Save();
					btnNextLevel.isEnabled=true;
				}
			} else if (Level.currentLevel >= Level.maxDalam) {
				btnNextLevel.isEnabled=false;
			}
			
			lbDetail.text="Level completed!";
			//audio thang
			AudioSource.PlayClipAtPoint(playerWin, transform.position);
		} else {
			if (Level.currentLevel<Level.maxLevel) {
				btnNextLevel.isEnabled=true;
			} else {
				btnNextLevel.isEnabled=false;
			}
			lbDetail.text="[FF0000]Level failed![-]";
			AudioSource.PlayClipAtPoint(playerLose, transform.position);
		}
		yield return new WaitForSeconds (0.8f);
		panelEndGame.SetActive (true);
	}
}
