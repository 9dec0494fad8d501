/*
 * Counts kicks on a score sprite up to ten, with a button that loses the level once it appears.
 * Each OnPlayerClick plays dacau and, 0.5 s later, advances numberDa and shows its sprite.
 * isPlaying blocks new kicks until that step finishes. After the second kick nutbam is shown, and
 * tapping it loses, while the tenth kick wins. Both endings run EndGame, which sets status 10 and
 * shows the end panel.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts;

public class Level13 : MonoBehaviour {

	public GameObject player;
	public GameObject cuoi;
	public GameObject nutbam;
	public GameObject vochuoi;
	public SpriteRenderer tyso,tyso2;

	public AudioClip audioTyso;
	public AudioClip audioNutbam;
	public AudioClip playerWin;
	public AudioClip playerLose;

	public Sprite[] tysoArr;
	
	public GameObject panelEndGame;
	public UIButton btnNextLevel;
	public UILabel lbDetail;

	private int status = 0;
	private int numberDa = 0;
	
	private bool isPlaying=false;

	public void OnPlayerClick(){
		if (status==0 && !isPlaying) {
			player.GetComponent<Animation>().Play("dacau");
			isPlaying=true;
			StartCoroutine(poolDacau());
		}
	}

	IEnumerator poolDacau(){
		yield return new WaitForSeconds (0.5f);
		AudioSource.PlayClipAtPoint(audioTyso, transform.position);
		// Tenth kick: numberDa is 9 here. tyso2 gets tysoArr[9] and tyso gets tysoArr[0], and the
		// increment to 10 triggers the win below.
		if (numberDa==9) {
			tyso2.sprite=tysoArr[9];
			tyso.sprite=tysoArr[0];
			numberDa++;
		}
		else tyso2.sprite=tysoArr[numberDa++];
		// numberDa holds the completed kicks after the increment, so this fires after the second
		// kick.
		if (numberDa==2){
			nutbam.SetActive(true);
		}
		// On a win isPlaying stays true, so no further kick starts while EndGame runs.
		if (numberDa == 10) {
			cuoi.SetActive(true);
			StartCoroutine(EndGame(true));
		} else {
			isPlaying=false;
		}
	}

	public void OnNutBamClick(){
		// isPlaying keeps the button from being taken while a kick is still being counted.
		if (status==0 && !isPlaying) {
			nutbam.SetActive(false);
			AudioSource.PlayClipAtPoint(audioNutbam, transform.position);
			StartCoroutine(poolNutbam());
		}
	}

	IEnumerator poolNutbam(){
		// vochuoi appears at once, and the player's playerNga animation follows 0.3 s later.
		vochuoi.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		player.GetComponent<Animation>().Play("playerNga");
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
