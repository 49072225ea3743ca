using UnityEngine;
using UnityEngine.Events;
using System.Collections;

public class GameManager : MonoBehaviour {

	public static UnityEvent startRound = new UnityEvent();
	public static UnityEvent beginStrike = new UnityEvent();
	public static UnityEvent onScore = new UnityEvent();
	public static UnityEvent onGoal = new UnityEvent();
	public static UnityEvent onBallsCountChanged = new UnityEvent();
	public static UnityEvent onTimeChanged = new UnityEvent();
	public static UnityEvent endGame = new UnityEvent();
	public static UnityEvent<float> onTimeBonus = new UnityEvent<float>();

	public Transform ball;
	/// <summary>
	/// The "GoalMask" rect; the targets are its children.
	/// </summary>
	public RectTransform goal;
	public RandomPosition trainingTarget;
	public GameObject gameOverPanel;
	public float flightTime = 1;
	public float pauseAfterKick = 1.5f;

	private const string bestScoresKey = "BestScores";
	private static int balls;
	private static float time;
	private static int hits;

	private Vector3 spot;
	private bool swiped;
	private bool kicked;
	private bool gameOver;

	public static int Scores { get; private set; }
	public static int Goals { get; private set; }

	public static int Balls {
		get { return balls; }
		set {
			balls = value;
			onBallsCountChanged.Invoke();
		}
	}

	/// <summary>
	/// Seconds left, when the mission has a time limit.
	/// </summary>
	public static float Time {
		get { return time; }
		set {
			time = value;
			onTimeChanged.Invoke();
		}
	}

	public static int BestScores {
		get { return PlayerPrefs.GetInt(bestScoresKey); }
		private set { PlayerPrefs.SetInt(bestScoresKey, value); }
	}

	/// <summary>
	/// Each call is one hit.
	/// </summary>
	public static void Score (int scores) {
		Scores += scores;
		hits++;
		onScore.Invoke();
	}

	/// <summary>
	/// Resets before the counters' Awake reads the values, so GameManager comes first in the scene.
	/// </summary>
	private void Awake () {
		Scores = Goals = hits = 0;
		Balls = Mission.current.balls;
		Time = Mission.current.time;
	}

	private void Start () {
		spot = ball.position;
		Mission.onMissionStarted.Invoke();
		// After every Start, so the listeners added there hear the first round too.
		Invoke("StartRound", 0);
	}

	private void Update () {
		if (gameOver)
			return;

		if (Mission.current.time > 0) {
			Time = Mathf.Max(0, Time - UnityEngine.Time.deltaTime);
			if (Time == 0 && !kicked) {
				EndGame();
				return;
			}
		}

		// A kick is one finger that moved and then lifted.
		if (kicked || Input.touchCount != 1 || UnityEngine.Time.timeScale == 0)
			return;

		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began)
			swiped = false;
		else if (touch.phase == TouchPhase.Moved)
			swiped = true;
		else if (touch.phase == TouchPhase.Ended && swiped)
			StartCoroutine(Kick(touch.position));
	}

	private void StartRound () {
		ball.position = spot;
		kicked = false;

		// Switched off first, so the target's OnEnable re-arms it.
		if (MissionManager.gameMode == GameMode.Training) {
			trainingTarget.gameObject.SetActive(false);
			trainingTarget.SetRandom();
		}

		startRound.Invoke();
	}

	/// <summary>
	/// The ball flies to the point under the touch's end, at the goal's distance.
	/// </summary>
	private IEnumerator Kick (Vector2 screenPoint) {
		kicked = true;
		Camera camera = Camera.main;
		Vector3 target = camera.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, Vector3.Distance(camera.transform.position, goal.position)));

		beginStrike.Invoke();
		Balls--;

		for (float t = 0; t < flightTime; t += UnityEngine.Time.deltaTime) {
			ball.position = Vector3.Lerp(spot, target, t / flightTime);
			yield return null;
		}
		ball.position = target;

		goal.BroadcastMessage("CheckTarget");
		if (goal.rect.Contains(goal.InverseTransformPoint(target))) {
			Goals++;
			onGoal.Invoke();
		}

		yield return new WaitForSeconds(pauseAfterKick);

		if (Balls <= 0 || (Mission.current.time > 0 && Time == 0))
			EndGame();
		else
			StartRound();
	}

	private void EndGame () {
		gameOver = true;

		if (Scores > BestScores)
			BestScores = Scores;

		bool complete = Mission.current.IsComplete(Scores, Goals, hits);
		if (complete)
			PrefsManager.MissionComplete(Mission.current.id);

		if (MissionManager.gameMode == GameMode.Championship)
			Championship.SetPlayersMatch(complete ? MatchResult.Win : MatchResult.Lose);

		endGame.Invoke();
		gameOverPanel.SetActive(true);
	}

	/// <summary>
	/// The events are static: a reloaded scene must not keep the old listeners.
	/// </summary>
	private void OnDestroy () {
		foreach (UnityEvent e in new[] { startRound, beginStrike, onScore, onGoal, onBallsCountChanged, onTimeChanged, endGame, Mission.onMissionStarted })
			e.RemoveAllListeners();
		onTimeBonus.RemoveAllListeners();
	}
}
