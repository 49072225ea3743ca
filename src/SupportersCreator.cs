/*
 * Spawns count copies of prefab from each down point, turned 90 degrees from the point's yaw, and
 * steps the point forward by length divided by count after each spawn.
 */
using UnityEngine;

public class SupportersCreator : MonoBehaviour {

	public float count;
	public float length;

	public GameObject prefab;
	public Transform[] downPoints;

	private void Start () {
		for (int i = 0; i < downPoints.Length; i++)
			for (int j = 0; j < count; j++) {
				Quaternion rot = Quaternion.identity;
				rot.eulerAngles = new Vector3(0, downPoints[i].rotation.eulerAngles.y + 90, 0);

				Instantiate(prefab, downPoints[i].position, rot);

				// This moves the down point transforms themselves, so after Start they sit at the
				// end of their rows.
				downPoints[i].Translate(0, 0, length / count);
			}
	}
}
