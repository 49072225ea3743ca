/*
 * Counts score events since the latest mission start and shows that count; the mission-start
 * listener resets both the counter and the text to zero.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class TargetsCounter : MonoBehaviour {

    private Text targets;

    private int targetsCount;

    private void Awake() {
        targets = GetComponent<Text>();


        Mission.onMissionStarted.AddListener(() => {
            targetsCount = 0;
            targets.text = "0";
        });
        GameManager.onScore.AddListener(OnTargetHit);
    }

    public void OnTargetHit() {
        targetsCount += 1;
        targets.text = targetsCount.ToString();
    }

}
