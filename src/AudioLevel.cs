/*
 * Plays the listAudio clip at a given index at this object's position.
 */
using UnityEngine;

public class AudioLevel : MonoBehaviour {

	public AudioClip[] listAudio;

	public void makeSound(int count){
		AudioSource.PlayClipAtPoint(listAudio[count], this.transform.position);
	}

}
