/*
 * Plays a timed intro: trai, phai and vs appear in turn with their BgMusic sounds, 1.5 s and then
 * 1 s apart, and the back and next buttons appear only after 3.5 s. Next loads the "Level" scene
 * and back loads the "Menu" scene.
 */
using UnityEngine;
using System.Collections;

public class Menu2 : MonoBehaviour {

	public GameObject vs;
	public GameObject trai;
	public GameObject phai;
	public GameObject btnBack;
	public GameObject btnNext;

	// Use this for initialization
	void Start () {
		StartCoroutine (poolCreateMenu ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator poolCreateMenu () {
		
		trai.SetActive (true);
		BgMusic.Instance.cuoiTrai ();
		yield return new WaitForSeconds (1.5f);

		phai.SetActive (true);
		BgMusic.Instance.cuoiPhai ();
		yield return new WaitForSeconds (1f);

		vs.SetActive (true);
		BgMusic.Instance.vsSound ();
		yield return new WaitForSeconds (1f);

		btnBack.SetActive (true);
		btnNext.SetActive (true);
	}

	public void OnBackClick () {
		Application.LoadLevel ("Menu");
	}

	public void OnNextClick () {
		Application.LoadLevel ("Level");
	}
}
