/*
 * The three public methods each store their game mode in static gameMode and the given mission,
 * even null, in Mission.current; nothing else happens here.
 */
using UnityEngine;

public class MissionManager : MonoBehaviour {

	public static GameMode gameMode;

	public void PlayMission (Mission mission) {
		Play(GameMode.Missions, mission);
	}

	public void PlayTraining (Mission mission) {
		Play(GameMode.Training, mission);
	}

	public void PlayChampionship (Mission mission) {
		Play(GameMode.Championship, mission);
	}

	private void Play (GameMode mode, Mission mission) {
		gameMode = mode;
		Mission.current = mission;
	}
}
