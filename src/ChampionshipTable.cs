/*
 * Redraws the championship screen on every stage or player-match change. It fills the group table
 * or the current playoff bracket from GetStage. It toggles the group and next-match panels by
 * whether the player has an opponent and a result. Once the stage passes the last playoff panel,
 * it shows the player's final placement. Result panels are only switched on here, so the restart
 * listener hides them again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChampionshipTable : MonoBehaviour
{
	public Championship championship;
	
	public TeamInGroup[] teamsInGroup;
	public TeamInPlayoff[] teamsInPlayoff1;
	public TeamInPlayoff[] teamsInPlayoff2;
	public TeamInPlayoff[] teamsInPlayoff3;
	public TeamInPlayoff[] teamsInPlayoffFinal;
	
	public GameObject selectGroup;
	public GameObject group;
	public GameObject groupNextMatchButton;
	public GameObject groupPlayButton;
	public GameObject playersNextMatch;
	public GameObject[] playoffs;
	public GameObject[] results;
	
	void Awake ()
	{
		// Both events share one redraw, so a new result within the same stage also refreshes the
		// buttons.
		championship.onStageChanged.AddListener(DisplayStage);
		championship.onPlayersMatchChanged.AddListener(DisplayStage);
		championship.onRestart.AddListener(DisableResults);
	}

	void DisplayStage ()
	{
		Debug.Log(Championship.lastPlayersMatch);
		List<Team> teams = championship.GetStage();
		TeamInPlayoff[] teamsInPlayoff = null;
		if (Championship.currentStage == 0)
		{
			// Teams are read as consecutive blocks of teamsInGroup.Length per group; e.g. with 4
			// rows and teamGroup 2 the rows show teams[8] to teams[11].
			int stageOffset = Championship.playersTeam.teamGroup * teamsInGroup.Length;
			for (int i = 0; i < teamsInGroup.Length; i++)
			{
				teamsInGroup[i].DisplayStats(teams[stageOffset + i]);
			}
			foreach (GameObject p in playoffs)
			{
				p.SetActive(false);
			}
		}
		else if (Championship.currentStage == 1)
		{
			teamsInPlayoff = teamsInPlayoff1;
		}
		else if (Championship.currentStage == 2)
		{
			teamsInPlayoff = teamsInPlayoff2;
		}
		else if (Championship.currentStage == 3)
		{
			teamsInPlayoff = teamsInPlayoff3;
		}
		else if (Championship.currentStage == 4)
		{
			// The final bracket displays only the first two teams of the stage list.
			teams = teams.GetRange(0, 2);
			teamsInPlayoff = teamsInPlayoffFinal;
		}

		if (Championship.opponentTeam == null)
		{
			playersNextMatch.SetActive(false);
			selectGroup.SetActive(true);
		}
		else
		{
			playersNextMatch.SetActive(true);
			selectGroup.SetActive(false);
		}

		if (Championship.lastPlayersMatchStage == 0)
		{
			group.SetActive(true);
			groupPlayButton.SetActive(false);
			groupNextMatchButton.SetActive(false);

			if (Championship.opponentTeam != null)
			{
				if (Championship.lastPlayersMatch == MatchResult.None)
				{
					groupPlayButton.SetActive(true);
				}
				else
				{
					groupNextMatchButton.SetActive(true);
				}
			}
		}
		else if (Championship.currentStage > 0 && Championship.currentStage <= playoffs.Length)
		{
			group.SetActive(false);

			Debug.Log("LastPlayersMatchStage = " + Championship.lastPlayersMatchStage);
			Debug.Log("CurrentStage = " + Championship.currentStage);
			// Stages 1 to playoffs.Length map to playoffs[0] onward, so stage 2 activates
			// playoffs[1].
			playoffs[Championship.currentStage - 1].SetActive(true);
		}

		if (Championship.currentStage > playoffs.Length)
		{
			group.SetActive(false);
			
			foreach (GameObject p in playoffs)
			{
				p.SetActive(false);
			}

			int place = teams.IndexOf(Championship.playersTeam);
			Debug.Log("Place = " + place);

			// The list index maps to a results slot: 0 and 1 stay as they are, 3 becomes slot 2,
			// and a team not found in the list gets slot 3.
			if (place == -1)
			{
				place = 3;
			}
			else if (place == 3)
			{
				place = 2;
			}

			results[place].SetActive(true);
			selectGroup.transform.parent.gameObject.SetActive(false);
		}

		if (teamsInPlayoff != null)
		{
			// teamsInPlayoff must have at least as many entries as the stage has teams.
			for (int i = 0; i < teams.Count; i++)
			{
				teamsInPlayoff[i].DisplayTeam(teams[i]);
			}
		}
	}

	void DisableResults ()
	{
		foreach (GameObject r in results)
		{
			r.SetActive(false);
		}
	}
}
