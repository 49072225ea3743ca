/*
 * Shows GameManager's goal count in the attached Text, filled once in Awake and again on each goal
 * event.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class GoalsCounter : MonoBehaviour {

    private Text goals;

    private void Awake() {
        goals = GetComponent<Text>();

        OnGoal();
        GameManager.onGoal.AddListener(OnGoal);
    }

    public void OnGoal() {
        goals.text = GameManager.Goals.ToString();
    }
}
