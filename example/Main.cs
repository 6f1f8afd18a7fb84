// The example: the engine's part. It builds the level select and a chase on the engine stand-in, then runs
// a command a line from standard input and prints the state after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Keeps the level select, enemy and seen flag of the last Build in static fields, so Command,
/// State and the tests all act on the same objects.
/// </summary>
public static class Example {
	public static Happy_level level;
	public static EnemyChasing enemy;
	public static seen seen;
	const float frameSeconds = 0.02f;

	static void Main (string[] args) {
		// The first argument is the reached level progress; with no argument the build starts at
		// 0.
		Build (args.Length > 0 ? int.Parse (args [0]) : 0);
		Console.WriteLine (State ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Command (line);
			Console.WriteLine (State ());
		}
	}

	public static void Build (int progress) {
		// Clearing first drops the objects, coroutines and prefs of any earlier build, so repeated
		// builds start alike.
		Engine.Clear ();
		PlayerPrefs.SetInt ("glob_level", progress);
		GameObject screen = new GameObject ("level select");
		screen.AddComponent<AudioSource> ();
		level = screen.AddComponent<Happy_level> ();
		level.panal = new GameObject ("panal");
		level.hideimg = new GameObject ("hideimg");
		level.lck = Enumerable.Range (1, 10).Select (i => new GameObject ("lock " + i)).ToArray ();
		level.button_sound = new AudioClip ();

		GameObject player = new GameObject ("player");
		// (6, 0, 8) is 10 units from the enemy, which starts at the origin.
		player.transform.position = new Vector3 (6, 0, 8);
		new GameObject ("game manager").AddComponent<Gamemanager> ().players = new GameObject[] { player };
		GameObject foe = new GameObject ("enemy");
		enemy = foe.AddComponent<EnemyChasing> ();
		enemy.players = player.transform;
		enemy.speed = 2;
		seen = foe.AddComponent<seen> ();
		seen.anim = foe.AddComponent<Animator> ();
		// One frame runs every Start before the first command.
		Engine.Frame (frameSeconds);
	}

	public static void Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// Every word after the first must parse as an invariant-culture number, or this throws.
		float[] numbers = words.Skip (1).Select (w => float.Parse (w, CultureInfo.InvariantCulture)).ToArray ();
		if (words [0] == "mouse" || words [0] == "touch") {
			// A swipe takes four numbers, start x y then end x y; the press and the release each
			// get a frame of their own.
			Press (words [0] == "touch", TouchPhase.Began, numbers [0], numbers [1]);
			Press (words [0] == "touch", TouchPhase.Ended, numbers [2], numbers [3]);
		} else if (words [0] == "see") {
			seen.chase = true;
		} else if (words [0] == "wait") {
			// Seconds are rounded to whole 0.02 s frames: wait 0.8 runs 40 frames, and anything
			// under 0.01 runs none.
			for (int i = (int) Math.Round (numbers [0] / frameSeconds); i > 0; i--) Engine.Frame (frameSeconds);
		} else {
			// Any other word names a public Happy_level method, matched by exact case, such as
			// Next or L3, and is called with no arguments.
			MethodInfo click = typeof(Happy_level).GetMethod (words [0]);
			if (click == null) Console.Error.WriteLine ("unknown command: " + line);
			else click.Invoke (level, null);
		}
	}

	static void Press (bool touch, TouchPhase phase, float x, float y) {
		// The mouse reports a touch too, as the engine does by default.
		if (touch) Input.touches = new Touch[] { new Touch { phase = phase, position = new Vector2 (x, y) } };
		// Down is set only in the press frame and up only in the release frame; Frame clears both
		// afterwards.
		Input.mousePosition = new Vector3 (x, y);
		Input.mouseDown = phase == TouchPhase.Began;
		Input.mouseUp = !Input.mouseDown;
		Engine.Frame (frameSeconds);
	}

	public static string State () {
		Vector3 at = enemy.transform.position;
		// Locks are listed by number from 1, so lck[0] is lock 1.
		return FormattableString.Invariant ($"panel x {level.panal.transform.position.x:0.##} | hideimg {(level.hideimg.activeSelf ? "shown" : "hidden")} | locks shown {string.Join (" ", Enumerable.Range (1, 10).Where (i => level.lck [i - 1].activeSelf))} | Level {PlayerPrefs.GetInt ("Level")} | loaded {Application.loadedLevelName ?? "none"} | enemy ({at.x:0.##}, {at.y:0.##}, {at.z:0.##}) brun {seen.anim.GetBool ("brun")}");
	}
}
