/*
 * Plays the camera's MoveUp animation when a strike begins. At each round start it restores the
 * starting local pose and the default animation. At game end, Training mode also restores the
 * pose, while other modes only reset the animation.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour {

	Transform tran;
	Animator anim;
	Vector3 localPos;
	Quaternion rot;

	void Start () {
		tran = GetComponent<Transform>();
		anim = GetComponent<Animator>();
		localPos = tran.localPosition;
		rot = tran.localRotation;
		GameManager.beginStrike.AddListener(OnStrike);
		GameManager.startRound.AddListener(ResetTransform);
		if(MissionManager.gameMode == GameMode.Training)
		{
			GameManager.endGame.AddListener(ResetTransform);
		}
		else
		{
			GameManager.endGame.AddListener(ResetAnimation);
		}
	}

	void OnStrike()
	{
		anim.Play("MoveUp");
	}

	void ResetTransform()
	{
		ResetAnimation();
		tran.localPosition = localPos;
		tran.localRotation = rot;
	}

	void ResetAnimation()
	{
		anim.Play("Default");
	}
}
