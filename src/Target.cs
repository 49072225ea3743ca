/*
 * Acts as a hit zone on a UI element. When a Ball-layer collider overlaps a box at its position,
 * it scores once and tints green, or it tints red if the mission wants an exact score that this
 * hit would exceed. When the mission counts no targets, hits also grant balls and time, and Start
 * shows a child icon for the reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class Target : MonoBehaviour {
	public int scores;
	public int balls;
	public float time;

	RectTransform rt;

	Image image;
	Color imageColor;
	Animator anim;

	bool wasHit = false;

	void Start () {
		rt = GetComponent<RectTransform>();
		image = GetComponent<Image>();
		imageColor = image.color;
		anim = GetComponent<Animator>();
		if(Mission.current.targets == 0)
		{
			string targetName = string.Empty;
			// Only the first positive field among scores, balls and time picks the icon. For
			// example, scores 40 picks "50".
			if(scores > 0)
			{
				if(scores <= 25)
				{
					targetName = "25";
				}
				else if (scores <= 50)
				{
					targetName = "50";
				}
				else if (scores <= 75)
				{
					targetName = "75";
				}
				else
				{
					targetName = "100";
				}
			}
			else if (balls > 0)
			{
				targetName = "Ball" ;
			}
			else if (time > 0)
			{
				targetName = "Time";
			}
			foreach (Transform child in rt)
			{
				if(child.name == targetName)
				{
					child.gameObject.SetActive(true);
				}
			}
		}
	}

	void OnEnable()
	{
		// image is null before Start runs, so the first enable skips the reset.
		if(image != null)
		{
			image.color = imageColor;
			wasHit = false;
		}
	}

	void CheckTarget () {
		Vector3 scale = rt.lossyScale;
		float width = rt.rect.width * scale.x / 2;
		float height = rt.rect.height * scale.y / 2;
		int layerMask = LayerMask.GetMask("Ball");

		// The box's half extents are 1 on x, half the scaled height on y and half the scaled width
		// on z.
		if(!wasHit && Physics.CheckBox(rt.position, new Vector3(1f, height, width), Quaternion.identity, layerMask))
		{
			// The red branch leaves wasHit false, so the same target can still score later.
			if(Mission.current.scoresEqualsOnly && GameManager.Scores + scores > Mission.current.scores)
			{
				Debug.Log("WrongTarget");
				Color color = Color.red;
				color.a = imageColor.a;
				image.color = color;
			}
			else
			{
				Debug.Log("Score");
				if(Mission.current.targets == 0)
				{
					GameManager.Balls += balls;
					GameManager.Time += time;
					if(time > 0) GameManager.onTimeBonus.Invoke(time);
				}
					
				GameManager.Score(scores);
				Color color = Color.green;
				color.a = imageColor.a;
				image.color = color;
				wasHit = true;
			}
		}
	}
}
