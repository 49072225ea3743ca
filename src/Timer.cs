/*
 * Counts down time seconds from each enable, filling progress and showing whole seconds left, and
 * invokes onEndTimer every frame once time runs out. Children are shown on enable and hidden on
 * disable. With onlyOnce, enabling the timer again after it has started fires onEndTimer at once
 * instead of restarting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Timer : MonoBehaviour {

	public float time;
	public Image progress;
	public Text timeLeft;
	public UnityEvent onEndTimer;
	public bool onlyOnce = true;

	private float startTime = float.MinValue;

	private void OnEnable () {
		// float.MinValue marks a timer that has never started.
		if (onlyOnce && startTime != float.MinValue) {
			onEndTimer.Invoke();
			return;
		}

		foreach(Transform t in transform)
			t.gameObject.SetActive(true);
		
		StartTimer();
	}

	private void OnDisable () {
		foreach(Transform t in transform)
			t.gameObject.SetActive(false);
	}

	private void Update () {
		if (startTime + time >= Time.time) {
			if (progress)
				progress.fillAmount = (time - Time.time + startTime) / time;

			if (timeLeft)
				timeLeft.text = (int)(startTime + time - Time.time) + " <size=18>SEC</size>";
		}
		else
			onEndTimer.Invoke();
	}

	private void StartTimer () {
		startTime = Time.time;
	}

	/// <summary>
	/// Going back to float.MinValue makes Update treat the time as expired, so onEndTimer fires
	/// next frame, and it also lets onlyOnce allow a fresh start on the next enable.
	/// </summary>
	public void Skip () {
		startTime = float.MinValue;
	}
}
