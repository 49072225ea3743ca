/*
 * Plays one randomly chosen AudioClipPlayer from clips each time GameManager raises onScore.
 */
using UnityEngine;

public class SoundOnGoal : MonoBehaviour {

	public AudioClipPlayer[] clips;
	public float volume = 1;

	private void Start () {
		GameManager.onScore.AddListener(Play);
	}

	private void Play () {
		clips[Random.Range(0, clips.Length)].Play();
	}
}
