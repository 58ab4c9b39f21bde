/*
 * Plays the death clip once at the main camera on start, when sound is enabled.
 */
using UnityEngine;

public class YouAreDeadSoundScript : MonoBehaviour {

	public AudioClip youAreDeadSound;

	// Use this for initialization
	void Start () {
		if (GameManager.isSoundOn ()) {
			if(youAreDeadSound != null)
				AudioSource.PlayClipAtPoint(youAreDeadSound,Camera.main.transform.position);
		}
	}
}
