/*
 * Switches between the moi and moicuoi objects to change the expression. Cuoi1Lan shows moicuoi
 * for the given number of seconds, then restores moi and resets its rotation through Vui.
 */
using UnityEngine;
using System.Collections;

public class PlayerManager : MonoBehaviour {

	public GameObject moi;
	public GameObject moicuoi;

	public void Vui () {
		moi.transform.localEulerAngles = Vector3.zero;
	}

	public void Buon () {
		// Euler angles (0, 180, 180) equal a half-turn about local X, which flips moi vertically.
		moi.transform.localEulerAngles = new Vector3 (0, 180, 180);
	}

	public void Cuoi1Lan (float time) {
		StartCoroutine (poolCuoi1lan (time));
	}

	IEnumerator poolCuoi1lan (float time) {
		moi.SetActive (false);
		moicuoi.SetActive (true);

		yield return new WaitForSeconds (time);
		moicuoi.SetActive (false);
		moi.SetActive (true);
		Vui ();
	}
}
