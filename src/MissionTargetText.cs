/*
 * Hides its Text until a mission starts, then writes the mission's objective in upper case,
 * checking score, goal and target counts in that order so the first positive one wins.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class MissionTargetText : MonoBehaviour {

    private Text missionTarget;

    private void Awake() {
        missionTarget = GetComponent<Text>();
        Mission.onMissionStarted.AddListener(UpdateMissionTarget);
        gameObject.SetActive(false);
    }

    private void UpdateMissionTarget() {
        gameObject.SetActive(true);

        var text = string.Empty;

        // Example: scores 500 with scoresEqualsOnly gives SCORE EXACTLY 500 POINTS, even if goals
        // is also set.
        if (Mission.current.scores > 0) {
            text = Mission.current.scoresEqualsOnly ? "Score exactly " : "Score ";
            text += Mission.current.scores + " points";
        }
        else if (Mission.current.goals > 0) {
            text = "Score " + Mission.current.goals + " goals";
        }
        else if (Mission.current.targets > 0) {
            if (MissionManager.gameMode == GameMode.Training) {
                var hits = Mission.current.targets;
                // One hit reads "time", any other count "times".
                text = "Hit target " + hits + " time" + (hits == 1 ? string.Empty : "s");
            }
            else {
                text = "Hit every target";
            }
        }
        else {
            text = "Score as many points as you can";
        }

        missionTarget.text = text.ToUpper();
    }
}
