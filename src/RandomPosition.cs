/*
 * Activates this object and moves it to the position of one randomly chosen transform from points.
 */
using UnityEngine;

[RequireComponent(typeof(Transform))]
public class RandomPosition : MonoBehaviour {

	public Transform[] points;

	public void SetRandom () {
		gameObject.SetActive(true);

		transform.position = points[Random.Range(0, points.Length)].position;
	}
}
