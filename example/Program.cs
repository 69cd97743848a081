/*
 * Builds a scene of a tagged craft, a spinning ball with a child sprite, and one object carrying
 * the game's managers, registers that builder as level 0 and loads it. Main then reads standard
 * input line by line. step turns each line into a number of 1/60 s frames, with a horizontal axis
 * or an Escape press, and runs Engine.frame that many times. It returns one summary line built
 * from the live scene.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: builds what the scene would hold, registers it as level 0 and runs it a step a
/// line from standard input, printing what the screen shows after each step.
/// </summary>
public class Program
{
	/// <summary>
	/// Reassigned by buildScene on every load of level 0, so read it only after start.
	/// </summary>
	public static GameObject game;

	static void Main () {
		start ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Console.WriteLine (step (line));
	}

	public static void start () {
		// load clears the scene and calls levels[0], so this must be set first;
		// Application.LoadLevel(0) later rebuilds through the same builder.
		Engine.levels = new Action[] { buildScene };
		Engine.load (0);
	}

	static void buildScene () {
		// Only game is added to Engine.objects here; the craft and ball objects stay out of the
		// scene and are only handed to PlayerInit and StarManager.
		GameObject player = new GameObject { tag = "Player" };
		player.AddComponent<Player> ();
		player.AddComponent<Renderer> ();
		player.AddComponent<Collider> ().radius = 0.5f;
		GameObject ball = new GameObject ();
		ball.AddComponent<Star> ().rotSpeed = 90;
		ball.AddComponent<Collider> ().radius = 0.35f;
		GameObject sprite = new GameObject ();
		sprite.AddComponent<tk2dSprite> ();
		// The sprite must be the ball's first child, since screen reads GetChild(0) of every ball.
		sprite.transform.parent = ball.transform;

		game = new GameObject ();
		Engine.objects.Add (game);
		game.AddComponent<PlayerInit> ().player = player;
		game.AddComponent<StarManager> ().starPrefabs = new[] { ball.transform };
		TimeManager time = game.AddComponent<TimeManager> ();
		time.current = new GameObject ().AddComponent<tk2dTextMesh> ();
		time.record = new GameObject ().AddComponent<tk2dTextMesh> ();
		game.AddComponent<AudioManager> ().boom = new AudioClip { name = "boom" };
		game.AddComponent<AudioSource> ();
		game.AddComponent<ParticleManager> ().explosion = game.AddComponent<ParticleSystem> ();
	}

	/// <summary>
	/// Runs one line of input: "SECONDS [AXIS]" or "esc".
	/// </summary>
	public static string step (string line) {
		// For example, "0.5 1" gives seconds 0.5 and axis 1, so Math.Round(30) runs 30 frames.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// seconds starts at one frame's length, so "esc" runs exactly one frame (1/60 × 60 = 1).
		float seconds = Time.deltaTime, axis = 0;
		bool esc = line.Trim () == "esc";
		if (!esc && (words.Length is < 1 or > 2 || !float.TryParse (words [0], out seconds) || words.Length == 2 && !float.TryParse (words [1], out axis)))
			return "cannot read: " + line;
		Input.horizontal = axis;
		// The key stays down for every frame of this step.
		Input.keyDown = esc ? KeyCode.Escape : KeyCode.None;
		for (int i = 0; i < Math.Round (seconds * 60); i++)
			Engine.frame ();
		return screen ();
	}

	public static Star[] balls () {
		// Templates never enter Engine.objects, so only balls in the scene are counted.
		return Engine.objects.Select (o => o.GetComponent<Star> ()).Where (s => s != null).ToArray ();
	}

	static string screen () {
		TimeManager time = game.GetComponent<TimeManager> ();
		var crafts = GameObject.FindGameObjectsWithTag ("Player").Select (p => string.Format ("({0:0.00}, {1:0.00}{2})", p.transform.position.x, p.transform.position.y, p.GetComponent<Renderer> ().enabled ? "" : " hidden"));
		Star[] stars = balls ();
		var sprites = stars.Select (s => s.transform.GetChild (0).GetComponent<tk2dSprite> ().spriteName).Distinct ();
		// shown stays null until a Commit, which prints as an empty field.
		return string.Format ("t={0:0.00} | {1} | {2} | crafts {3} | balls {4} ({5})", Time.time, time.current.shown?.Replace ('\n', ' '), time.record.shown?.Replace ('\n', ' '), string.Join (" ", crafts), stars.Length, string.Join (", ", sprites));
	}
}
