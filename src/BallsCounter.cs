/*
 * Mirrors GameManager.Balls onto the balls array, showing the first Balls entries and hiding the
 * rest, and refreshes on every count change.
 */
using UnityEngine;

public class BallsCounter : MonoBehaviour {

	public GameObject[] balls;

	private void Awake () {
		OnBallsCountChanged();

		GameManager.onBallsCountChanged.AddListener(OnBallsCountChanged);
	}

	public void OnBallsCountChanged () {
		int count = GameManager.Balls;

		for (int i = 0; i < balls.Length; i++) {
			// Example: three balls and count 1 show index 0 and hide 1 and 2; SetActive is called
			// only when the state differs.
			if (i < count && !balls[i].activeSelf)
				balls[i].SetActive(true);
			else if (i >= count && balls[i].activeSelf)
				balls[i].SetActive(false);
		}
	}
}
