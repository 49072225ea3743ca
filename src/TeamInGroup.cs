/*
 * Fills one group-table row with a team's name, flag and record, and colours its texts to mark the
 * player's team.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamInGroup : MonoBehaviour {
    public Text teamName;
    public Image flag;
    public Text games;
    public Text win;
    public Text lose;
    public Text scores;
    public Text place;

    public Color playersTeamText = Color.blue;
    public Color otherTeamText = Color.black;

    public void DisplayStats(Team team) {
        teamName.text = team.teamName.ToUpper();
        flag.sprite = team.flag;
        games.text = team.games.ToString();
        win.text = team.win.ToString();
        lose.text = team.lose.ToString();
        scores.text = team.scores.ToString();
        // Place is the row's position among its siblings plus one, so rows must already be ordered
        // by standing; the first child shows 1.
        place.text = (transform.GetSiblingIndex() + 1).ToString();

        var color = team == Championship.playersTeam ? playersTeamText : otherTeamText;
        SetColor(color, teamName, games, win, lose, scores, place);
    }

    private void SetColor(Color c, params Text[] text) {
        foreach (var t in text) {
            t.color = c;
        }
    }
}
