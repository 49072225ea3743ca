/*
 * In Championship mode, counts the player's team kicks, goals and hits by incrementing
 * Championship.playersTeam totals on the matching GameManager events.
 */
using UnityEngine;

public class PlayerStatisticsCounter : MonoBehaviour {

	private void Start () {
		// In any other mode no listeners are added, so the totals stay untouched.
		if (MissionManager.gameMode == GameMode.Championship) {
			GameManager.beginStrike.AddListener(OnKick);
			GameManager.onGoal.AddListener(OnGoal);
			GameManager.onScore.AddListener(OnHit);
		}
	}

	private void OnKick () {
		Championship.playersTeam.TotalKicks++;
	}

	private void OnGoal () {
		Championship.playersTeam.TotalGoals++;
	}

	private void OnHit () {
		Championship.playersTeam.TotalHits++;
	}
}
