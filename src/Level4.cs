/*
 * Runs one puzzle scene. Repeated clicks on the bom target swap the bong sprite one step at a
 * time, a bong click succeeds only after exactly three steps, and an eighth bom click ends in
 * failure. The status field gates all input: 0 while playing, 1 while the winning sequence runs,
 * and 10 once the level has ended. numberBom is shared between the click handler and the coroutine
 * that advances it. Both outcomes finish in EndGame, which updates saved progress and shows the
 * end panel.
 */
using UnityEngine;
using System.Collections;

public class Level4 : MonoBehaviour {

	public Animator player;
	public Animation playerObject;
	public GameObject bong;
	public GameObject bongNo;
	public GameObject canbom;
	public GameObject bonglan;

	public Sprite[] bongSprite;

	public AudioClip dabongAudio;
	public AudioClip[] bombongAudio;

	public AudioClip playerWin;
	public AudioClip playerLose;

	public GameObject panelEndGame;
	public UIButton btnNextLevel;
	public UILabel lbDetail;

	private int status = 0;
	private int numberBom = 0;

	void Update () {
	
	}

	public void OnPlayerClick () {
	}

	public void OnBongClick () {
		// The exact match means that clicking bong after four or more steps does nothing.
		if (status == 0 && numberBom == 3) {
			status = 1;
			AudioSource.PlayClipAtPoint (dabongAudio, transform.position);

			bong.GetComponent<Animation> ().Play ("bongxong");
			StartCoroutine (poolDabong ());

		}
	}

	IEnumerator poolDabong () {
		yield return new WaitForSeconds (0.2f);

		canbom.SetActive (true);


		player.SetBool ("isIdle", false);
		player.SetBool ("isWalk", true);
		playerObject.GetComponent<Animation> ().Play ("chay");
		yield return new WaitForSeconds (0.6f);
		player.SetBool ("isWalk", false);
		player.SetBool ("isSut", true);

		yield return new WaitForSeconds (0.5f);
		player.GetComponent<PlayerManager> ().Cuoi1Lan (1.2f);
		bong.SetActive (false);
		bonglan.SetActive (true);

		StartCoroutine (EndGame (true));
	}

	public void OnBomClick () {
		// The isBom flag stays true until poolBombong clears it 0.5 s later, so clicks during that
		// window are ignored.
		if (status == 0 && !player.GetBool ("isBom")) {
			if (numberBom < 7) {
				
				StartCoroutine (poolBombong ());
				player.SetBool ("isIdle", false);
				player.SetBool ("isBom", true);
				// Indexed by numberBom from 0 to 6, so bombongAudio and bongSprite each need at
				// least seven entries.
				AudioSource.PlayClipAtPoint (bombongAudio [numberBom], transform.position);
			} else {
				player.SetBool ("isIdle", false);
				player.SetBool ("isBom", true);
				player.GetComponent<PlayerManager> ().Buon ();
				bong.SetActive (false);
				bongNo.SetActive (true);

				StartCoroutine (EndGame (false));
			}


		}
	}

	IEnumerator poolBombong () {
		yield return new WaitForSeconds (0.2f);

		// numberBom only rises here, 0.2 s after the click, so the sound played on the click and
		// this sprite use the same index.
		bong.GetComponent<SpriteRenderer> ().sprite = bongSprite [numberBom++];
		yield return new WaitForSeconds (0.3f);
		player.SetBool ("isBom", false);
		player.SetBool ("isIdle", true);
	}

	IEnumerator EndGame (bool isWin) {
		status = 10;
		yield return new WaitForSeconds (0.5f);

		if (isWin) {
			// Progress is unlocked only when the player wins the newest unlocked level. With
			// currentLevel 4, maxLevel 4 and Level.maxDalam above 4, maxLevel becomes 5 and is
			// saved. Replaying an older level leaves the button as it was.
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
