/*
 * Shows one playoff slot: the team's short name, coloured for the player's team, its flag, and a
 * win or lose badge.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamInPlayoff : MonoBehaviour {
    public Text teamName;
    public Image teamFlag;
    public Image teamResult;

    public Sprite win;
    public Sprite lose;
    public Color playerTeamText = Color.blue;
    public Color otherTeamText = Color.black;

    public void DisplayTeam(Team team) {
        teamName.text = team.shortName;
        if (team == Championship.playersTeam) {
            teamName.color = playerTeamText;
        }
        else {
            teamName.color = otherTeamText;
        }
        teamFlag.sprite = team.flag;

        teamResult.gameObject.SetActive(true);

        // Win is checked first, so a team with both counts shows win; with neither, the badge is
        // hidden.
        if (team.win > 0) {
            teamResult.sprite = win;
        }
        else if (team.lose > 0) {
            teamResult.sprite = lose;
        }
        else {
            teamResult.gameObject.SetActive(false);
        }
    }
}
