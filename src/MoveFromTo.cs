/*
 * Swings this object between its start position and the target's position, both captured once in
 * Start, along a sine curve.
 */
using UnityEngine;

public class MoveFromTo : MonoBehaviour {

	public Transform target;
	public float speed = 1;

	private Transform tran;
	private Vector3 startPos;
	private Vector3 targetPos;

	private void Start () {
		tran = GetComponent<Transform>();

		startPos = tran.position;
		targetPos = target.position;
	}
	
	private void Update () {
		// The sine is remapped from -1..1 to 0..1, so at time 0 the object sits halfway and one
		// full swing takes 2π/speed seconds.
		tran.position = Vector3.Lerp(startPos, targetPos, (Mathf.Sin(Time.time * speed) + 1) / 2);
	}
}
