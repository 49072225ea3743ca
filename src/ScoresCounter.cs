/*
 * Shows GameManager's score in the attached Text, set once in Awake and refreshed on each score
 * event.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ScoresCounter : MonoBehaviour {

    private Text scores;

    private void Awake() {
        scores = GetComponent<Text>();

        OnScoresValueChanged();
        GameManager.onScore.AddListener(OnScoresValueChanged);
    }

    public void OnScoresValueChanged() {
        scores.text = GameManager.Scores.ToString();
    }
}
