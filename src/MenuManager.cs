/*
 * Runs the title screen. The game keeps running in the background, and holding Escape quits. A
 * loop plays the head animation and a BgMusic sound for 1 s in every 4 s cycle. OnMenuClick maps
 * NGUI button names to scene loads or store pages.
 */
using UnityEngine;
using System.Collections;

public class MenuManager : MonoBehaviour {

	public Animator dauAnimator;
	// Use this for initialization
	void Start () {
		Application.runInBackground = true;
		StartCoroutine (poolPlayMenu ());
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			Application.Quit ();
		}
	}

	IEnumerator poolPlayMenu () {
		while (true) {
			// The loop never exits on its own; it ends only when this object or the scene goes
			// away.
			yield return new WaitForSeconds (3f);
			dauAnimator.SetBool ("isCuoi", true);
			BgMusic.Instance.cuoiMenu ();
			yield return new WaitForSeconds (1f);
			dauAnimator.SetBool ("isCuoi", false);
		}
	}

	public void OnMenuClick () {
		string btnName = UIButton.current.name;
		switch (btnName) {
		case "btnPlay":
			Application.LoadLevel ("Menu2");
			break;
		case "btnAbout":
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Games");
			break;
		case "btnMoregame":
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Games");
			break;
		case "btnRate":
			Application.OpenURL ("market://details?id=com.example.trollquest2016");
			break;
		}
	}
}
