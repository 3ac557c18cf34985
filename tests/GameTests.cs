/*
 * Plays the example's scene through Program.Run and checks the game from two sides: the lines the
 * scripts print through the stubs, and the objects' state read back from Program.Objects. The
 * constructor rebuilds the scene for each test and sends Console output into a StringWriter. Play
 * clears that writer, so each call returns only its own commands' output. Static state is not
 * rebuilt: Hero.score, the in-memory PlayerPrefs, the seeded Random and the listener volume carry
 * over between tests. That is why some tests set the score first, or read the stored best before
 * beating it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the example's scene "Rope" with the example's commands (see the README for its layout).
public class GameTests
{
	/// <summary>
	/// Presses Start, waits 18 frames for the game scene to come up, taps to begin play and lets 3
	/// more frames run; tests that need a running game begin with these.
	/// </summary>
	static readonly string[] StartToPlay = { "press StartButton", "wait 0.6", "click", "wait 0.1" };
	StringWriter output = new StringWriter ();

	public GameTests ()
	{
		System.Console.SetOut (output);
		Program.Begin ();
	}

	// Runs the commands; returns what they printed.
	string Play (params string[] commands)
	{
		output.GetStringBuilder ().Clear ();
		foreach (var command in commands)
			Program.Run (command);
		return output.ToString ();
	}

	static GameObject Object (string name) { return Program.Objects [name]; }

	static string Text (string name) { return Object (name).GetComponent<tk2dTextMesh> ().text; }

	static void Near (Vector3 expected, Vector3 actual)
	{
		// Compares to three decimal places, since positions built by adding float offsets may not
		// match exactly.
		Assert.Equal (expected.x, actual.x, 3);
		Assert.Equal (expected.y, actual.y, 3);
	}

	[Fact]
	public void StartHidesTheStartScreenAndBringsTheGameScene ()
	{
		Play ("press StartButton", "wait 0.6");
		Assert.False (Object ("GameStart").activeSelf);
		Assert.True (Object ("GameScene").activeSelf);
		Assert.True (Object ("wind1").activeSelf);
		Assert.True (Object ("scoremap").activeSelf);
	}

	[Fact]
	public void HelpMovesThePanelInAndTheNextTapMovesItBack ()
	{
		Vector3 panel = Object ("hhhelp").transform.position, button = Object ("StartButton").transform.position;
		Play ("press help");
		// The start button stands at (2, 1), so the panel is expected at (2, 0).
		Assert.Equal (button - new Vector3 (0, 1, 0), Object ("hhhelp").transform.position);
		Play ("click");
		Assert.Equal (panel, Object ("hhhelp").transform.position);
	}

	[Fact]
	public void ShareHandsOnTheBestScoreAndFankuiOpensFeedback ()
	{
		Play ("wait 0.1");
		// Adding 1000 to the stored best keeps this score above any best that an earlier test left
		// in PlayerPrefs.
		Hero.score = CYVETOPrefs.GetInt ("Highest") + 1000;
		string shown = Play ("wait 0.1", "press Share", "press BoardShare", "press fankui");
		// Two share lines carry the score: one from the start screen's Share and one from the
		// board's BoardShare.
		Assert.Equal (2, shown.Split ('\n').Count (line => line.StartsWith ("EasySDK share: 我在绳子英雄中得了" + Hero.score + "分")));
		Assert.Contains ("EasySDK: feedback page opens", shown);
	}

	[Fact]
	public void ATapBeginsPlayWithTheHeroWalkingFromScoreZero ()
	{
		// A leftover score, so the test can show that a tap resets it to 0.
		Hero.score = 1500;
		Play ("press StartButton", "wait 0.6");
		string shown = Play ("click", "wait 0.1");
		Assert.True (Object ("Hero").activeSelf);
		Assert.Contains ("Hero: Walk", shown);
		Assert.Contains ("Score: 0000", shown);
		Assert.Equal (0, Hero.score);
		Assert.Equal (new Vector2 (1, 0), Object ("Hero").rigidbody2D.velocity);
	}

	[Theory]
	[InlineData ("End", "Head")]
	[InlineData ("End1", "Head1")]
	[InlineData ("End2", "Head2")]
	public void CatchingARopeJoinsTheHeroToItsHeadUntilATap (string end, string head)
	{
		Play (StartToPlay);
		// Placing the hero on the rope end at (1.5, 1) fixes the expected joint length: for Head
		// at (1, 4) it is the square root of 0.25 + 9, about 3.04.
		Play ("at 1.5 1", "hit " + end, "wait 0.04");
		GameObject hero = Object ("Hero");
		var joint = Object (head).GetComponent<DistanceJoint2D> ();
		var line = Object (head).GetComponent<LineRenderer> ();
		Assert.Same (hero.rigidbody2D, joint.connectedBody);
		Assert.Equal (Vector2.Distance (Object (head).transform.position, hero.transform.position), joint.distance);
		Assert.False (Object (end).collider2D.enabled);
		Assert.Equal (Object (head).transform.position, line.GetPosition (0));
		Assert.Equal (Object (end).transform.position, line.GetPosition (1));
		Play ("click");
		Assert.Null (joint.connectedBody);
		Assert.Equal (1, hero.rigidbody2D.gravityScale);
	}

	/// <summary>
	/// Cube2's centre is at x 4, so these landings are 0.03, 0.1, 0.4 and 1 away from it and expect
	/// 1000, 500, 100 and 0 points.
	/// </summary>
	[Theory]
	[InlineData ("4.03", 1000)]
	[InlineData ("4.1", 500)]
	[InlineData ("4.4", 100)]
	[InlineData ("5", 0)]
	public void ALandingScoresByItsDistanceFromThePlatformsCentre (string x, int points)
	{
		Play (StartToPlay);
		string shown = Play ("hit End", "click", "at " + x + " 1", "hit cube2");
		Assert.Equal (points, Hero.score);
		Assert.Contains ("Nubber: +" + points, shown);
		// 33 frames; by then the score text shows the points and the hero walks again.
		Play ("wait 1.1");
		Assert.Equal (points.ToString (), Text ("Score"));
		Assert.Equal (new Vector2 (1, 0), Object ("Hero").rigidbody2D.velocity);
	}

	[Theory]
	[InlineData ("2", "1", 0, 10, 20, 0.7f, 1.4f)]
	[InlineData ("2", "1", 5000, 15, 60, 0.5f, 1.2f)]
	[InlineData ("2", "1", 10000, 15, 60, 0.3f, 0.7f)]
	[InlineData ("1", "2", 0, 10, 20, 0.7f, 1.4f)]
	[InlineData ("1", "2", 5000, 15, 30, 0.5f, 1.2f)]
	[InlineData ("1", "2", 10000, 35, 50, 0.3f, 0.7f)]
	public void ALandingMovesThePlatformBehindAheadWithNewWidthAndWind (string landed, string behind, int score, int windFrom, int windTo, float widthFrom, float widthTo)
	{
		Play (StartToPlay);
		// The first landing is at x 4 on Cube2; for landed 1 the hero goes on to End2 and lands at
		// x 8, where Cube1 stands once the first landing has moved it.
		Play ("hit End", "click", "at 4 1");
		if (landed == "1")
			Play ("hit cube2", "wait 1.1", "hit End2", "click", "at 8 1");
		Hero.score = score;
		UnityEngine.Random.seed = score + 1; // under these seeds each platform shows both arrows
		string shown = Play ("hit cube" + landed);
		Transform platform = Object ("Cube" + behind).transform, end = Object ("End" + behind).transform;
		// The platform behind moves four units past the one landed on; its rope end keeps its
		// (1.5, 1) offset, and its head stands 3 above the end and 0.5 before it, as Platform
		// placed them.
		Near (Object ("Cube" + landed).transform.position + new Vector3 (4, 0, 0), platform.position);
		Near (platform.position + new Vector3 (1.5f, 1, 0), end.position);
		Near (end.position + new Vector3 (-0.5f, 3, 0), Object ("Head" + behind).transform.position);
		Assert.False (Object ("End" + behind).collider2D.enabled);
		Assert.InRange (platform.localScale.x, widthFrom, widthTo);
		int wind = int.Parse (Text ("windpoint"));
		Assert.InRange (wind, windFrom, windTo - 1);
		// The arrow tells which way the wind pushes the hero at the next letting go.
		bool pushesRight = shown.Contains ("windsprite: sprite 26");
		Assert.True (pushesRight || shown.Contains ("windsprite: sprite 28"));
		Play ("wait 1.1", "hit End" + landed, "click");
		// For a wind of 15 this expects a velocity x of 1 when the wind pushes right and -0.75
		// when it pushes left.
		Assert.Equal (pushesRight ? wind / 15f : -wind / 20f, Object ("Hero").rigidbody2D.velocity.x, 4);
	}

	[Theory]
	[InlineData ("hit Cube")]
	[InlineData ("hit Cube1")]
	[InlineData ("hit Cube2")]
	[InlineData ("at 0 -4")]
	public void HittingAPlatformsSideOrFallingOutBringsTheBoard (string death)
	{
		Play (StartToPlay);
		// wait 0.4 runs 12 frames, time for the board to reach OO.
		string shown = Play (death, "wait 0.4");
		Assert.Equal (Object ("OO").transform.position, Object ("GameOver").transform.position);
		// Only a collision plays the death sound; falling to y -4 brings the board without it.
		Assert.Equal (death.StartsWith ("hit"), shown.Contains ("Hero plays death"));
	}

	[Theory]
	[InlineData ("ReStart")]
	[InlineData ("Home")]
	public void TheBoardKeepsTheBestScoreThroughANewGame (string button)
	{
		Play ("wait 0.1");
		// The frames between the score changes let the scripts see each value: first the new best,
		// then a lower score of 100 for the board.
		int best = CYVETOPrefs.GetInt ("Highest") + 1000;
		Hero.score = best;
		Play ("wait 0.1");
		Hero.score = 100;
		Play ("wait 0.1");
		Assert.Equal ("100", Text ("BoardScore"));
		Assert.Equal (best.ToString (), Text ("HighScore"));
		// Either button reloads the scene, which Build announces; the best score must survive the
		// reload.
		Assert.Contains ("-- scene Rope --", Play ("press " + button, "wait 0.6"));
		Assert.True (Object ("GameStart").activeSelf);
		Play ("wait 0.1");
		Assert.Equal (best.ToString (), Text ("HighScore"));
	}

	[Fact]
	public void TheCameraAndBackgroundStayUpright ()
	{
		Quaternion upright = Quaternion.AngleAxis (0, Vector3.forward);
		foreach (var name in new[] { "tk2dCamera", "BG" })
			Object (name).transform.rotation = Quaternion.AngleAxis (30, Vector3.forward);
		// One frame is enough to turn both back from 30 degrees.
		Play ("wait 0.04");
		Assert.Equal (upright, Object ("tk2dCamera").transform.rotation);
		Assert.Equal (upright, Object ("BG").transform.rotation);
	}

	[Fact]
	public void SoundTurnsAllSoundOffThenOnAgain ()
	{
		Play ("press Sound");
		Play (StartToPlay);
		// With sound off no AudioSource prints anything, through a death and a restart.
		Assert.DoesNotContain (" plays ", Play ("hit Cube", "press ReStart", "wait 0.6"));
		Play ("press Sound");
		Play (StartToPlay);
		Assert.Contains ("Hero plays death", Play ("hit Cube"));
	}
}
