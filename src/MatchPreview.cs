/*
 * Fires exactly one of three inspector-wired events at Start, chosen by the current game mode:
 * championship, training, or anything else.
 */
using UnityEngine;
using UnityEngine.Events;

public class MatchPreview : MonoBehaviour {

    public UnityEvent onChampionship;
    public UnityEvent onTraining;
    public UnityEvent onOtherGameMode;

    private void Start() {
        if (MissionManager.gameMode == GameMode.Championship) {
            onChampionship.Invoke();
        }
        else if (MissionManager.gameMode == GameMode.Training) {
            onTraining.Invoke();
        }
        else {
            onOtherGameMode.Invoke();
        }
    }
}
