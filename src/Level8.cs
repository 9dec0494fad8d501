/*
 * Runs a timed scene. Clicking tivi starts poolCovu, which opens a 4 s window for trong clicks and
 * ends in failure when the window runs out. Each accepted trong click plays the player animation
 * and closes the window for 0.5 s while poolVotay shows miengVao. The fifth click stops poolCovu,
 * swaps tivi for manhvo and wins through poolKetthuc. The isGoTrong flag is shared by the three
 * coroutines and the click handler, and status 10 locks input once EndGame starts.
 */
using UnityEngine;
using System.Collections;

public class Level8 : MonoBehaviour {

	public GameObject player;
	public GameObject tivi;

	public GameObject miengCuoi;
	public GameObject miengVao;

	public GameObject manhvo;

	public AudioSource covuAuSource;
	public AudioClip vaoAu;

	public AudioClip playerWin;
	public AudioClip playerLose;

	public GameObject panelEndGame;
	public UIButton btnNextLevel;
	public UILabel lbDetail;

	private int status = 0;
	private int numberTrongClick = 0;

	private bool isGoTrong = false;

	public void OnTiviClick () {
		if (status == 0) {
			covuAuSource.Stop ();
			tivi.GetComponent<Animation> ().Play ("vao");
			AudioSource.PlayClipAtPoint (vaoAu, transform.position);
			// Started by name so that StopCoroutine("poolCovu") on the fifth click can cancel the
			// failure timer.
			StartCoroutine ("poolCovu");
		}
	}

	IEnumerator poolCovu () {
		isGoTrong = true;
		yield return new WaitForSeconds (4f);
		isGoTrong = false;
		StartCoroutine (EndGame(false));
	}

	public void OnTrongClick () {
		if (status == 0 && isGoTrong) {
			Debug.Log ("Go trong dc------------");
			player.GetComponent<Animation> ().Stop ();
			player.GetComponent<Animation> ().Play ("playerVotay");
			isGoTrong = false;
			StartCoroutine (poolVotay ());
			// With the 0.5 s lockout after each click, five clicks need at least 2 s of the 4 s
			// window.
			numberTrongClick++;
			if (numberTrongClick == 5) {
				StopCoroutine ("poolCovu");
				isGoTrong = false;
				tivi.SetActive (false);
				manhvo.SetActive (true);
				StartCoroutine (poolKetthuc ());
			}
		}
	}

	IEnumerator poolVotay () {
		miengVao.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		miengVao.SetActive (false);
		isGoTrong = true;
	}

	IEnumerator poolKetthuc () {
		yield return new WaitForSeconds (0.4f);
		miengVao.SetActive (false);
		miengCuoi.SetActive (true);
		StartCoroutine (EndGame(true));
	}

	IEnumerator EndGame (bool isWin) {
		status = 10;
		yield return new WaitForSeconds (1.5f);

		if (isWin) {
			if (Level.currentLevel < Level.maxDalam && Level.currentLevel == Level.maxLevel) {
				Level.maxLevel++;
				PlayerPrefs.SetInt ("maxLevel", Level.maxLevel);
				PlayerPrefs.Save ();
				btnNextLevel.isEnabled = true;
			} else if (Level.currentLevel >= Level.maxDalam) {
				btnNextLevel.isEnabled = false;
			}
			lbDetail.text = "Level completed!";
			AudioSource.PlayClipAtPoint (playerWin, transform.position);
		} else {
			if (Level.currentLevel < Level.maxLevel) {
				btnNextLevel.isEnabled = true;
			} else {
				btnNextLevel.isEnabled = false;
			}
			lbDetail.text = "[FF0000]Level failed![-]";
			AudioSource.PlayClipAtPoint (playerLose, transform.position);
		}
		yield return new WaitForSeconds (0.8f);
		panelEndGame.SetActive (true);
	}

}
