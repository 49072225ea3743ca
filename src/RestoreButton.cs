/*
 * Makes its Button restore purchases through UnityIAP, and when the callback reports back, it
 * shows onRestored plus either onSuccess or onFail.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class RestoreButton : MonoBehaviour {

	public GameObject onRestored;
	public GameObject onSuccess, onFail;

	private void Awake () {
		GetComponent<Button>().onClick.AddListener(Restore);
	}

	private void Restore () {
		UnityIAP.RestoreTransactions(OnRestored);
	}

	private void OnRestored (bool success) {
		// Both result objects are hidden first, so a repeated restore never leaves an earlier
		// outcome showing.
		onRestored.SetActive(true);
		onSuccess.SetActive(false);
		onFail.SetActive(false);

		if (success)
			onSuccess.SetActive(true);
		else
			onFail.SetActive(true);
	}
}
