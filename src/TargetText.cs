/*
 * Clips this UI rect to the area of the object tagged GoalMask. On each side, if the mask edge
 * cuts into the parent further in than this rect's anchor, the anchor snaps to that parent edge
 * and the offset is shifted by the overflow. Positions are measured from the centres of the mask
 * and the parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetText : MonoBehaviour {

	private void Start () {
		RectTransform thisRect = GetComponent<RectTransform>();
		RectTransform parent = transform.parent.GetComponent<RectTransform>();
		RectTransform goalMask = GameObject.FindWithTag("GoalMask").GetComponent<RectTransform>();

		Vector2 offsetMin = thisRect.offsetMin;
		Vector2 offsetMax = thisRect.offsetMax;

		// Gap from the parent's right edge to the mask's right edge, which is negative when the
		// parent overhangs. Example: mask width 800, parent x 300 and width 400 give 400 - 300 -
		// 200 = -100.
		float offsetRight = goalMask.rect.width / 2 - parent.anchoredPosition.x - parent.rect.width / 2;

		// Example: with anchorMax.x 0.9 and parent width 400 the threshold is -40, and -100 is
		// below it, so the anchor moves to 1 and offsetMax.x drops by 100, which puts the right
		// edge on the mask edge.
		if (offsetRight < (thisRect.anchorMax.x - 1) * parent.rect.width) {
			offsetMax.x += offsetRight;
			thisRect.offsetMax = offsetMax;
			thisRect.anchorMax = new Vector2(1, thisRect.anchorMax.y);
		}

		float offsetTop = goalMask.rect.height / 2 - parent.anchoredPosition.y - parent.rect.height / 2;

		// offsetMax still holds any right-side change, so writing it again keeps both adjustments.
		if (offsetTop < (thisRect.anchorMax.y - 1) * parent.rect.height) {
			offsetMax.y += offsetTop;
			thisRect.offsetMax = offsetMax;
			thisRect.anchorMax = new Vector2(thisRect.anchorMax.x, 1);
		}

		float offsetLeft = parent.anchoredPosition.x - parent.rect.width / 2 + goalMask.rect.width / 2;

		// The min sides mirror the test: offsetLeft is negative when the parent overhangs, so
		// subtracting it pushes the edge inward.
		if (offsetLeft < -thisRect.anchorMin.x * parent.rect.width) {
			offsetMin.x -= offsetLeft;
			thisRect.offsetMin = offsetMin;
			thisRect.anchorMin = new Vector2(0, thisRect.anchorMin.y);
		}

		float offsetBottom = parent.anchoredPosition.y - parent.rect.height / 2 + goalMask.rect.height / 2;

		if (offsetBottom < -thisRect.anchorMin.y * parent.rect.height) {
			offsetMin.y -= offsetBottom;
			thisRect.offsetMin = offsetMin;
			thisRect.anchorMin = new Vector2(thisRect.anchorMin.x, 0);
		}
	}
}
