/*
 * Counts baskets: when something enters this object's trigger, the score text is parsed, raised by
 * one and written back, a static tally rises, and a clip plays at the basket. A plain collision
 * only plays the attached sound.
 */
using UnityEngine;

public class Basket : MonoBehaviour {
	public GameObject score;
	public static int playerScore;
	public AudioClip basket;

	void OnCollisionEnter() {
		GetComponent<AudioSource>().Play ();
		Debug.Log ("ON COLLISION SCORE " + score.GetComponent<GUIText>().text);
		int parsedScore = int.Parse (score.GetComponent<GUIText>().text);
		score.GetComponent<GUIText> ().text = parsedScore.ToString();
	}

	void OnTriggerEnter() {
		// int.Parse throws if the text is not a whole number.
		int parsedScore = int.Parse (score.GetComponent<GUIText>().text);
		parsedScore += 1;
		playerScore += 1;
		score.GetComponent<GUIText> ().text = parsedScore.ToString();
		Debug.Log ("ON TRIGGER SCORE " + score.GetComponent<GUIText>().text);
		AudioSource.PlayClipAtPoint (basket, this.transform.position);
	}
}
