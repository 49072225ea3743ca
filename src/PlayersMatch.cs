/*
 * Shows the player's team and the current opponent side by side, each with a win or lose badge
 * derived from the last recorded player match.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayersMatch : MonoBehaviour
{
	public Text playersName;
	public Image playersFlag;
	public Image playersResult;
	[Space]
	public Text opponentName;
	public Image opponentFlag;
	public Image opponentResult;
	[Space]
	public Sprite win;
	public Sprite lose;
	
	void Awake ()
	{
		DisplayMatch();
	}
	
	public void DisplayMatch()
	{
		MatchResult matchResult = Championship.lastPlayersMatch;
		Debug.Log(matchResult);

		DisplayTeam(Championship.playersTeam, playersName, playersFlag, playersResult, matchResult);

		// The opponent's badge mirrors the player's: Win and Lose swap, and None stays None, which
		// hides both badges.
		if (matchResult == MatchResult.Win)
        {
			matchResult = MatchResult.Lose;
		}
		else if (matchResult == MatchResult.Lose)
        {
			matchResult = MatchResult.Win;
		}

		DisplayTeam(Championship.opponentTeam, opponentName, opponentFlag, opponentResult, matchResult);
	}

	void DisplayTeam (Team team, Text name, Image flag, Image result, MatchResult matchResult)
	{
		// With no team, the slot keeps its previous name and flag; with no result image, only name
		// and flag are set.
		if (team == null)
		{
			return;
		}
		name.text = team.teamName.ToUpper();
		flag.sprite = team.flag;
		if (result == null)
        {
			return;
        }
		result.gameObject.SetActive(true);
		if (matchResult == MatchResult.Win)
		{
			result.sprite = win;
		}
		else if (matchResult == MatchResult.Lose)
		{
			result.sprite = lose;
		}
		else
			result.gameObject.SetActive(false);
	}
}
