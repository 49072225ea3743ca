/*
 * Mirrors the Energy value into an optional text label and fill image, refreshing only when Energy
 * raises its change event.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyCounter : MonoBehaviour {

    public Text text;
    public Image progress;

    private void Awake() {
        Energy.onValueChanged.AddListener(OnValueChanged);
    }

    private void OnDestroy() {
        Energy.onValueChanged.RemoveListener(OnValueChanged);
    }

    private void OnValueChanged() {
        if (text != null) {
            // A value of int.MaxValue is shown as an infinity sign.
            text.text = Energy.Value == int.MaxValue ? "∞" : Energy.Value.ToString();
        }

        if (progress != null) {
            progress.fillAmount = Energy.ValuePercent;
        }
    }
}
