/*
 * Holds the scene references and the status gate for click handlers that only test status. It also
 * has an EndGame coroutine that sets status to 10, updates saved progress on a win, sets the
 * result label and sound, and shows the end panel after 0.8 s.
 */
using UnityEngine;
using System.Collections;

public class Level6 : MonoBehaviour {

	public Animator player;
	public Animation playerObject;

	public GameObject trang;
	public GameObject bong;

	public AudioClip keo_lenAudio;
	public AudioClip nhatveAudio;
	public AudioClip cuopChayAudio;
	public AudioClip playerDivao;

	public AudioClip playerChet;

	public AudioClip playerWin;
	public AudioClip playerLose;

	public GameObject panelEndGame;
	public UIButton btnNextLevel;
	public UILabel lbDetail;

	private int status = 0;
	private int numberTrangClick = 0;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnPlayerClick () {

	}

	public void OnBongClick () {
		if (status == 0) {
		}
	}

	public void OnTrangClick () {
		if (status == 0) {

		} else if (status == 1) {
		}
	}

	IEnumerator EndGame (bool isWin) {
		// Setting status to 10 first makes every status check in this class fail from then on.
		status = 10;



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
			// On a loss the button is enabled when a later level is already unlocked, and
			// otherwise keeps the state it had.
			if (Level.currentLevel < Level.maxLevel) {
				btnNextLevel.isEnabled = true;
			}
			lbDetail.text = "[FF0000]Level failed![-]";
			AudioSource.PlayClipAtPoint (playerLose, transform.position);
		}

		yield return new WaitForSeconds (0.8f);
		panelEndGame.SetActive (true);
	}

}
