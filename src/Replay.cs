/*
 * Declares a component whose Start and StartReplay methods have empty bodies.
 */
using UnityEngine;

public class Replay : MonoBehaviour {

	private void Start () {
	
	}

	private void StartReplay () {
	}
}
