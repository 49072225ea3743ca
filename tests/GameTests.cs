/*
 * Match tests start a mission or training, kick at offsets from the goal's centre, and read
 * scores, balls, time and mission state from the HUD text and GameManager statics. A kick at (300,
 * 70) is a 100-point goal and (0, 500) is a miss, used to spend the remaining balls. Mission
 * completion is checked through PrefsManager.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void KickOnTargetScoresAGoalAndTheGameEndsWithoutBalls()
	{
		Tap("mission3");
		Kick(300, 70);
		Assert.Equal("100", Text("scores"));
		Assert.Equal("1", Text("goals"));
		// Balls drop from 5 to 4, and the ball5 marker goes away.
		Assert.Equal(4, GameManager.Balls);
		Assert.Null(Find("ball5"));
		// The last swipe holds the five moves of that swipe alone.
		Assert.Equal(5, SwipeVisualizer.lastSwipe.positions.Count);
		// Four misses use up the remaining balls; the best stays at 100 and mission 3 isn't
		// completed.
		for (int i = 0; i < 4; i++) Kick(0, 500);
		Assert.Equal(5, SwipeVisualizer.lastSwipe.positions.Count);
		Assert.Equal("1", Text("goals"));
		Assert.Equal("100", Text("best"));
		Assert.Equal(100, GameManager.BestScores);
		Assert.False(PrefsManager.IsMissionComplete(3));
	}

	[Fact]
	public void ExactScoreMissionRefusesAnOvershootAndIsRemembered()
	{
		Tap("mission2");
		Assert.Equal("SCORE EXACTLY 100 POINTS", Text("mission"));
		Kick(300, 70);
		// The second kick would go past 100, so scores stay at 100 and target25 turns red.
		Kick(-250, -60);
		Assert.Equal(100, GameManager.Scores);
		Assert.Equal(Color.red, Find("target25").GetComponent<Image>().color);
		for (int i = 0; i < 3; i++) Kick(0, 500);
		Assert.True(PrefsManager.IsMissionComplete(2));
		Tap("menu");
		Assert.Equal("MISSION 2 COMPLETE", Text("mission2Done"));
	}

	[Fact]
	public void TrainingTargetMovesAndRearmsEachRound()
	{
		// Seeding Random makes the training target's positions the same on every run.
		Random.InitState(1);
		Tap("training");
		Assert.Equal("HIT TARGET 5 TIMES", Text("mission"));
		Assert.Null(Find("Targets"));
		var seen = new System.Collections.Generic.HashSet<string>();
		for (int i = 1; i <= 5; i++)
		{
			RectTransform target = (RectTransform)Find("trainingTarget").transform;
			Assert.Equal(Color.white, target.GetComponent<Image>().color);
			seen.Add(target.anchoredPosition.ToString());
			// Each kick aims at the target's own anchored position, and the hit count rises by
			// one.
			Kick(target.anchoredPosition.x, target.anchoredPosition.y);
			Assert.Equal(i.ToString(), Text("hits"));
		}
		Assert.True(seen.Count > 1);
		for (int i = 0; i < 5; i++) Kick(0, 500);
		// Training completion is stored as mission 100.
		Assert.True(PrefsManager.IsMissionComplete(100));
	}

	[Fact]
	public void TimeLimitEndsTheGame()
	{
		Tap("mission1");
		Host.Frames(30);
		Assert.Null(Find("GameOver"));
		// After 30 s of frames mission1's clock still reads 29.5; 31 s more brings it to 0.0 and
		// game over.
		Assert.Equal("29.5", Text("time"));
		Host.Frames(31);
		Assert.NotNull(Find("GameOver"));
		Assert.Equal("0.0", Text("time"));
	}

	[Fact]
	public void BonusesCountOnlyWithoutMissionTargets()
	{
		Tap("mission1");
		Kick(-300, 70);
		// On mission1 these two kicks leave balls at 5 and time between 58 and 60, while on
		// mission4 the same kicks give 6 balls and time 0.
		Assert.Equal(5, GameManager.Balls);
		Kick(0, -80);
		Assert.InRange(GameManager.Time, 58, 60);
		Tap("pause");
		Tap("quit");
		Tap("mission4");
		Kick(-300, 70);
		Kick(0, -80);
		Assert.Equal(6, GameManager.Balls);
		Assert.Equal(0, GameManager.Time);
	}

	[Fact]
	public void TimeBonusTextStaysForItsFullDuration()
	{
		Tap("mission1");
		// The second bonus restarts the display, so "+3 sec" still shows 1 s later and is gone
		// after 2 s.
		GameManager.onTimeBonus.Invoke(5);
		Host.Frames(1);
		GameManager.onTimeBonus.Invoke(3);
		Host.Frames(1);
		Assert.Equal("+3 sec", Text("timeBonus"));
		Host.Frames(1);
		Assert.Equal("", Text("timeBonus"));
	}
}
