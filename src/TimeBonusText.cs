/*
 * Flashes each time bonus, e.g. "+2.5 sec", clearing it duration seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class TimeBonusText : MonoBehaviour {

    private Text timeBonus;

    public float duration = 1.5f;

    private void Awake() {
        timeBonus = GetComponent<Text>();
        GameManager.onTimeBonus.AddListener(OnTimeBonus);
    }

    public void OnTimeBonus(float value) {
        timeBonus.text = "+" + value + " sec";
        // Cancelling first makes a newer bonus restart the timer instead of being wiped by an
        // older one.
        CancelInvoke("Clear");
        Invoke("Clear", duration);
    }

    private void Clear() {
        timeBonus.text = string.Empty;
    }
}
