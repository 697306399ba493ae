/*
 * Plays the game through Game.Step, holding Fire1 for a single step to throw and running 200 steps
 * to land a ball, then checks arrow, shots, score and game end. Each test calls Game.Build first
 * because the scene lives in static objects. Basket.playerScore is not reset, so scoring is
 * checked against its value before.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class GameTests {
	static GameObject Ball () => GameObject.Find ("Ball(Clone)");
	static string Text (GameObject go) => go.GetComponent<GUIText> ().text;

	static void Throw () {
		Input.held.Add ("Fire1");
		Game.Step ();
		Input.held.Clear ();
	}

	/// <summary>
	/// 200 steps are 4 s of game time.
	/// </summary>
	static void Land () {
		for (int i = 0; i < 200; i++) {
			Game.Step ();
		}
	}

	[Fact]
	public void ArrowMovesAndTurnsBackAtTheEnds () {
		Game.Build ();
		float[] want = { 0.4f, 4.4f, -4.8f, -4.4f };
		int[] at = { 1, 12, 35, 36 };
		for (int step = 1, i = 0; i < at.Length; step++) {
			Game.Step ();
			if (step == at[i]) {
				Assert.Equal (want[i++], Game.arrow.transform.position.x, 3);
			}
		}
	}

	[Fact]
	public void ThrowTakesAShotWithTheArrowImpulseAndOneBallAtATime () {
		Game.Build ();
		Throw ();
		Assert.Equal (26 + 0.4 - 0.4, Ball ().GetComponent<Rigidbody> ().velocity.y, 3);
		// The second Throw comes while the first ball still flies, so the shot count must not drop
		// again.
		Throw ();
		Assert.Equal ("2", Text (Game.shots));
	}

	[Fact]
	public void HoopScoresABallThroughItAndNotARimHit () {
		Game.Build ();
		int before = Basket.playerScore;
		// This extra step moves the arrow before the throw, so the ball misses and only the
		// rebuilt, unstepped throw scores.
		Game.Step ();
		Throw ();
		Land ();
		Assert.Equal ("0", Text (Game.score));
		Game.Build ();
		Throw ();
		Land ();
		Assert.Equal ("1", Text (Game.score));
		Assert.Equal (before + 1, Basket.playerScore);
	}

	[Fact]
	public void EachThrowStartsFromTheBaseAndTheGameEndsAfterTheLastBallLands () {
		Game.Build ();
		for (int i = 0; i < 3; i++) {
			Assert.True (Game.arrow.GetComponent<Renderer> ().enabled);
			Throw ();
			Assert.Equal (40 + Game.arrow.transform.position.x, Ball ().GetComponent<Rigidbody> ().velocity.z, 3);
			Land ();
		}
		Assert.False (Game.arrow.GetComponent<Renderer> ().enabled);
		Assert.True (GameObject.Find ("GameOver(Clone)") != null);
		// The quit comes from a timed call on another thread, so it must land between 1.5 and 2.5
		// s after the last ball.
		Thread.Sleep (1500);
		Assert.True (Application.isPlaying);
		Thread.Sleep (1000);
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void JavaMessageShowsAndHelloWorldGivesFiveShots () {
		Game.Build ();
		Shoot shoot = Game.shootGO.GetComponent<Shoot> ();
		shoot.SetJavaLog ("Hello world");
		Assert.Equal ("Hello world", shoot._text.text);
		Throw ();
		Assert.Equal ("4", Text (Game.shots));
	}

	[Fact]
	public void CallJavaFuncReachesTheActivityOnlyAfterStart () {
		Game.Build ();
		Shoot shoot = Game.shootGO.GetComponent<Shoot> ();
		shoot.CallJavaFunc ("ShowScore", "3");
		Assert.Equal ("ShowScore is Called with param 3", shoot.strLog);
		Shoot.GetInstance ().CallJavaFunc ("ShowScore", "3");
		Assert.Equal (" is null", Shoot.GetInstance ().strLog);
		Assert.Same (Shoot.GetInstance (), Shoot.GetInstance ());
	}
}
