// The engine's part, which Unity does from a scene: the court, the fixed steps, the ball's fall.
using System;
using UnityEngine;

public static class Game {
	public static GameObject shootGO, arrow, shots, score, hoop;

	/// <summary>
	/// Sends Start only after Shoot's fields are set; each call builds a fresh scene with the score
	/// text at 0.
	/// </summary>
	public static void Build () {
		// A new scene holds no ball of the last one.
		GameObject.Destroy (GameObject.Find ("Ball(Clone)"));
		shootGO = new GameObject ("Shoot");
		shootGO.AddComponent<AudioSource> ();
		Shoot shoot = shootGO.AddComponent<Shoot> ();
		shoot.ball = new GameObject ("Ball");
		shoot.ball.AddComponent<Rigidbody> ();
		shoot.arrow = arrow = new GameObject ("Arrow");
		arrow.AddComponent<Renderer> ();
		shoot.availableShotsGO = shots = new GameObject ("Shots");
		shots.AddComponent<GUIText> ();
		shoot.gameOver = new GameObject ("GameOver");
		shoot._text = new UnityEngine.UI.Text ();
		hoop = new GameObject ("Basket");
		hoop.transform.position = new Vector3 (0.0f, 12.0f, 80.0f);
		hoop.AddComponent<AudioSource> ();
		hoop.AddComponent<Basket> ().score = score = new GameObject ("Score");
		score.AddComponent<GUIText> ().text = "0";
		shootGO.SendMessage ("Start");
	}

	public static void Step () {
		shootGO.SendMessage ("FixedUpdate");
		GameObject ball = GameObject.Find ("Ball(Clone)");
		if (ball == null) {
			return;
		}
		Rigidbody body = ball.GetComponent<Rigidbody> ();
		// Gravity changes velocity for a 0.02 s step before position moves with the new velocity;
		// a z speed of 40 moves the ball 0.8.
		body.velocity += Physics.gravity * 0.02f;
		Vector3 from = ball.transform.position;
		Vector3 to = ball.transform.position = from + body.velocity * 0.02f;
		Vector3 h = hoop.transform.position;
		float off = Math.Abs (to.z - h.z);
		// Only a downward pass through the hoop's height within 8 in z counts, x unchecked: z 83
		// is 3 off and scores, z 86 is 6 off and hits the rim.
		if (from.y >= h.y && to.y < h.y && off <= 8.0f) {
			hoop.SendMessage (off <= 4.0f ? "OnTriggerEnter" : "OnCollisionEnter");
		}
	}

	public static void Main (string[] args) {
		Build ();
		foreach (string arg in args) {
			shootGO.GetComponent<Shoot> ().SetJavaLog (arg);
		}
		while (Application.isPlaying) {
			// Fire1 stays held only for the step in which Enter was read, one throw per press.
			Input.held.Clear ();
			if (Console.KeyAvailable && Console.ReadKey (true).Key == ConsoleKey.Enter) {
				Input.held.Add ("Fire1");
			}
			Step ();
			Console.Write ("\rShots: " + shots.GetComponent<GUIText> ().text + "  Score: " + score.GetComponent<GUIText> ().text + " ");
			// Matches the 0.02 s step to real time.
			System.Threading.Thread.Sleep (20);
		}
	}
}
