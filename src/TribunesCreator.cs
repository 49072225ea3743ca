/*
 * Fills the tribunes with audience prefabs. From each bottom point it builds rowsCount rows, whose
 * widths grow linearly from beginWidth toward endWidth. Each row is centred on the point and holds
 * as many oneManWidth seats as fit. leftHalf and rightHalf choose which halves get fans, and
 * neighbouring fans avoid repeating a prefab when more than one is available.
 */
using UnityEngine;

public class TribunesCreator : MonoBehaviour {

	public float beginWidth;
	public float endWidth;
	public float length;
	public int rowsCount;

	public float oneManWidth;
	public GameObject[] audience;
	public Transform[] bottomPoints;

	public bool leftHalf = true, rightHalf = true;
	
	void Start () {
		foreach (Transform t in bottomPoints) {
			for (int i = 0; i < rowsCount; i++) {
				// Example: four rows going from 10 to 20 get widths 10, 12.5, 15 and 17.5, so the
				// last row never reaches endWidth.
				float width = beginWidth + (endWidth - beginWidth) / rowsCount * i;
				
				int count = (int)(width / oneManWidth);
				
				t.Translate(-oneManWidth * count / 2, 0, 0);

				GameObject lastPrefab = null;

				for (int j = 0; j < count; j++) {
					// With count 5 the left half covers j 0 to 2 and the right half j 2 to 4, so
					// the middle seat is in both.
					if ((leftHalf && j < count / 2 + (count % 2)) || (rightHalf && j >= count / 2)) {
						Vector3 pos = t.position;
						Quaternion rot = Quaternion.identity;
						rot.eulerAngles = new Vector3(0, t.rotation.eulerAngles.y, 0);
						
						GameObject prefab = lastPrefab;

						// Redraws until the pick differs from the previous fan; with a single
						// prefab it stops after the first pick.
						while (prefab == lastPrefab && (lastPrefab == null || audience.Length > 1))
							prefab = audience[Random.Range(0, audience.Length)];

						lastPrefab = prefab;
						
						var fan = Instantiate(prefab, pos, rot);
						fan.transform.SetParent(transform);
					}

					t.Translate(oneManWidth, 0, 0);
				}

				// Returns the moved point to the row centre and steps it forward by one row depth.
				t.Translate(-oneManWidth * count / 2, 0, (length / rowsCount));
			}
		}
	}
}
