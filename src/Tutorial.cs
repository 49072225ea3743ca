/*
 * Decides on each Awake whether to show the tutorial. onShow runs for the first
 * dontShowAfterGames0 games while the first-launch flag is set and for dontShowAfterGames1 games
 * after that, and onDontShow runs otherwise. The counter is static, so it counts loads within one
 * run only.
 */
using UnityEngine;
using UnityEngine.Events;

public class Tutorial : MonoBehaviour {

	private const string firstLaunchKey = "TutorialLauches";

	[Space]
	public UnityEvent onShow;
	public UnityEvent onDontShow;

	[Header("First Launch")]
	public int dontShowAfterGames0 = 2;
	[Header("Other Launches")]
	public int dontShowAfterGames1 = 1;
	
	private static int games;

	private void Awake () {
		int dontShowAfter = FirstLaunch ? dontShowAfterGames0 : dontShowAfterGames1;

		if (games++ < dontShowAfter)
			onShow.Invoke();
		else {
			onDontShow.Invoke();
			// Clearing the stored flag makes later launches use the second limit.
			FirstLaunch = false;
		}
	}

	private bool FirstLaunch {
		get {
			return PlayerPrefs.GetInt(firstLaunchKey, 1) == 1;
		}
		set {
			PlayerPrefs.SetInt(firstLaunchKey, value ? 1 : 0);
		}
	}
}
