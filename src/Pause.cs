/*
 * Freezes scaled game time with PauseOn and restores normal speed with PauseOff.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public void PauseOn () {
		Time.timeScale = 0;
	}

	public void PauseOff () {
		Time.timeScale = 1;
	}
}
