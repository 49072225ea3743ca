/*
 * Plays one randomly chosen clip player whenever a collision begins.
 */
using UnityEngine;

public class SoundOnCollision : MonoBehaviour {

	public AudioClipPlayer[] clips;

	void OnCollisionEnter () {
		clips[Random.Range(0, clips.Length)].Play();
	}
}
