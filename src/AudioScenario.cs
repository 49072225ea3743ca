/*
 * Starts a list of clip players one after another on Invoke timers, and can restart the whole
 * sequence every loopAfter seconds.
 */
using UnityEngine;

public class AudioScenario : MonoBehaviour {

	public AudioClipPlayer[] audioPlayers;
	
	public float[] delaysFromStart;
	public float loopAfter = 0;
	public bool playOnAwake;

	int nextAudio = 0;

	void Start () {
		if(playOnAwake) Play();
	}

	public void Play()
	{
		if(loopAfter > 0) Invoke("Play", loopAfter);
		nextAudio = 0;
		PlayNext();
	}

	void PlayNext()
	{
		Debug.Log("CLIP " + audioPlayers[nextAudio].clip.name);
		audioPlayers[nextAudio].Play();
		nextAudio++;
		// Each delay counts from the previous clip's start, so delaysFromStart[0] is never read.
		if(nextAudio < audioPlayers.Length)
			Invoke("PlayNext", delaysFromStart[nextAudio]);
	}
}
