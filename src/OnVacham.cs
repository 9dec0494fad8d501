/*
 * Runs vachamEvent when a 2D collider named "rac1" enters this trigger.
 */
using UnityEngine;
using System.Collections.Generic;

public class OnVacham : MonoBehaviour {

	public List<EventDelegate> vachamEvent;

	void OnTriggerEnter2D(Collider2D other) {
		Debug.Log ("vacham 2");
		if (other.name == "rac1") {
			EventDelegate.Execute (vachamEvent);
		}
	}


}
