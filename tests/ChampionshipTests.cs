/*
 * Championship tests choose a group, play or report results, and then read stage, tables and
 * totals from the static Championship state and the panel's text cells. Result skips play by
 * handing a result to Championship, then reloads the menu and goes on to the next match, so each
 * call moves the championship forward by one match. Statistics and team selection are read from
 * their own panels.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChampionshipTests : Play
{
	/// <summary>
	/// Reads the Text of the given child of a row, so column 0 is the team name.
	/// </summary>
	static string Cell(string row, int column) { return Find(row).transform.GetChild(column).GetComponent<Text>().text; }

	/// <summary>The player's result as the game hands it on, then back in the menu to the next match.</summary>
	static void Result(MatchResult result)
	{
		// The result is stored before the menu reload, so the championship panel built there
		// already includes it.
		Championship.SetPlayersMatch(result);
		Engine.LoadNow(1);
		Tap("championship");
		Tap("nextMatch");
	}

	static void SelectGroup(string group)
	{
		Tap("championship");
		Tap(group);
	}

	[Fact]
	public void WinningEveryMatchMakesTheChampion()
	{
		SelectGroup("group2");
		// Group "group2" becomes teamGroup 1.
		Assert.Equal(1, Championship.playersTeam.teamGroup);
		Tap("play");
		// Five kicks at the goal's centre give five goals.
		for (int i = 0; i < 5; i++) Kick(0, 0);
		Assert.Equal(5, Championship.playersTeam.TotalGoals);
		Tap("menu");
		Tap("championship");
		Assert.NotNull(Find("next"));
		// The player's team sits in row team1 or team2, with its name shown upper-case.
		string row = new[] { "team1", "team2" }.First(r => Cell(r, 0) == Championship.playersTeam.teamName.ToUpper());
		Assert.Equal("3", Cell(row, 5));
		Assert.Equal("0", Cell("team4", 5));
		Tap("next");
		// After the group win, six more wins reach stage 5 with result1 and count one championship
		// and one first place.
		for (int i = 0; i < 6; i++) Result(MatchResult.Win);
		Assert.Equal(5, Championship.currentStage);
		Assert.NotNull(Find("result1"));
		Assert.Equal(1, Championship.playersTeam.TotalChampionships);
		Assert.Equal(1, Championship.playersTeam.Total1stPlaces);
	}

	[Fact]
	public void LossInThePlayoffsEndsItAndRestartBringsTheTeamsBack()
	{
		SelectGroup("group8");
		// Three wins leave stage 1 with the round of 16 shown; one loss there jumps to stage 5
		// with result4.
		for (int i = 0; i < 3; i++) Result(MatchResult.Win);
		Assert.Equal(1, Championship.currentStage);
		Assert.NotNull(Find("playoff16"));
		Result(MatchResult.Lose);
		Assert.Equal(5, Championship.currentStage);
		Assert.NotNull(Find("result4"));
		Assert.Null(Find("TeamSelection"));
		Assert.Equal(0, Championship.playersTeam.Total1stPlaces + Championship.playersTeam.Total3rdPlaces);
		Tap("restartChampionship");
		Assert.Null(Find("result4"));
		Assert.NotNull(Find("TeamSelection"));
		// Restarting also clears the saved team choice.
		Assert.False(PlayerPrefs.HasKey("PlayerTeam"));
	}

	[Fact]
	public void StatisticsSumAllTeamsAndOrderTheTopByChampionships()
	{
		Team[] teams = Resources.LoadAll<Team>("Teams");
		Team spain = teams.First(t => t.shortName == "ESP"), brazil = teams.First(t => t.shortName == "BRA");
		// Totals are written straight onto the loaded Team assets before the statistics panel
		// reads them.
		spain.TotalChampionships = 1;
		spain.TotalGoals = 7;
		brazil.TotalChampionships = 2;
		Tap("statistics");
		string[] columns = Find("StatisticsPanel").transform.Cast<Transform>().Where(t => t.name == "column").Select(Column).ToArray();
		// The ALL column sums all teams (3 championships, 7 goals), the columns are ordered by
		// championships, and BRA, whose goals weren't set, shows "-".
		Assert.Equal(new[] { "ALL 3 7", "BRA 2 -", "ESP 1 7" }, columns);
	}

	static string Column(Transform column)
	{
		TeamStatistics s = column.GetComponent<TeamStatistics>();
		return s.shortName.text + " " + s.totalChampionships.text + " " + s.totalGoals.text;
	}

	[Fact]
	public void TeamSelectionWrapsAndIsRemembered()
	{
		// Next from the first team gives AUSTRALIA (2/32); two steps back wrap to USA (32/32), and
		// a reload keeps USA as the choice.
		Tap("nextTeam");
		Assert.Equal("AUSTRALIA", Text("teamName"));
		Assert.Equal("2/32", Text("teamNumber"));
		Assert.Equal("AUS shirt", Scenes.kit[0].mainTexture.name);
		Tap("prevTeam");
		Tap("prevTeam");
		Assert.Equal("USA", Text("teamName"));
		Assert.Equal("32/32", Text("teamNumber"));
		Engine.LoadNow(1);
		Assert.Equal("USA", Text("teamName"));
		Assert.Equal("USA", TeamSelection.currentTeam.teamName);
	}
}
