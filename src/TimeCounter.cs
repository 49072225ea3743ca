/*
 * Shows GameManager's time with one decimal on each time-change event.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class TimeCounter : MonoBehaviour {

    private Text time;
    private int lastValue;

    private void Awake() {
        time = GetComponent<Text>();

        GameManager.onTimeChanged.AddListener(OnTimeChanged);
    }

    public void OnTimeChanged() {
        // Truncates to tenths, e.g. 12.37 becomes 123, shown as 12.3; the label is rewritten only
        // when that tenth changes.
        int value = (int)(GameManager.Time * 10);

        if (value != lastValue) {
            time.text = (value / 10) + "." + (value % 10);
            lastValue = value;
        }
    }
}
