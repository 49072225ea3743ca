/*
 * Draws a wire sphere of the given radius, raised 0.1 units, while the object is selected in the
 * editor.
 */
using UnityEngine;

public class ShowRadius : MonoBehaviour {

	public float radius;

	void OnDrawGizmosSelected() {
		Gizmos.DrawWireSphere(transform.position + new Vector3(0, 0.1f, 0), radius);
	}
}
