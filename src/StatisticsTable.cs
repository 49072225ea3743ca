/*
 * Builds a statistics table each time the object is enabled. The first column sums every loaded
 * team's totals under the name ALL, followed by up to maxTeamsCount columns for the best teams in
 * TopTeam order. OnDisable destroys all created columns, so re-enabling starts from an empty
 * parent.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class StatisticsTable : MonoBehaviour
{
	public GameObject teamColumn;
	public Transform teamColumnParent;
	public int maxTeamsCount = 5;

	List<Team> teams;
	List<GameObject> columns = new List<GameObject> ();

	// Use this for initialization
	void Awake ()
	{
		teams = new List<Team>(Resources.LoadAll<Team>("Teams"));
	}

	void OnEnable ()
	{
		DisplayStatistics();
	}
	
	void DisplayStatistics ()
	{
		// A throwaway Team on its own GameObject carries the sums; it is destroyed once its column
		// has been filled.
		Team totalTeam = new GameObject().AddComponent<Team>();
		totalTeam.teamName = "ALL";
		totalTeam.shortName = "ALL";
		totalTeam.ResetStatistics();
		foreach (Team team in teams)
		{
			totalTeam.TotalChampionships += team.TotalChampionships;
			totalTeam.Total1stPlaces += team.Total1stPlaces;
			totalTeam.Total2ndPlaces += team.Total2ndPlaces;
			totalTeam.Total3rdPlaces += team.Total3rdPlaces;
			totalTeam.TotalKicks += team.TotalKicks;
			totalTeam.TotalGoals += team.TotalGoals;
			totalTeam.TotalHits += team.TotalHits;
		}
		TeamStatistics totalColumn = CreateTeamColumn ();
		totalColumn.DisplayStatistics (totalTeam);
		Destroy(totalTeam.gameObject);

		teams.Sort (new TopTeam ());
		for (int i = 0; i < maxTeamsCount; i++)
		{
			// Teams are sorted by championships descending, so the first team with none ends the
			// list.
			if (teams [i].TotalChampionships == 0) break;
			TeamStatistics column = CreateTeamColumn ();
			column.DisplayStatistics (teams [i]);
		}
	}

	TeamStatistics CreateTeamColumn ()
	{
		GameObject column = Instantiate(teamColumn);
		column.transform.SetParent(teamColumnParent, false);
		columns.Add(column);

		return column.GetComponent<TeamStatistics>();
	}

	void OnDisable ()
	{
		foreach (GameObject c in columns)
		{
			Destroy(c);
		}
		columns.Clear();
	}


	/// <summary>
	/// Orders teams from best to worst by comparing each statistic descending in turn; a tie on all
	/// of them falls back to shortName ascending. E.g. two teams with 3 championships each are
	/// split by their 1st places.
	/// </summary>
	class TopTeam : IComparer<Team>
	{
		public int Compare (Team a, Team b)
		{
			int result = b.TotalChampionships.CompareTo (a.TotalChampionships);

			if (result == 0)
			{
				result = b.Total1stPlaces.CompareTo (a.Total1stPlaces);
			}

			if (result == 0)
			{
				result = b.Total2ndPlaces.CompareTo (a.Total2ndPlaces);
			}

			if (result == 0)
			{
				result = b.Total3rdPlaces.CompareTo (a.Total3rdPlaces);
			}

			if (result == 0)
			{
				result = b.TotalKicks.CompareTo (a.TotalKicks);
			}

			if (result == 0)
			{
				result = b.TotalGoals.CompareTo (a.TotalGoals);
			}

			if (result == 0)
			{
				result = b.TotalHits.CompareTo (a.TotalHits);
			}

			if (result == 0)
			{
				result = a.shortName.CompareTo (b.shortName);
			}

			return result;
		}
	}
}
