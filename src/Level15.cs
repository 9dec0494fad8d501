/*
 * Runs a timed race between patching holes and jumping clear. Start schedules the first hole. Each
 * OnLothungClick hides the current lothung entry, shows the miengva entry at the same
 * numberLothung index, and schedules the next hole. Taking the cap moves status from 0 to 1, which
 * lets OnPlayerClick jump and win. If the third patch comes first, poolKhicauroi clears kkcau's
 * isBay flag and loses 3 s later. EndGame sets status 10 and shows the end panel.
 */
using System;
using UnityEngine;
using System.Collections;
using Assets.Scripts;
using Random = UnityEngine.Random;

public class Level15 : MonoBehaviour {

	public GameObject player;
	public GameObject ingame1;
	public GameObject ingame2;
	public Animator kkcau;
	public GameObject cap;
	public GameObject capPlayer;
	public AudioSource xikhoiAudio;
	public GameObject[] lothung;
	public GameObject[] miengva;

	public AudioClip playerWin;
	public AudioClip playerLose;
	
	public GameObject panelEndGame;
	public UIButton btnNextLevel;
	public UILabel lbDetail;
	
	private int status = 0;
	private int numberLothung = 0;

	void Start() {
		StartCoroutine (poolLothung ());
	}

	IEnumerator poolLothung(){
		// Random.Range with int arguments excludes the maximum, so the delay is 1 or 2 s.
		yield return new WaitForSeconds (Random.Range (1, 3));
		lothung [numberLothung].SetActive (true);
		
		// xikhoiAudio plays while a hole is open, and OnLothungClick stops it.
		xikhoiAudio.Play ();
	}

	/// <summary>
	/// The hole sequence advances whatever state the cap and jump are in; only the loss on the
	/// third patch needs status 0 or 1.
	/// </summary>
	public void  OnLothungClick () {
		xikhoiAudio.Stop ();
		lothung [numberLothung].SetActive (false);
		miengva [numberLothung].SetActive (true);
		numberLothung++;
		// The holes are indexes 0, 1 and 2. After the third click numberLothung is 3 and no
		// further hole is scheduled.
		if (numberLothung < 3) {
			StartCoroutine (poolLothung ());
		} else if (status < 2) {
			status = 2;
			StartCoroutine(poolKhicauroi());
		}
	}

	IEnumerator poolKhicauroi() {
		// kkcau changes 2 s after the third patch and the loss starts 1 s later. Status is already
		// 2, so OnPlayerClick can no longer jump.
		yield return new WaitForSeconds (2f);
		kkcau.SetBool ("isBay", false);

		xikhoiAudio.Play ();
		yield return new WaitForSeconds (1f);
		xikhoiAudio.Stop ();
		StartCoroutine (EndGame (false));
	}

	public void OnCapClick() {
		if (status == 0) {
			cap.SetActive (false);
			capPlayer.SetActive (true);
			player.GetComponent<Animation> ().Play ("deocap");
			status = 1;
		}
	}

	IEnumerator poolNhaydu() {
		// Stops a hole sound that may still be playing when the jump starts.
		xikhoiAudio.Stop ();
		player.GetComponent<Animation> ().Play ("nhayra");
		yield return new WaitForSeconds (0.8f);
		// 0.8 s into nhayra, ingame1 is swapped for ingame2. EndGame follows 1.5 s later.
		ingame1.SetActive (false);
		ingame2.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		StartCoroutine (EndGame(true));
	}

	public void OnPlayerClick (){
		// The jump works only in status 1, after the cap is worn and before the third patch. Its
		// status 2 keeps a later patch from losing.
		if (status == 1) {
			Debug.Log ("status=1");
			status = 2;
			StartCoroutine(poolNhaydu());
		}
	}
	
	IEnumerator EndGame(bool isWin){
		status = 10;
		yield return new WaitForSeconds (1f);
		
		if (isWin) {
			//neu la level can qua > +1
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
			// After a loss, the next button is enabled only if a later level is already unlocked,
			// e.g. currentLevel 15 with maxLevel 16.
			if (Level.currentLevel<Level.maxLevel) {
				Debug.Log(Level.currentLevel+"/"+Level.maxLevel);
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
