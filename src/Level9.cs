/*
 * Runs a traffic-light puzzle in which tapping each car hides its marker, plays that car's
 * animation and adds to a count of three. Tapping the light turns red to green and starts a losing
 * or a winning sequence, depending on whether all three cars were counted. Both sequences end in
 * EndGame, which updates saved progress on a win and then shows the end panel. The status field
 * ties these together: the car handlers raise it to 1, OnDenGtClick reads it, and EndGame sets it
 * to 10.
 */
using UnityEngine;
using System.Collections;

public class Level9 : MonoBehaviour {

	public GameObject player;
	public GameObject dendo;
	public GameObject denxanh;

	public GameObject[] kenPlayer;
	public GameObject[] oto;

	public AudioClip dengt;
	public AudioClip dongcoxeAu;
	public AudioClip[] kenotoAu;


	public AudioClip playerWin;
	public AudioClip playerLose;

	public GameObject panelEndGame;
	public UIButton btnNextLevel;
	public UILabel lbDetail;

	/// <summary>
	/// 0 while fewer than three cars are counted, 1 once all three are, 10 after EndGame starts;
	/// OnDenGtClick acts only on 0 or 1.
	/// </summary>
	private int status = 0;
	/// <summary>
	/// Counts distinct cars, 0 to 3, since each car handler adds one only while that car's marker
	/// is still active.
	/// </summary>
	private int numberKen = 0;

	/// <summary>
	/// Each car counts once, because its marker is hidden on the first tap; three counted cars
	/// unlock the win.
	/// </summary>
	public void OnXe1Click () {
		if (kenPlayer [0].activeSelf) {
			kenPlayer [0].SetActive (false);
			oto [0].GetComponent<Animation> ().Play ("ken1");
			numberKen++;
			if (numberKen == 3) {
				status = 1;
			}
		}
	}

	public void OnXe2Click () {
		if (kenPlayer [1].activeSelf) {
			kenPlayer [1].SetActive (false);
			oto [1].GetComponent<Animation> ().Play ("ken2");
			numberKen++;
			if (numberKen == 3) {
				status = 1;
			}
		}
	}

	public void OnXe3Click () {
		if (kenPlayer [2].activeSelf) {
			kenPlayer [2].SetActive (false);
			oto [2].GetComponent<Animation> ().Play ("ken3");
			numberKen++;
			if (numberKen == 3) {
				status = 1;
			}
		}
	}

	/// <summary>
	/// A light tap before all three cars have been tapped loses; after that it wins.
	/// </summary>
	public void OnDenGtClick () {
		if (status == 0) {
			AudioSource.PlayClipAtPoint (dengt, transform.position);
			dendo.SetActive (false);
			denxanh.SetActive (true);
			StartCoroutine (poolEndGameLost ());

		} else if (status == 1) {
			AudioSource.PlayClipAtPoint (dengt, transform.position);
			dendo.SetActive (false);
			denxanh.SetActive (true);

			StartCoroutine (poolEndGameWin ());
		}
	}

	IEnumerator poolEndGameLost () {
		Debug.Log ("Lose");
		oto [2].GetComponent<Animation> ().Play ("xe3di");
		oto [1].GetComponent<Animation> ().Play ("xe2di");

		AudioSource.PlayClipAtPoint (dongcoxeAu, transform.position);
		// Only cars that were tapped play their horn on the losing path.
		if (!kenPlayer [1].activeSelf) {
			AudioSource.PlayClipAtPoint (kenotoAu [1], transform.position);
		}
		if (!kenPlayer [2].activeSelf) {
			AudioSource.PlayClipAtPoint (kenotoAu [2], transform.position);
		}
		if (!kenPlayer [0].activeSelf) {
			AudioSource.PlayClipAtPoint (kenotoAu [0], transform.position);
		}
	
		// Car 1 leaves 0.8 s after the others.
		yield return new WaitForSeconds (0.8f);
		oto [0].GetComponent<Animation> ().Play ("xe1di");
		StartCoroutine (EndGame(false));
	}

	IEnumerator poolEndGameWin () {
		Debug.Log ("Win");
		oto [2].GetComponent<Animation> ().Play ("xe3di");
		oto [1].GetComponent<Animation> ().Play ("xe2di");

		// Every marker is hidden on this path because status 1 needs all three cars counted, so
		// all three horns play without checks.
		AudioSource.PlayClipAtPoint (kenotoAu [1], transform.position);
		AudioSource.PlayClipAtPoint (kenotoAu [2], transform.position);
		AudioSource.PlayClipAtPoint (kenotoAu [0], transform.position);

		player.GetComponent<Animation> ().Play ("playerThoiken");
		yield return new WaitForSeconds (1f);
		oto [0].GetComponent<Animation> ().Play ("xe1di");

		StartCoroutine (EndGame(true));

	}

	IEnumerator EndGame (bool isWin) {
		status = 10;
		yield return new WaitForSeconds (1f);

		if (isWin) {
			// With maxDalam 10, winning level 9 while maxLevel is 9 raises maxLevel to 10 and
			// saves it; winning level 5 while maxLevel is 9 leaves the saved value and the
			// button's state untouched.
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
			// On a loss, the next level is offered only if it is already unlocked.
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
