// The example host: builds the scene "Rope" in code, as the Unity editor's scene would hold it, and plays it
// from typed commands, one a line; it stands in for the player's taps and for the physics engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Every object made by Make, keyed by its name; the commands and the tests look objects up
	/// here, and a second Make with the same name replaces the entry.
	/// </summary>
	public static Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject> ();
	/// <summary>
	/// Keyed by platform name; holds the text ShowPlatforms last built, which is its only way to
	/// tell a change.
	/// </summary>
	static Dictionary<string, string> shown = new Dictionary<string, string> ();

	public static void Main ()
	{
		Begin ();
		string line;
		// Reads commands until standard input ends; each line runs at once and may run frames.
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Begin ()
	{
		// The Loader must be set before Load, which calls it unconditionally; Engine.Frame calls
		// Load again with this same Build whenever a script asks for a level, such as on a
		// restart.
		Engine.Loader = Build;
		Engine.Load ("Rope");
	}

	// Tagged objects are the ones the hero collides with, so each gets a BoxCollider2D.
	static GameObject Make (string name, float x, float y, GameObject parent = null, string tag = null)
	{
		var made = new GameObject (name);
		made.transform.position = new Vector3 (x, y, 0);
		// The position is set before parenting, so x and y are world coordinates; from then on,
		// moving the parent moves the child by the same amount.
		if (parent != null)
			made.transform.parent = parent.transform;
		made.tag = tag;
		if (tag != null)
			made.AddComponent<BoxCollider2D> ();
		return Objects [name] = made;
	}

	static tk2dTextMesh Text (string name) { return Make (name, 0, 0).AddComponent<tk2dTextMesh> (); }

	static tk2dUIItem Button (string name) { return Make (name, 0, 0).AddComponent<tk2dUIItem> (); }

	// A platform with its top and rope end as children; the rope's head hangs above it.
	static GameObject Platform (string n, float x)
	{
		// For n "2" at x 4: Cube2 at (4, 0) tagged Cube2, its top cube2 at (4, 0.5), the rope end
		// End2 at (5.5, 1) tagged line2, and Head2 at (5, 4).
		var cube = Make ("Cube" + n, x, 0, null, "Cube" + n);
		Make ("cube" + n, x, 0.5f, cube, "cube" + n);
		Make ("End" + n, x + 1.5f, 1, cube, "line" + n);
		var head = Make ("Head" + n, x + 1, 4);
		head.AddComponent<DistanceJoint2D> ();
		head.AddComponent<LineRenderer> ();
		return head;
	}

	static void Build (string level)
	{
		Console.WriteLine ("-- scene " + level + " --");
		// Build runs again on every level load, so the old scene's names and recorded platform
		// texts are dropped; with shown empty, the first ShowPlatforms after a load records
		// without printing.
		Objects.Clear ();
		shown.Clear ();
		var camera = Make ("tk2dCamera", 2, 2, Make ("App", 0, 0));
		// Make puts every object at z 0; the camera alone is set back to z -10, before GameOver
		// and OO are made under it at z 0.
		camera.transform.position = new Vector3 (2, 2, -10);
		camera.AddComponent<CameraMove> ().BG = Make ("BG", 2, 2);
		var baffle = Make ("Baffle", 2, 2);

		// The platforms: Cube1 behind the start, Cube, then Cube2.
		Platform ("", 0).AddComponent<Linefirst> ().end = Objects ["End"];
		Platform ("1", -4).AddComponent<Line> ().end = Objects ["End1"];
		Platform ("2", 4).AddComponent<Line2> ().end = Objects ["End2"];

		var board = Make ("GameOver", 2, 12, camera);
		var over = board.AddComponent<GameOverManager> ();
		over.Score = Text ("BoardScore");
		over.HighScore = Text ("HighScore");
		over.Share = Button ("BoardShare");
		over.ReStart = Button ("ReStart");
		over.Home = Button ("Home");
		over.Baffle = baffle;

		var hero = Make ("Hero", -1, 1);
		hero.AddComponent<Rigidbody2D> ();
		hero.AddComponent<AudioSource> ();
		hero.AddComponent<tk2dSpriteAnimator> ();
		var play = hero.AddComponent<Hero> ();
		play.Nubber = Text ("Nubber");
		play.windpoint = Text ("windpoint");
		play.windsprite = Make ("windsprite", 0, 0).AddComponent<tk2dSprite> ();
		play.End = Make ("Bottom", 0, -6);
		play.GameOver = board;
		play.OO = Make ("OO", 2, 2, camera);
		play.Scoresound = new AudioClip { name = "Scoresound" };
		play.death = new AudioClip { name = "death" };
		play.defeat = new AudioClip { name = "defeat" };

		var scene = Make ("GameScene", 0, 0);
		var manage = scene.AddComponent<GameSceneManage> ();
		manage.Score = Text ("Score");
		manage.help = Make ("GameHelp", 2, 2);
		manage.hero = hero;

		var start = Make ("GameStart", 0, 0).AddComponent<GameStartManage> ();
		start.StartButton = Button ("StartButton");
		start.StartButton.transform.position = new Vector3 (2, 1, 0);
		start.Sound = Button ("Sound");
		start.Share = Button ("Share");
		start.fankui = Button ("fankui");
		start.help = Button ("help");
		start.Title = Make ("Title", 2, 3);
		start.Baffle = baffle;
		start.GameScene = scene;
		start.wind1 = Make ("wind1", 0, 0);
		start.scoremap = Make ("scoremap", 0, 0);
		start.hhhelp = Make ("hhhelp", 2, 12);
		// These four start inactive, so Engine.Frame neither awakens, starts nor updates their
		// scripts until something calls SetActive(true), which awakens them then.
		foreach (var inactive in new[] { scene, start.wind1, start.scoremap, hero })
			inactive.SetActive (false);
	}

	static bool Number (string text, out float value)
	{
		return float.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	public static void Run (string line)
	{
		string[] word = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		GameObject hero = Objects ["Hero"], target = null;
		if (word.Length == 2)
			Objects.TryGetValue (word [1], out target);
		// A wait runs whole frames of Engine.FrameTime, rounded: wait 0.6 runs 18 frames, wait
		// 0.04 runs 1, and wait 0.01 runs none.
		float x, y;
		if (line.Trim () == "click")
			Engine.Frame (true);
		else if (word.Length == 2 && word [0] == "wait" && Number (word [1], out x))
			for (int frame = 0; frame < Math.Round (x / Engine.FrameTime); frame++)
				Engine.Frame ();
		else if (word.Length == 3 && word [0] == "at" && Number (word [1], out x) && Number (word [2], out y))
			hero.transform.position = new Vector3 (x, y, 0);
		else if (target != null && word [0] == "press" && target.GetComponent<tk2dUIItem> () != null) {
			// The tap frame comes first, so scripts that read Input.GetMouseButtonDown see the
			// press as a tap in that frame; the button's OnClick runs after it, outside any frame.
			Engine.Frame (true);
			target.GetComponent<tk2dUIItem> ().Click ();
		} else if (target != null && word [0] == "hit") {
			// A hit counts only while both objects are active and the target has an enabled
			// collider; the hero then gets OnCollisionEnter2D as the physics engine would send it.
			if (hero.activeSelf && target.activeSelf && target.collider2D != null && target.collider2D.enabled)
				hero.SendMessage ("OnCollisionEnter2D", new Collision2D (target));
			else
				Console.WriteLine ("no collision with " + target.name);
		} else
			Console.WriteLine ("unknown command: " + line);
		// Runs after every command, known or not.
		ShowPlatforms ();
	}

	// What the renderer would show of the platforms that move: their place and width, when these change.
	static void ShowPlatforms ()
	{
		foreach (var name in new[] { "Cube1", "Cube2" }) {
			Transform platform = Objects [name].transform;
			string now = "at " + platform.position + ", width " + platform.localScale.x.ToString ("F2", CultureInfo.InvariantCulture);
			// Prints only when a platform's text differs from the one last recorded, not on the
			// first record.
			if (shown.ContainsKey (name) && shown [name] != now)
				Console.WriteLine (name + " " + now);
			shown [name] = now;
		}
	}
}
