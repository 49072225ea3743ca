/*
 * Fills the game-over score and best-score labels once, on Start, from GameManager's static
 * values.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverStats : MonoBehaviour
{

	public Text scores;
	public Text best;

	// Use this for initialization
	void Start ()
	{
		scores.text = GameManager.Scores.ToString();
		best.text = GameManager.BestScores.ToString();
	}
}
