/*
 * Shows the particle objects when GameManager reports a score and hides them again when a new
 * round starts.
 */
using UnityEngine;

public class ParticlesOnScore : MonoBehaviour {

	public ParticleSystem[] particles;

	private void Awake () {
		GameManager.onScore.AddListener(Play);
		GameManager.startRound.AddListener(Stop);
	}

	private void Play () {
		foreach(ParticleSystem ps in particles)
			ps.gameObject.SetActive(true);
	}

	private void Stop () {
		foreach(ParticleSystem ps in particles)
			ps.gameObject.SetActive(false);
	}
}
