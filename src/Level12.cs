/*
 * Runs a three-point duel between the player's score sprite kqPlayer and the troll's kqTroll, both
 * drawn from tysoArr. OnKqClick raises the player's score, and a third point wins. OnPlayLeftClick
 * plays a troll turn that raises the troll's score, and a third troll point loses. isPlaying locks
 * both inputs while a troll turn runs, and OnPlayRigthClick loses at once. Every ending sets
 * status to 10 through EndGame, which records progress and shows the end panel.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts;

public class Level12 : MonoBehaviour {

	public GameObject player;
	public GameObject trongtai;
	public GameObject troll;
	public GameObject playLeft;
	public Animator miengPlayer;

	public SpriteRenderer kqTroll;
	public SpriteRenderer kqPlayer;

	public AudioClip audioTyso;
	public AudioClip playerWin;
	public AudioClip playerLose;

	public Sprite[] tysoArr;

	public GameObject panelEndGame;
	public UIButton btnNextLevel;
	public UILabel lbDetail;

	private int status = 0;
	private int numberTroll = 0;
	private int numberPlay = 0;

	private bool isPlaying=false;

	public void OnKqClick(){
		// numberTroll<3 closes scoring once the troll has won. After the player's third point,
		// status closes it, because StartCoroutine runs EndGame up to its first yield and sets
		// status 10 before returning.
		if (status==0 && numberTroll<3 && !isPlaying) {
			AudioSource.PlayClipAtPoint(audioTyso, transform.position);
			// tysoArr needs at least three sprites: numberPlay indexes 0, 1 and 2 before it
			// reaches 3.
			kqPlayer.sprite=tysoArr[numberPlay++];
			if (numberPlay==3){
				miengPlayer.SetBool("isIdle",false);
				miengPlayer.SetBool("isCuoi",true);
				troll.GetComponent<Animation>().Play("trollbuon");
				StartCoroutine(EndGame(true));
			}
		}
	}


	public void OnPlayLeftClick() {
		if (status==0 && numberTroll<3 && !isPlaying) {
			// Set before the coroutine starts, so taps during the 1.1 s turn are refused. It is
			// cleared only when the turn ends without a third troll point.
			isPlaying=true;
			StartCoroutine(poolTrollPlay());
		}
	}

	IEnumerator poolTrollPlay(){
		troll.GetComponent<Animation> ().Play ("trolldabong");
		yield return new WaitForSeconds (0.3f);
		playLeft.GetComponent<Animation> ().Play ("playleft");
		yield return new WaitForSeconds (0.8f);
		AudioSource.PlayClipAtPoint(audioTyso, transform.position);
		// The post-increment shows the sprite for the old count, so the first troll point uses
		// tysoArr[0] and the third uses tysoArr[2].
		kqTroll.sprite=tysoArr[numberTroll++];
		if (numberTroll==3) {
			yield return new WaitForSeconds (0.2f);
			troll.GetComponent<Animation> ().Play ("trollcuoi");
			miengPlayer.SetBool("isIdle",false);
			miengPlayer.SetBool("isBuon",true);
			StartCoroutine(EndGame(false));
		} else {
			isPlaying=false;
		}
	}


	public void OnPlayRigthClick() {
		// Only status is checked here, not isPlaying or either score.
		if (status==0) {
			status = 10;
			trongtai.SetActive (true);
			player.GetComponent<Animation>().Play ("playerChoi");
			StartCoroutine (poolPlayRigth());
		}
	}

	
	IEnumerator poolPlayRigth(){
		// The 0.2 s pause lets playerChoi start before the troll reacts.
		yield return new WaitForSeconds (0.2f);
		troll.GetComponent<Animation> ().Play ("trollcuoi");
		miengPlayer.SetBool("isIdle",false);
		miengPlayer.SetBool("isBuon",true);
		StartCoroutine (EndGame (false));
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
			// e.g. currentLevel 12 with maxLevel 14.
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
