/*
 * Reloads the current scene, either at once or after a delay in seconds through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class Restart : MonoBehaviour {

	public void RestartLevel () {
		Application.LoadLevel(Application.loadedLevel);
	}

	public void RestartLevel (float delay) {
		StartCoroutine(DoRestart(delay));
	}

	private IEnumerator DoRestart (float delay) {
		// WaitForSeconds uses scaled time, so while Time.timeScale is 0 the delayed reload waits.
		yield return new WaitForSeconds(delay);
		
		Application.LoadLevel(Application.loadedLevel);
	}
}
