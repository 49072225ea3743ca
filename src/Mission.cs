using UnityEngine;
using UnityEngine.Events;

public class Mission : MonoBehaviour {

	public static Mission current;
	public static UnityEvent onMissionStarted = new UnityEvent();

	public int id;
	public int balls;
	/// <summary>
	/// Seconds; 0 means no limit.
	/// </summary>
	public float time;
	public int scores;
	public bool scoresEqualsOnly;
	public int goals;
	public int targets;

	/// <summary>
	/// Only the first goal set counts: scores, then goals, then targets (hits). A mission with none
	/// of them is never complete.
	/// </summary>
	public bool IsComplete (int scores, int goals, int hits) {
		if (this.scores > 0)
			return scoresEqualsOnly ? scores == this.scores : scores >= this.scores;
		if (this.goals > 0)
			return goals >= this.goals;
		if (targets > 0)
			return hits >= targets;
		return false;
	}
}
