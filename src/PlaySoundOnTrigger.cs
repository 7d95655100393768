/*
 * Plays the attached AudioSource when a collider enters this trigger; with onlyPlayOnce set, only
 * the first entry plays.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class PlaySoundOnTrigger : MonoBehaviour {
	public bool onlyPlayOnce = true;
	private bool playedOnce;

	//Play sound on trigger
	public virtual void OnTriggerEnter (Collider other) {
		if (playedOnce && onlyPlayOnce)
			return;
		audio.Play();
		playedOnce = true;
	}

}
