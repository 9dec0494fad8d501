/*
 * Runs a chained tap puzzle whose steps are guarded by status, following the stages listed at the
 * status field. Tapping keo raises it. Tapping giay then cuts it and activates the object "the".
 * Tapping that object makes the player pick it up, tapping tuong sends it running, and a last tap
 * on the player wins. Tapping tuong in status 0, or the player in status 0 or 1, runs
 * poolPlayerDie and loses. Coroutines advance status only after their animations, so a tap made
 * meanwhile is judged against the earlier status.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts;

public class Level2 : MonoBehaviour {

	public GameObject keo;
	public GameObject cankeo;
	public SpriteRenderer giay;
	public GameObject the;

	public Animator player;
	public Animator tuong;
	public Animation tuongObject;
	public Animation playerObject;

	public Sprite giaydacat;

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
	public UILabel lbLevel;
	public UISprite volumeSprite;

	private int status = 0;
	/*
	 * status=0: start ko muon choi
	 * status=1: keo len > can giay
	 * status=2: giay da cat > nhat ve
	 * status=3: da nhat ve > player chạy
	 * status=4: tuong chay > thang
	 * */
	
	private bool isUpKeo=false;

	void Start() {
		// currentLevel is 1-based, so level 1 reads levelList[0].
		lbLevel.text = Level.levelList [Level.currentLevel - 1].levelName;
	}

	public void OnKeoClick () {
		// isUpKeo lets keo rise only once; later taps do nothing.
		if (!isUpKeo) {
			keo.GetComponent<Animation>().Play("keo_len");
			AudioSource.PlayClipAtPoint(keo_lenAudio, transform.position);
			isUpKeo=true;
			status = 1;
		}
	}

	public void OnGiayClick () {
		if (status==1) {
			keo.GetComponent<Animation>().Play("catve");
			cankeo.GetComponent<Animation>().Play("cankeo");
			StartCoroutine(poolAnKeo());
		}
	}

	IEnumerator poolAnKeo() {
		yield return new WaitForSeconds(1.8f);
		keo.SetActive(false);
		giay.sprite=giaydacat;
		the.SetActive(true);
		the.GetComponent<Animation>().Play("theroi");
		// Status 2 is set only after the 1.8 s cut, so the object can't be picked up before it
		// falls into view.
		status=2;
	}

	public void OnVeClick () {
		if (status==2) {
			the.SetActive(false);
			player.SetBool("isIdle",false);
			player.SetBool("isNhatve",true);

			StartCoroutine(poolNhatve());
		}
	}
	
	IEnumerator poolNhatve() {
		AudioSource.PlayClipAtPoint(nhatveAudio, transform.position);

		yield return new WaitForSeconds(0.5f);
		// Cuoi1Lan is reached through PlayerManager on the same GameObject as the player Animator.
		player.GetComponent<PlayerManager>().Cuoi1Lan(1f);
		yield return new WaitForSeconds(1f);
		tuong.SetBool("isIdle",false);
		tuong.SetBool("isChaoco",true);
		// Status 3 arrives 1.5 s after pickup, once tuong has switched to isChaoco.
		status=3;
	}

	public void OnTuongClick () {
		if (status==3) {
			tuong.SetBool("isChaoco",false);
			tuong.SetBool("isWalk",true);
			tuongObject.Play("tuongChay");
			AudioSource.PlayClipAtPoint(cuopChayAudio, transform.position);
			// The delayed Destroy removes tuong 1.5 s later, after its tuongChay run.
			Destroy(tuong.gameObject, 1.5f);
			status=4;
		}
		// This is a separate if, not an else. Status is already 4 when the branch above has run,
		// so this one can't also fire in the same call.
		if (status==0) {
			status = 10;
			player.SetBool("isIdle",false);
			player.SetBool("isWalk",true);
			playerObject.Play("playerDibodie");
			AudioSource.PlayClipAtPoint(playerChet, transform.position);
			StartCoroutine(poolPlayerDie());
		}
	}

	public void OnPlayerClick () {
		if (status==4) {
			player.SetBool("isNhatve",false);
			player.SetBool("isWalk",true);
			playerObject.Play("playerWin");
			AudioSource.PlayClipAtPoint(playerDivao, transform.position);
			// The player object is destroyed 1.1 s later, after its playerWin walk.
			Destroy(player.gameObject,1.1f);
			StartCoroutine(EndGame(true));
		}
		else if (status==0 || status == 1) {
			status = 10;
			player.SetBool("isIdle",false);
			player.SetBool("isWalk",true);
			playerObject.Play("playerDibodie");
			AudioSource.PlayClipAtPoint(playerChet, transform.position);
			StartCoroutine(poolPlayerDie());
		}
	}

	IEnumerator poolPlayerDie() {
		// The two 0.4 s steps order the death: tuong switches to isDa, then the player goes idle,
		// and then it moves to isDie.
		yield return new WaitForSeconds(0.4f);
		tuong.SetBool("isIdle",false);
		tuong.SetBool("isDa",true);
		player.SetBool("isWalk",false);
		player.SetBool("isIdle",true);
		yield return new WaitForSeconds(0.4f);
		player.SetBool("isIdle",false);
		player.SetBool("isDie",true);
		StartCoroutine(EndGame(false));
	}

	IEnumerator EndGame(bool isWin){
		// There is no opening wait in this EndGame. The result applies at once and the panel
		// appears 0.8 s later.
		status = 10;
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
