/*
 * Plays the game through Program with console output captured, so sounds, particles and log lines
 * become text the tests search. Each test gets its own temporary PlayerPrefs file. It also resets
 * the static fields of Player, Star and BestTime before loading level 0, since a level load leaves
 * statics alone. Tests advance time with Program.step and read craft positions, balls and screen
 * lines. hit forces a collision by putting a craft on a ball.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the game through the scene the example builds, with the branches its rules rest on.
/// </summary>
public class GameTests
{
	StringWriter log = new StringWriter ();

	public GameTests () {
		// Redirected before start, so output from Awake and Start is captured too.
		Console.SetOut (log);
		// A fresh file keeps saved best times from leaking between tests.
		PlayerPrefs.path = Path.GetTempFileName ();
		Player.dir = 0;
		Star.roundOver = false;
		Star.spdMult = 1;
		BestTime.bestTime = 0;
		Program.start ();
	}

	static Vector3[] crafts () {
		return GameObject.FindGameObjectsWithTag ("Player").Select (p => p.transform.position).ToArray ();
	}

	/// Puts the first craft and a still ball at (x, 0) and runs a frame.
	static void hit (float x) {
		GameObject.FindGameObjectsWithTag ("Player") [0].transform.position = new Vector3 (x, 0, 0);
		Program.game.GetComponent<StarManager> ().createStar (new Vector3 (x, 0, 0), 0, 1);
		// 0.01 s rounds to one frame (0.6 → 1), and that frame's collision check runs after
		// Update.
		Program.step ("0.01");
	}

	[Fact]
	public void startSpawnsCraftsShowsBestAndCountsTime () {
		// The constructor already loaded the level, so the best time is set and the level loaded
		// again.
		BestTime.bestTime = 2.5f;
		Program.start ();
		Assert.Equal (new[] { new Vector3 (-12, 0, 0), new Vector3 (12, 0, 0) }, crafts ());
		Assert.Contains ("| Time 0.50 | Best 2.50 |", Program.step ("0.5"));
	}

	[Fact]
	public void craftsBounceBetweenTheLines () {
		Program.step ("1");
		// After 60 frames each craft should sit at y = 16/15.
		Assert.All (crafts (), c => Assert.Equal (38 / 15f - 22 / 15f, c.y, 0.001));
	}

	[Fact]
	public void steeringIsClampedKeepsGoingAndWraps () {
		Program.step ("0.5 1");
		float x = crafts () [0].x;
		Program.step ("0.5 1");
		Program.step ("0.5");
		// One more half second with no steering still moves the first craft, 6 in all from x.
		Assert.Equal (x + 6, crafts () [0].x, 0.001);
		Assert.Equal (crafts () [0].x - 3.35, crafts () [1].x, 0.001);
	}

	[Fact]
	public void wavesOfOneColourCloseInAndExpire () {
		// 0.35 s is 21 frames; every ball shows the same sprite name.
		Assert.Matches (@"balls \d+ \(ball[1-7]\)$", Program.step ("0.35"));
		Star[] first = Program.balls ();
		float[] xs = first.Select (s => Mathf.Abs (s.transform.position.x)).ToArray ();
		Assert.All (xs, x => Assert.InRange (x, 9.9, 22));
		Program.step ("2");
		Assert.Equal (2, Regex.Matches (log.ToString (), "Created").Count);
		// Each first-wave ball has moved 1.7 closer to the centre in those 2 s.
		Assert.All (first.Zip (xs), p => Assert.Equal (p.Second - 1.7, Mathf.Abs (p.First.transform.position.x), 0.001));
		Program.step ("8.1");
		Assert.Empty (first.Intersect (Program.balls ()));
	}

	[Fact]
	public void nearHitEndsRoundAndRestarts () {
		Program.step ("1");
		hit (8);
		Assert.False (Star.roundOver);
		hit (0);
		Assert.Matches (@"sound: boom\nparticles at \(0\.00, -0\.07\) in colour \(0\.5, 0\.5, 1\)", log.ToString ());
		// spdMult drops to 0 at the hit; 0.4 s later both crafts are hidden and it is 3.
		Assert.Equal (0, Star.spdMult);
		Assert.Equal (2, Regex.Matches (Program.step ("0.4"), "hidden").Count);
		Assert.Equal (3, Star.spdMult);
		// One second later the time has restarted below 0.1.
		Assert.Matches (@"\| Time 0\.0\d \|", Program.step ("1"));
		Assert.Equal (new[] { -12f, 12f }, crafts ().Select (c => c.x));
	}

	[Fact]
	public void hitInABallsLastSecondsStillRestarts () {
		Program.game.GetComponent<StarManager> ().createStar (new Vector3 (0, 0, 0), 0, 1);
		Program.step ("9");
		GameObject.FindGameObjectsWithTag ("Player") [0].transform.position = new Vector3 (0, 0, 0);
		Program.step ("1.4");
		Assert.False (Star.roundOver);
	}

	[Fact]
	public void beatenBestIsShownSavedAndLoadedAgain () {
		Program.step ("1");
		hit (0);
		// 60 frames from step plus 1 from hit give 61/60 ≈ 1.02 seconds.
		Assert.Equal (61 / 60f, PlayerPrefs.GetFloat ("best"), 0.001);
		Assert.Contains ("| Best 1.02 |", Program.step ("esc"));
	}

	[Fact]
	public void timeBelowBestChangesNothing () {
		// The best is set both in the file and in the static before restarting.
		PlayerPrefs.SetFloat ("best", 5);
		BestTime.bestTime = 5;
		Program.start ();
		Program.step ("1");
		hit (0);
		Assert.Contains ("| Best 5.00 |", Program.step ("0.1"));
		Assert.Equal (5, PlayerPrefs.GetFloat ("best"));
	}

	[Fact]
	public void escapeLoadsTheSceneAfresh () {
		Program.step ("3 1");
		Program.step ("esc");
		// Escape reloads level 0: crafts back at ±12, no balls, and the time counts from zero.
		Assert.Equal (new[] { new Vector3 (-12, 0, 0), new Vector3 (12, 0, 0) }, crafts ());
		Assert.Empty (Program.balls ());
		Assert.Contains ("| Time 0.50 |", Program.step ("0.5"));
	}
}
