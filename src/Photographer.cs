/*
 * Plays a flash animation at random intervals between minPause and maxPause, each time at a random
 * local z within width centred on zero, then disables the animator half a second later. Update is
 * switched off while the renderer is offscreen, so flashes stop there.
 */
using UnityEngine;

public class Photographer : MonoBehaviour {

	public float minPause, maxPause;
	public float width;

	private Transform tran;
	private Animator anim;
	private float showTime;

	private void Start () {
		tran = GetComponent<Transform>();
		anim = GetComponent<Animator>();

		PlanNext();
	}

	private void Update () {
		if (Time.time >= showTime) {
			ShowFlare();
			PlanNext();
		}
	}

	private void ShowFlare () {
		Vector3 localPosition = tran.localPosition;
		localPosition.z = Random.Range(-width / 2, width / 2);

		tran.localPosition = localPosition;

		anim.enabled = true;
		anim.Play("Default");

		// HideFlare is invoked by its name as a string, so renaming that method breaks the call
		// without a compile error.
		Invoke("HideFlare", 0.5f);
	}

	private void HideFlare () {
		anim.enabled = false;
	}

	private void PlanNext () {
		showTime = Time.time + Random.Range(minPause, maxPause);
	}

	private void OnBecameVisible () {
		enabled = true;
	}

	private void OnBecameInvisible () {
		enabled = false;
	}
}
