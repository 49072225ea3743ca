using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class TimeBonusText : MonoBehaviour {

    private Text timeBonus;

    public float duration = 1.5f;

    private void Awake() {
        timeBonus = GetComponent<Text>();
    }

    public void OnTimeBonus(float value) {
        timeBonus.text = "+" + value + " sec";
        // Each bonus schedules its own clear, so an earlier pending clear can blank a newer bonus
        // early.
        Invoke("Clear", duration);
    }

    private void Clear() {
        timeBonus.text = string.Empty;
    }
}
