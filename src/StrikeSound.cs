/*
 * Plays one randomly chosen AudioClipPlayer from clips each time GameManager raises beginStrike.
 */
using UnityEngine;

public class StrikeSound : MonoBehaviour {

	public AudioClipPlayer[] clips;

	private void Start () {
		GameManager.beginStrike.AddListener(Play);
	}

	private void Play () {
		clips[Random.Range(0, clips.Length)].Play();
	}
}
