/*
 * Records mission completion in PlayerPrefs as the integer 1 under "Mission" plus the id.
 */
using UnityEngine;

public static class PrefsManager {

	public static bool IsMissionComplete (int id) {
		// A missing key reads as 0, so unrecorded missions count as incomplete.
		return PlayerPrefs.GetInt("Mission" + id) == 1;
	}

	public static void MissionComplete (int id) {
		PlayerPrefs.SetInt("Mission" + id, 1);
	}
}
