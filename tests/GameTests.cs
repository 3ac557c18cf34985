using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the example's scene "Rope" with the example's commands.
public class GameTests
{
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
	public void SoundTurnsAllSoundOffThenOnAgain ()
	{
		string[] startToPlay = { "press StartButton", "wait 0.6", "click", "wait 0.1" };
		Play ("press Sound");
		Play (startToPlay);
		Assert.DoesNotContain (" plays ", Play ("hit Cube", "press ReStart", "wait 0.6"));
		Play ("press Sound");
		Play (startToPlay);
		Assert.Contains ("Hero plays death", Play ("hit Cube"));
	}
}
