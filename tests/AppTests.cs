/*
 * Each test drives the game from the fresh menu boot that Play's constructor makes, tapping named
 * buttons and swiping, then checks energy, shop, ads, sharing, sound, pause, tutorial and stadium
 * behaviour. Results are read from the console text captured since construction, from active scene
 * objects and from PlayerPrefs. Several tests write PlayerPrefs or private static fields by
 * reflection and then reload scene 1 with Engine.LoadNow, so the menu starts again from those
 * values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class AppTests : Play
{
	/// <summary>
	/// Writes Tutorial's private static field by reflection, so the counter is set for the rest of
	/// the run until a scene or test changes it again.
	/// </summary>
	static void Games(int n) { typeof(Tutorial).GetField("games", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, n); }

	/// <summary>
	/// The argument is a regex run over all output captured so far, so metacharacters in it count
	/// and earlier lines of the same test are included.
	/// </summary>
	int Count(string s) { return Regex.Matches(output.ToString(), s).Count; }

	/// <summary>
	/// Returns the first component of type T found on any engine object; First throws when no
	/// object has one.
	/// </summary>
	static T First<T>() { return Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null); }

	[Fact]
	public void SplashOpensMenu()
	{
		// Level 1 is the menu, and the boot has already left the splash scene behind.
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("mission1"));
		Assert.Null(Find("Splash"));
	}

	[Fact]
	public void EnergySpendsRefillsAndShowsInfinity()
	{
		Tap("mission1");
		Assert.Equal(4, Energy.Value);
		Tap("pause");
		Tap("quit");
		Assert.Equal("4", Text("text"));
		// With 1 stored unit and a last refill 150 s ago, reloading and running 1.5 s gives 3
		// units, two refills, and a timer between 0:28 and 0:30, a range that allows for frame
		// timing.
		PlayerPrefs.SetInt("EnergyValue", 1);
		PlayerPrefs.SetString("LastEnergyTime", (DateTime.Now - TimeSpan.FromSeconds(150)).ToString());
		Engine.LoadNow(1);
		Host.Frames(1.5f);
		Assert.Equal(3, Energy.Value);
		Assert.Matches("^0:(2[89]|30)$", Text("timer"));
		// The infinity flag makes the menu show ∞ in place of a count.
		PlayerPrefs.SetInt("infinity_energy", 1);
		Engine.LoadNow(1);
		Host.Frames(0.5f);
		Assert.Equal("∞", Text("text"));
	}

	[Fact]
	public void ShopFailsUnpaidRestoresAndBuys()
	{
		Assert.Equal("$0.99", Text("infinityEnergyPrice"));
		Tap("buyinfinityEnergy");
		// A purchase fails while approvePurchases is false, and nothing is stored.
		Assert.Contains("log: purchase infinity_energy failed", output.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("infinity_energy"));
		Tap("restore");
		Assert.NotNull(Find("restoreFailed"));
		Assert.Null(Find("restoreSucceeded"));
		// The flag is static, so finally resets it even if the tap fails, and later tests don't
		// approve purchases.
		UnityPurchasing.approvePurchases = true;
		try { Tap("buyinfinityEnergy"); }
		finally { UnityPurchasing.approvePurchases = false; }
		Assert.Contains("log: purchase infinity_energy succeeded", output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("infinity_energy"));
		Tap("mission1");
		// With infinity owned, starting a mission leaves energy at int.MaxValue.
		Assert.Equal(int.MaxValue, Energy.Value);
	}

	[Fact]
	public void AdsAtMenuAndGameOverUnlessNoAdsAndVideoRewards()
	{
		// Reaching the menu at boot has already shown one interstitial.
		Assert.Equal(1, Count("ad: interstitial"));
		Tap("video");
		Assert.Contains("log: video finished: reward given", output.ToString());
		Tap("mission5");
		// 31 s of frames runs past the mission clock, and game over adds a second interstitial.
		Host.Frames(31);
		Assert.NotNull(Find("GameOver"));
		Assert.Equal(2, Count("ad: interstitial"));
		// With noads set, the next game over shows no interstitial and the count stays at 2.
		PlayerPrefs.SetInt("noads", 1);
		Tap("menu");
		Tap("mission5");
		Host.Frames(31);
		Assert.NotNull(Find("GameOver"));
		Assert.Equal(2, Count("ad: interstitial"));
	}

	[Fact]
	public void ShareSendsTeamResultAndBestScoreWithScreenshot()
	{
		void Shared(string text)
		{
			// Takes the last share line together with the image path on the line after it, then
			// deletes the file so a later call can't pass on an old screenshot.
			Match m = Regex.Matches(output.ToString(), @"share: (.*)\n.*\[image (.+)\]").Last();
			Assert.Equal(text, m.Groups[1].Value);
			Assert.True(File.Exists(m.Groups[2].Value));
			File.Delete(m.Groups[2].Value);
		}
		// Removes any screenshot left from an earlier run before anything is shared.
		File.Delete(Application.persistentDataPath + "/Screenshot.png");
		Tap("championship");
		Tap("group1");
		Find("ChampionshipPanel").GetComponent<ShareButton>().ShareChampionshipResult(" won");
		// The share only appears in the output after frames have run.
		Host.Frames(0.1f);
		Shared("Argentina won");
		Tap("closeChampionship");
		Tap("mission5");
		// A kick at (300, 70) scores 100, which becomes the best score shared once the game ends.
		Kick(300, 70);
		Host.Frames(30);
		Tap("shareScore");
		Shared("My best scores is 100!");
	}

	[Fact]
	public void SoundsFadeMusicReuseSourcesAndPlayOnEvents()
	{
		// The static list is read by reflection and kept as a reference, so sources added later
		// show up in it.
		var sources = (List<AudioSource>)typeof(SoundManager).GetField("sources", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		AudioSource music = sources.Single();
		Assert.True(music.clip.name == "menuMusic" && music.isPlaying);
		Tap("mission1");
		Assert.Contains("log: CLIP whistle", output.ToString());
		Assert.Equal(0, Count("CLIP crowd"));
		Assert.Equal(1f, music.volume);
		Host.Frames(0.6f);
		// (.|\n)* spans lines, so this requires the crowd clip to be logged after the whistle
		// within 0.6 s.
		Assert.Equal(1, Count("log: CLIP whistle(.|\n)*log: CLIP crowd"));
		Assert.True(music.volume < 1 && music.isPlaying);
		Host.Frames(1.5f);
		Assert.True(music.volume <= 0 && !music.isPlaying);
		// n is the source count before the kick; at beginStrike the music source plays "kick" and
		// the count is still n, so the kick sound reuses a source.
		int n = sources.Count;
		string atKick = null;
		bool cheer = false;
		GameManager.beginStrike.AddListener(() => atKick = music.clip.name + sources.Count);
		GameManager.onScore.AddListener(() => cheer = sources.Any(s => s.isPlaying && s.clip.name == "cheer"));
		Kick(300, 70);
		Assert.Equal("kick" + n, atKick);
		Assert.True(cheer);
		// SendMessage calls the ball's collision handler directly, which must start the "post"
		// clip.
		Find("Ball").SendMessage("OnCollisionEnter");
		Assert.Contains(sources, s => s.isPlaying && s.clip.name == "post");
	}

	[Fact]
	public void PauseStopsClockRestartReloadsMenuLoads()
	{
		Tap("mission5");
		Tap("pause");
		// Pausing sets timeScale to 0, so the clock text is unchanged after a further second of
		// frames.
		Assert.Equal(0, Time.timeScale);
		string clock = Text("time");
		Host.Frames(1);
		Assert.Equal(clock, Text("time"));
		Tap("resume");
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(clock, Text("time"));
		Host.Frames(30);
		// The old manager is kept to show that restart builds a new one in level 2.
		GameObject manager = Find("GameManager");
		Tap("restart");
		Host.Frames(0.2f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(Find("GameManager"));
		Assert.NotSame(manager, Find("GameManager"));
		Assert.Null(Find("GameOver"));
		// After 31 s the game is over, and its menu button returns to level 1.
		Host.Frames(31);
		Tap("menu");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("mission1"));
	}

	[Fact]
	public void TutorialShowsForFirstGamesOfALaunch()
	{
		Games(0);
		Tap("mission1");
		Assert.NotNull(Find("TutorialPanel"));
		// From 0, both the mission start and the first restart show the tutorial and the second
		// restart doesn't; after a reset during a game, one restart shows it again.
		Assert.True(NextGameShowsTutorial());
		Assert.False(NextGameShowsTutorial());
		Games(0);
		Assert.True(NextGameShowsTutorial());
		Assert.False(NextGameShowsTutorial());
	}

	/// <summary>
	/// Restarts through the pause menu and reports whether the new game opened the tutorial.
	/// </summary>
	static bool NextGameShowsTutorial()
	{
		Tap("pause");
		Tap("restartNow");
		return Find("TutorialPanel") != null;
	}

	[Fact]
	public void TutorialTimerCountsDownEndsAndSkips()
	{
		Games(0);
		Tap("mission1");
		// The countdown starts at 4, reads 2 after 2 s, and the panel closes by itself 3 s later;
		// skip closes it at once.
		Assert.StartsWith("4 ", Text("timeLeft"));
		Host.Frames(2);
		Assert.StartsWith("2 ", Text("timeLeft"));
		Host.Frames(3);
		Assert.Null(Find("TutorialPanel"));
		Games(0);
		Assert.True(NextGameShowsTutorial());
		Tap("skip");
		Assert.Null(Find("TutorialPanel"));
	}

	[Fact]
	public void StadiumFillsFansFlashesAndSwingsFlag()
	{
		Tap("mission1");
		var fans = Engine.Objects.Where(o => o.name == "fanRed" || o.name == "fanBlue").ToList();
		// Of 150 fans, 140 have a parent and 70 are blue; all 10 fans without a parent are red.
		Assert.Equal(150, fans.Count);
		Assert.Equal(140, fans.Count(f => f.transform.parent != null));
		Assert.Equal(70, fans.Count(f => f.name == "fanBlue"));
		Assert.Equal(10, fans.Count(f => f.transform.parent == null && f.name == "fanRed"));
		Animator flash = First<Photographer>().GetComponent<Animator>();
		Assert.False(flash.enabled);
		// Steps single frames until the photographer's flash turns on, giving up after 3 s.
		for (float t = 0; !flash.enabled && t < 3; t += Host.frameTime) Engine.Frame(Host.frameTime);
		Assert.True(flash.enabled);
		Assert.Equal("Default", flash.state);
		Host.Frames(0.6f);
		Assert.False(flash.enabled);
		Transform flag = First<MoveFromTo>().transform;
		var z = new List<float>();
		// 70 samples at 0.1 s cover 7 s; the flag must pass beyond ±3.5 on both sides but stay
		// within ±4, with 0.001 left for float error, and the message lists the samples.
		for (int i = 0; i < 70; i++) { Host.Frames(0.1f); z.Add(flag.position.z); }
		Assert.True(z.Min() < -3.5f && z.Max() > 3.5f && z.All(v => Math.Abs(v) <= 4.001f), string.Join(" ", z));
	}
}
