/*
 * Plays a phrase animation on score or on round start, as chosen by showTime. If a Text is
 * assigned, it first fills that Text with a random entry from randomPhrases in upper case.
 */
using UnityEngine;
using UnityEngine.UI;

public class Phrases : MonoBehaviour {

	public enum ShowTime {
		OnScore,
		StartRound,
		OnceOnStartRound
	}

	public ShowTime showTime;
	public Text text;
	public string[] randomPhrases;
	
	private Animator anim;

	private void Start () {
		anim = GetComponent<Animator>();

		if (showTime == ShowTime.OnScore)
			GameManager.onScore.AddListener(Show);
		else if (showTime == ShowTime.StartRound || showTime == ShowTime.OnceOnStartRound)
			GameManager.startRound.AddListener(Show);
	}

	private void Show () {
		if (text)
			text.text = randomPhrases[Random.Range(0, randomPhrases.Length)].ToUpper();

		anim.Play("Default");

		// OnceOnStartRound unsubscribes after the first show, so only the first round start
		// triggers it.
		if (showTime == ShowTime.OnceOnStartRound)
			GameManager.startRound.RemoveListener(Show);
	}
}
