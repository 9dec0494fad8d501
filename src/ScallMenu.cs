/*
 * Stretches this object's x scale by the screen aspect ratio times 3/5, so a 5:3 screen keeps a
 * scale of 1.
 */
using UnityEngine;

public class ScallMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float scaleX = (float)Screen.width / Screen.height * 3f/5;
		Debug.Log (scaleX);
		transform.localScale = new Vector3 (scaleX, 1, 1);
	}
	
}
