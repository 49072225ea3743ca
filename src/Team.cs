/*
 * Keeps a team's look and its running championship counts in fields, and its lifetime totals in
 * PlayerPrefs through Get and Set. ResetStatistics zeroes only the saved totals; games, win, lose
 * and scores keep their values.
 */
using UnityEngine;

public class Team : MonoBehaviour
{
	public string teamName, shortName;
	public Sprite flag;
	public Texture tShirt, shorts;
	public int teamGroup;
	// The running championship; scores are points
	public int games, win, lose, scores;

	public int TotalChampionships { get { return Get("TotalChampionships"); } set { Set("TotalChampionships", value); } }
	public int Total1stPlaces { get { return Get("Total1stPlaces"); } set { Set("Total1stPlaces", value); } }
	public int Total2ndPlaces { get { return Get("Total2ndPlaces"); } set { Set("Total2ndPlaces", value); } }
	public int Total3rdPlaces { get { return Get("Total3rdPlaces"); } set { Set("Total3rdPlaces", value); } }
	public int TotalKicks { get { return Get("TotalKicks"); } set { Set("TotalKicks", value); } }
	public int TotalGoals { get { return Get("TotalGoals"); } set { Set("TotalGoals", value); } }
	public int TotalHits { get { return Get("TotalHits"); } set { Set("TotalHits", value); } }

	public void ResetStatistics()
	{
		TotalChampionships = Total1stPlaces = Total2ndPlaces = Total3rdPlaces = TotalKicks = TotalGoals = TotalHits = 0;
	}

	int Get(string key)
	{
		// The key is teamName followed by the stat name: a team named Red keeps TotalGoals under
		// RedTotalGoals. A key never set reads as 0, and teams that share a name share their
		// totals.
		return PlayerPrefs.GetInt(teamName + key);
	}

	void Set(string key, int value)
	{
		PlayerPrefs.SetInt(teamName + key, value);
	}
}
