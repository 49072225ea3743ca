/*
 * Hands the clip, volume, loop flag and mixer group to SoundManager, either on Start when
 * playOnAwake is set or whenever Play is called.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioClipPlayer : MonoBehaviour {

	public AudioClip clip;
	public AudioMixerGroup output;
	[Range(0, 1)] public float volume = 1f;

	public bool playOnAwake;
	public bool loop;
	public bool playInBackground;

	private void Start () {
		if (playOnAwake)
			Play();
	}

	public void Play () {
		// playInBackground only chooses which SoundManager method gets the same four arguments.
		if (playInBackground)
			SoundManager.PlayInBackground(clip, volume, loop, output);
		else
			SoundManager.Play(clip, volume, loop, output);
	}
}
