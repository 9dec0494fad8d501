/*
 * Runs a scene with two systems. Before any tool is handed out, Update lets the player drag
 * objects tagged "draggable" sideways within a fixed x range. Each player click then hands out the
 * next tool from dungCuArr and turns dragging off. Separately, status decides the ending: clicking
 * ocam moves status from 0 to 1, after which a cong click wins. Clicking tuong, or clicking cong
 * while status is still 0, starts the failure sequence. Every ending path sets status to 10 at
 * once, so later clicks are ignored while the coroutines play out.
 */
using UnityEngine;
using System.Collections;

public class Level7 : MonoBehaviour {

	public Animator player;
	public Animation playerObject;
	public Animator tuong;

	public GameObject ocam;
	public GameObject dennhay;

	public GameObject[] dungCuArr;
	public SpriteRenderer hopdungcu;

	public AudioClip playerDie;
	public AudioClip playerDi;

	public AudioClip playerWin;
	public AudioClip playerLose;

	public Sprite[] hopdungcuArr;

	public GameObject panelEndGame;
	public UIButton btnNextLevel;
	public UILabel lbDetail;

	private int status = 0;
	/// <summary>
	/// Counts the tools handed out; any value above zero also switches off dragging in Update.
	/// </summary>
	private int numberDungcu = 0;

	//Flag to signal dragging status
	bool dragging = false;
	//Distance used to signal "move-to" position
	float dist;
	//Offset amount (how "close" we grab the GameObject)
	Vector3 offset;
	//The GameObject we clicked on and want to move
	Transform toDrag;

	void Update(){

		// Once the first tool appears, dragging stops completely, including a drag already in
		// progress.
		if (numberDungcu != 0) {
			return;
		}

		Vector3 v3;
		if (Input.GetMouseButtonDown (0)) {

			Debug.Log ("down");
			// A 2D raycast with zero direction returns a collider that overlaps the pointer's
			// world position.
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			//we use screen-to-point ray to make sure we get the object that is visible
			//Also OnMouseDown doesn't work well in 2D
			if (hit.collider != null && (hit.collider.tag == "draggable")) {
				Debug.Log ("Here " + hit.collider.gameObject.name);
				toDrag = hit.collider.transform;

				//distance between camera and draggable object (along z-axis)
				dist = hit.transform.position.z - Camera.main.transform.position.z;

				//position in world coordinates when we clicked
				v3 = new Vector3 (Input.mousePosition.x, 0, dist);
				v3 = Camera.main.ScreenToWorldPoint (v3);

				//how far away are we from the center of GameObject
				offset = toDrag.position - v3;
				dragging = true;
			}
		}

		if (Input.GetMouseButton (0) && dragging) {
			//New position in world coordinate system
			v3 = new Vector3 (Input.mousePosition.x, 0, dist);
			v3 = Camera.main.ScreenToWorldPoint (v3);

			// Positions outside -1.52 to -0.5549381 on x are skipped for this frame rather than
			// clamped, so the object stays at the last accepted position.
			if ((v3 + offset).x > -0.5549381f) {
				return;
			}
			if ((v3 + offset).x < -1.52f) {
				return;
			}
			toDrag.position = v3 + offset;
		}

		if (Input.GetMouseButtonUp (0)) {
			dragging = false;
		}
	}

	public void OnPlayerClick () {
		if (status == 0 && numberDungcu < 4) {
			// The fourth click hides the tool box; the first three show hopdungcuArr entries 0 to
			// 2.
			if (numberDungcu >= 3) {
				hopdungcu.gameObject.SetActive (false);
			} else {
				hopdungcu.sprite = hopdungcuArr [numberDungcu];
			}
			dungCuArr [numberDungcu].SetActive (true);
			// The index uses the old count and the animation name uses the new one: the first
			// click activates dungCuArr[0] and plays "dungcu1".
			dungCuArr [numberDungcu++].GetComponent<Animation> ().Play ("dungcu" + numberDungcu);
		}
	}

	public void OnClickOcam () {
		if (status == 0) {
			ocam.GetComponent<Animation> ().Play ("ocam");
			status = 1;
		}
	}

	public void OnTuongClick () {
		if (status == 0) {
			status = 10;
			playerObject.GetComponent<Animation>().Play("playerDiDie");
			player.SetBool ("isIdle", false);
			player.SetBool ("isWalk", true);
			AudioSource.PlayClipAtPoint (playerDie, transform.position);
			StartCoroutine (poolPlayerDie ());
		}
	}

	public void OnCongClick () {
		if (status == 0) {
			status = 10;
			playerObject.GetComponent<Animation>().Play("playerDiDie");
			player.SetBool ("isIdle", false);
			player.SetBool ("isWalk", true);
			AudioSource.PlayClipAtPoint (playerDie, transform.position);
			StartCoroutine (poolPlayerDie ());
		} else if (status == 1) {
			status = 10;
			playerObject.GetComponent<Animation>().Play("playerDi");
			player.SetBool ("isIdle", false);
			player.SetBool ("isWalk", true);
			AudioSource.PlayClipAtPoint (playerDi, transform.position);
			StartCoroutine (poolPlayerWin ());
		}
	}

	IEnumerator poolPlayerDie () {
		yield return new WaitForSeconds (0.7f);
		player.SetBool ("isWalk", false);
		player.SetBool ("isIdle", true);
		tuong.SetBool ("isIdle", false);
		tuong.SetBool ("isDa", true);

		dennhay.GetComponent<Animation> ().Play ("nhay");
		yield return new WaitForSeconds (0.4f);
		dennhay.GetComponent<Animation> ().Stop ();
		player.SetBool ("isIdle", false);

		player.SetBool ("isDielv7", true);
		StartCoroutine (EndGame (false));
	}


	IEnumerator poolPlayerWin () {
		yield return new WaitForSeconds (0.3f);

		tuong.SetBool ("isIdle", false);
		tuong.SetBool ("isChaoco", true);
		StartCoroutine (EndGame (true));
	}

	IEnumerator EndGame (bool isWin) {
		status = 10;

		yield return new WaitForSeconds (1f);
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
