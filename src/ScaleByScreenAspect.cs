/*
 * Scales x and y once on Awake by half the relative gap between the screen aspect and
 * originalAspect.
 */
using UnityEngine;

public class ScaleByScreenAspect : MonoBehaviour {

	public float originalAspect;

	private void Awake () {
		float aspect = (float)Screen.width / Screen.height;

		Vector3 localScale = transform.localScale;

		// Example: originalAspect 1.5 and screen aspect 1.8 give a ratio of 1.2 and a factor of
		// 1.1.
		localScale.x *= (aspect / originalAspect - 1) / 2 + 1;
		localScale.y *= (aspect / originalAspect - 1) / 2 + 1;

		transform.localScale = localScale;
	}
}
