/*
 * Copies the championship player's team name and flag into its fields once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayersTeam : MonoBehaviour {

    public Text teamName;
    public Image flag;

    private void Start() {
        teamName.text = Championship.playersTeam.teamName;
        flag.sprite = Championship.playersTeam.flag;
    }
}
