/*
 * Writes a team's lifetime totals into seven labels, with the short name and flag applied only
 * when their fields are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamStatistics : MonoBehaviour {

    public Text shortName;
    public Image flag;

    public Text totalChampionships;
    public Text total1stPlaces;
    public Text total2ndPlaces;
    public Text total3rdPlaces;
    public Text totalKicks;
    public Text totalGoals;
    public Text totalHits;

    public void DisplayStatistics(Team team) {
        if (shortName != null) {
            shortName.text = team.shortName;
        }

        // A team without a flag leaves the previous sprite in place.
        if (flag != null && team.flag != null) {
            flag.sprite = team.flag;
        }

        totalChampionships.text = Format(team.TotalChampionships);
        total1stPlaces.text = Format(team.Total1stPlaces);
        total2ndPlaces.text = Format(team.Total2ndPlaces);
        total3rdPlaces.text = Format(team.Total3rdPlaces);
        totalKicks.text = Format(team.TotalKicks);
        totalGoals.text = Format(team.TotalGoals);
        totalHits.text = Format(team.TotalHits);
    }

    private string Format(int value) {
        // Zero is shown as a dash, e.g. 0 championships reads "-", while 3 reads "3".
        if (value == 0) return "-";
        return value.ToString();
    }
}
