/*
 * Runs a two-step puzzle. Clicking the player's hand moves status from 0 to 1, and only then does
 * clicking toipham stop the looping sounds, play the win animations and start EndGame. Clicks on
 * the five ao objects only replay their "clickao" animation and do not change status. EndGame sets
 * status to 10 to lock input, updates progress on a win and reveals the end panel 2 s later.
 */
using UnityEngine;
using System.Collections;

public class Level5 : MonoBehaviour {

	public GameObject player;
	public Animator toipham;

	public GameObject rangcuoi;
	public GameObject bomno;

	/// <summary>
	/// Needs at least six entries: indices 0 to 4 are clickable, and index 5 is hidden on the win.
	/// </summary>
	public GameObject[] aoArr;

	public AudioSource audioLanh;
	public AudioSource audioCanhsat;

	public AudioClip audioCuoi;

	public AudioClip playerWin;
	public AudioClip playerLose;

	public GameObject panelEndGame;
	public UIButton btnNextLevel;
	public UILabel lbDetail;

	private int status = 0;
	private int numberTrangClick = 0;

	public void OnAo1Click () {
		aoArr [0].GetComponent<Animation> ().Play ("clickao");
	}

	public void OnAo2Click () {
		aoArr [1].GetComponent<Animation> ().Play ("clickao");
	}

	public void OnAo3Click () {
		aoArr [2].GetComponent<Animation> ().Play ("clickao");
	}

	public void OnAo4Click () {
		aoArr [3].GetComponent<Animation> ().Play ("clickao");
	}

	public void OnAo5Click () {
		aoArr [4].GetComponent<Animation> ().Play ("clickao");
	}

	public void OnTayPlayerClick () {
		if (status == 0) {
			player.GetComponent<Animation>().Play("nangao");
			rangcuoi.GetComponent<Animation> ().Play ("playercuoi");
			AudioSource.PlayClipAtPoint (audioCuoi, transform.position);
			status = 1;
		}
	}

	public void OnToiphamClick () {
		if (status == 1) {
			audioLanh.Stop ();
			audioCanhsat.Stop ();
			bomno.SetActive (true);
			// The explosion object stays visible for 0.4 s and is then destroyed.
			Destroy (bomno, 0.4f);
			toipham.SetBool ("isMacao", true);
			aoArr [5].SetActive (false);

			player.GetComponent<Animation>().Play("thatay");

			StartCoroutine (EndGame (true));
		}
	}

	IEnumerator EndGame (bool isWin) {
		status = 10;
		yield return new WaitForSeconds (1.2f);

		if (isWin) {
			// Progress is raised and saved only when the level just won is the highest unlocked
			// one and is below Level.maxDalam.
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
