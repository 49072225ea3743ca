/*
 * Lets the player pick a team from the Team assets under Resources/Teams, stepping through them in
 * alphabetical order of teamName with wraparound. The choice lives in the static currentTeam. It
 * is saved to PlayerPrefs on each change and restored in Awake, falling back to the alphabetically
 * first name. Kit textures are written to shared shirt and shorts materials.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class TeamSelection : MonoBehaviour {

	public Text teamName;
	public Image teamFlag;
	public Text teamNumber;

	public Material tShirt;
	public Material shorts;
	public Material opponentTShirt;
	public Material opponentShorts;

	List<Team> teams;
	List<string> teamNames;
	public static Team currentTeam;

	const string teamKey = "PlayerTeam";
	
	void Awake ()
	{
		teams = new List<Team> ();
		teams.AddRange (Resources.LoadAll<Team> ("Teams"));

		teamNames = new List<string> ();
		foreach (Team team in teams)
		{
			teamNames.Add (team.teamName);
		}
		teamNames.Sort ();

		if (!LoadTeam ())
		{
			currentTeam = GetTeam (teamNames [0]);
		}

		DisplayTeam ();
	}

	public void Restart ()
	{
		DeleteTeam ();
		teamName.text = currentTeam.teamName;
		gameObject.SetActive (true);
	}

	public void NextTeam()
	{
		ChangeTeam(ChangeDirection.Next);
	}

	public void PrevTeam()
	{
		ChangeTeam(ChangeDirection.Previous);
	}

	void ChangeTeam (ChangeDirection change)
	{
		// Positions come from the sorted name list; e.g. with 8 teams, Next from index 7 wraps to
		// 0 and Previous from 0 goes to 7.
		int index = teamNames.IndexOf (currentTeam.teamName);
		if (change == ChangeDirection.Next)
		{
			index++;
			index %= teamNames.Count;
		}
		else if (change == ChangeDirection.Previous)
		{
			index--;
			if (index < 0)
			{
				index = teamNames.Count - 1;
			}
		}
		currentTeam = GetTeam (teamNames [index]);
		DisplayTeam ();
		SaveTeam ();
	}
	
	void SaveTeam ()
	{
		PlayerPrefs.SetString (teamKey, currentTeam.teamName);
	}

	bool LoadTeam ()
	{
		// The result reports only that the key exists; currentTeam is whatever GetTeam returns for
		// the stored name.
		bool hasValue = PlayerPrefs.HasKey(teamKey);
		if (hasValue)
		{
			string teamName = PlayerPrefs.GetString(teamKey);
			currentTeam = GetTeam(teamName);
		}
		return hasValue;
	}

	Team GetTeam (string teamName)
	{
		foreach (Team team in teams)
		{
			if (team.teamName == teamName) return team;
		}

		return null;
	}

	void DeleteTeam()
	{
		PlayerPrefs.DeleteKey(teamKey);
	}
	
	void DisplayTeam ()
	{
		teamName.text = currentTeam.teamName.ToUpper();
		teamFlag.sprite = currentTeam.flag;
		// Shows a 1-based position; e.g. the third name alphabetically out of 8 reads 3/8.
		teamNumber.text = (teamNames.IndexOf (currentTeam.teamName) + 1) + "/" + teams.Count;
		tShirt.mainTexture = currentTeam.tShirt;
		shorts.mainTexture = currentTeam.shorts;
	}

	public void ChangeFormForChampionship()
	{
		tShirt.mainTexture = Championship.playersTeam.tShirt;
		shorts.mainTexture = Championship.playersTeam.shorts;
		opponentTShirt.mainTexture = Championship.opponentTeam.tShirt;
		opponentShorts.mainTexture = Championship.opponentTeam.shorts;
	}

	public void RandomOpponent ()
    {
		// A copy is taken so that removing the player's team leaves teams intact. Random.Range
		// with int arguments excludes the upper bound, so every remaining team can be picked.
		List<Team> all = teams.GetRange(0, teams.Count);
		all.Remove(Championship.playersTeam);
		Team newOpponent = all[UnityEngine.Random.Range(0, all.Count)];
		opponentTShirt.mainTexture = newOpponent.tShirt;
		opponentShorts.mainTexture = newOpponent.shorts;
    }

	enum ChangeDirection
    {
		Next,
		Previous
	}
}
