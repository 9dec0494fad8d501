/*
 * Runs a tap puzzle with two losing taps and one winning chain, all guarded by status. In status
 * 0, tapping trang shakes it, and the fourth tap drops it and moves to status 1. Tapping trang
 * again then runs poolDaTrang and wins. Tapping the player in status 0, or bong in status 0 or 1,
 * runs poolDatruot and loses. EndGame sets status 10, records progress on a win and shows the end
 * panel after 0.8 s.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts;

public class Level3 : MonoBehaviour {

	public Animator player;
	public Animation playerObject;
	public Animation quaivat;
	public GameObject trang;
	public GameObject bong;

	public AudioClip audioDatruot;
	public AudioClip audioDaTrang;
	public AudioClip playerWin;
	public AudioClip playerLose;
	
	public GameObject panelEndGame;
	public UIButton btnNextLevel;
	public UILabel lbDetail;
	
	private int status = 0;

	private int numberTrangClick = 0;
	
	public void OnPlayerClick () {
		// status 10 at once locks every tap during the 2.3 s lose sequence.
		if (status==0) {
			status = 10;
			AudioSource.PlayClipAtPoint(audioDatruot, transform.position);

			player.SetBool("isIdle",false);
			player.SetBool("isDabong",true);
			
			bong.GetComponent<Animation>().Play("bonglan");
			StartCoroutine(poolDatruot());
		}
	}

	public void OnBongClick() {
		// bong stays a losing tap even after trang has dropped; only status 2 and 10 ignore it.
		if (status==0 || status == 1) {
			status = 10;
			AudioSource.PlayClipAtPoint(audioDatruot, transform.position);

			player.SetBool("isIdle",false);
			player.SetBool("isDabong",true);
			
			bong.GetComponent<Animation>().Play("bonglan");
			StartCoroutine(poolDatruot());
		}
	}

	IEnumerator poolDatruot() {
		yield return new WaitForSeconds(1f);
		// Buon is reached through PlayerManager on the same GameObject as the player Animator.
		player.GetComponent<PlayerManager>().Buon();
		quaivat.GetComponent<Animation>().Play("quaivatbay");
		yield return new WaitForSeconds(0.3f);
		// bong is hidden 1.3 s after the tap, and EndGame starts 1 s after that.
		bong.SetActive(false);
		yield return new WaitForSeconds(1f);
		StartCoroutine(EndGame(false));
	}

	public void OnTrangClick () {
		if (status==0) {
			//rụng
			trang.GetComponent<Animation>().Play("trangrung");
			// Counted only in status 0. Taps 1 to 3 replay trangrung, and the fourth switches to
			// trangroi and sets status 1.
			numberTrangClick++;
			if (numberTrangClick == 4) {
				trang.GetComponent<Animation>().Play("trangroi");
				status=1;
			}
		}
		else if (status == 1) {
			//da_chay
			AudioSource.PlayClipAtPoint(audioDaTrang, transform.position);

			player.SetBool("isDabong",false);
			player.SetBool("isIdle",false);
			player.SetBool("isWalk",true);
			
			playerObject.GetComponent<Animation>().Play("chay");
			StartCoroutine(poolDaTrang());
			// Status 2 makes every handler ignore taps during poolDaTrang's 1.6 s (0.5 + 0.3 +
			// 0.8), and EndGame then moves it to 10.
			status=2;
		}
	}
	
	IEnumerator poolDaTrang() {
		yield return new WaitForSeconds(0.5f);
		player.SetBool("isWalk",false);
		player.SetBool("isDabong",true);
		trang.GetComponent<Animation>().Play("tranglan");
		yield return new WaitForSeconds(0.3f);
		player.GetComponent<PlayerManager>().Cuoi1Lan(1f);
		yield return new WaitForSeconds(0.8f);
		StartCoroutine(EndGame(true));
	}

	IEnumerator EndGame(bool isWin){
		status = 10;
		if (isWin) {
			//neu la level can qua > +1
			if (Level.currentLevel<Level.maxDalam) {
				// A win unlocks the next level only when this is the highest unlocked one below
				// maxDalam. For example, currentLevel 3 with maxLevel 3 gives maxLevel 4, saved to
				// PlayerPrefs.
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
