/*
 * Lets an object with a 2D collider run NGUI event delegates when pressed. On each press, every
 * instance raycasts at the pointer and fires onClick only if the returned collider is its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class OnClickObject : MonoBehaviour {

	public List<EventDelegate> onClick;

	void Update(){

		//we use 2d space (z doesn't matter) mouse click.
		if (Input.GetMouseButtonDown(0)){
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint (Input.mousePosition),Vector2.zero);
			if(hit.collider != null && hit.collider.gameObject == gameObject && onClick != null)
			{
				Debug.Log ("hitObject " + name);
				EventDelegate.Execute (onClick);
			}
		}
	}

	/// <summary>
	/// Plays a clip at this object's position, for use as an onClick target.
	/// </summary>
	public void playAudio (AudioClip clip) {
		AudioSource.PlayClipAtPoint (clip, transform.position);
	}

}
