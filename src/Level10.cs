/*
 * Runs one puzzle level through an integer status: 0 at start, 1 once bongLap has been swapped for
 * bong, and 10 once an ending has begun, which every tap handler refuses. Tapping kimtiem in
 * status 0 or 1 plays the kimtiem animation and loses. Tapping bongLap and then bong plays the
 * dabong sequence and wins. Both endings go through EndGame, which updates level progress, sets
 * the label and sound, and then shows the end panel.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts;

public class Level10 : MonoBehaviour {

	public GameObject player;
	public GameObject playerObject;
	public GameObject bacsyCuoi;
	public GameObject playerDie;
	public GameObject kimtiem;
	public GameObject bong;

	public GameObject bongLap;

	public SpriteRenderer mat;
	public GameObject miengKhoc;
	public Sprite matSprite;

	public GameObject chantrai;
	public GameObject chanThuong;

	public GameObject bongDeu;

	public AudioClip audioCuoi;
	public AudioClip playerWin;
	public AudioClip playerLose;

	public GameObject panelEndGame;
	public UIButton btnNextLevel;
	public UILabel lbDetail;

	private int status = 0;

	private int numberTrangClick = 0;

	public void OnKiemTimClick(){
		StartCoroutine (poolKimTiemClick ());
	}

	IEnumerator poolKimTiemClick(){
		if (status == 0 || status == 1) {
			// Set before the first yield, so a second tap during the 0.7 s animation finds status
			// 10 and is ignored.
			status = 10;
			kimtiem.SetActive(false);
			player.GetComponent<Animation>().Play("kimtiem");
			yield return new WaitForSeconds (0.7f);
			player.SetActive (false);
			playerDie.SetActive(true);
			StartCoroutine(EndGame(false));
		}
	}

	
	public void OnBongLapClick(){
		// Only the first tap in status 0 counts; bongLap is hidden afterwards.
		if (status==0) {
			bongLap.SetActive (false);
			bong.SetActive (true);
			status = 1;
		}
	}

	public void OnBongClick() {
		if (status==1) {
			// Status 10 here stops a repeat tap from starting a second poolDaBong while the
			// sequence runs.
			status=10;
			StartCoroutine(poolDaBong());
		}
	}

	IEnumerator poolDaBong(){
		playerObject.GetComponent<Animation> ().Play ("dibo2");
		player.GetComponent<Animation> ().Play ("dabong");
		// The foot and face swaps come 1.5 s in and bongDeu 0.8 s later, so the win result appears
		// about 2.3 s after the tap.
		yield return new WaitForSeconds (1.5f);
		chantrai.SetActive (false);
		chanThuong.SetActive (true);
		mat.sprite = matSprite;
		miengKhoc.SetActive (true);
		yield return new WaitForSeconds (0.8f);
		bongDeu.SetActive (true);
		bong.SetActive (false);
		bacsyCuoi.GetComponent<Animation> ().Play ("cuoi");
		StartCoroutine (EndGame (true));
	}

	IEnumerator EndGame(bool isWin){
		status = 10;
		yield return new WaitForSeconds (1f);

		if (isWin) {
			//neu la level can qua > +1
			if (Level.currentLevel<Level.maxDalam) {
				// Progress unlocks only when the level just won is the highest unlocked one. For
				// example, currentLevel 10, maxLevel 10 and maxDalam 20 give maxLevel 11, saved
				// under the "maxLevel" key. Replaying level 5 with maxLevel 10 changes nothing,
				// and the button keeps whatever state it already has.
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
			// e.g. currentLevel 4 with maxLevel 6.
			if (Level.currentLevel<Level.maxLevel) {
				btnNextLevel.isEnabled=true;
			} else {
				btnNextLevel.isEnabled=false;
			}
			// [FF0000] and [-] are NGUI color markup, so the text draws red.
			lbDetail.text="[FF0000]Level failed![-]";
			AudioSource.PlayClipAtPoint(playerLose, transform.position);
		}
		yield return new WaitForSeconds (0.8f);
		panelEndGame.SetActive (true);
	}
}
