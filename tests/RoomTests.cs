/*
 * Checks rooms through scripted runs, mostly starting at scene 2 and clicking next at 1180,660.
 * They check the room's music, the typed messages, examine and door texts, and the escape key. The
 * last test runs in this process instead: it captures Console.Out, queues three clips on the
 * Inventory's audio manager, steps Engine.Frame 100 times and reads each clip's start time from
 * the captured text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RoomTests
{
	/// <summary>
	/// Waits out the opening cutscene, clicks play on the menu, then clicks next on the intro.
	/// </summary>
	const string ToHub = "wait 7; click 640 300; click 1180 660";

	[Fact]
	public void EnteringARoomPlaysItsMusicAndTypesItsMessage()
	{
		// At 0.3 s the message is only partly typed, shown here as Col. After 5 s more the full
		// message appears, and the door at 60,360 leads on.
		string output = Play.Run(0, ToHub + "; wait 0.3; look; wait 5; look; click 60 360; wait 1.5");
		List<string> looks = Play.Looks(output);
		float entered = Play.Times(output, "sound Hub theme")[0];
		Assert.Single(Play.Times(output, "sound Opening theme"));
		// Footsteps start at the same game time as the hub theme.
		Assert.Equal(entered, Play.Times(output, "sound Footsteps")[0]);
		Assert.Contains("text: Col\n", looks[0]);
		Assert.Contains("text: A faint smell of wax. / Someone has been here before me.\n", looks[1]);
		Assert.Contains("scene 4", output);
		// Leaving through the door must not replay the hub theme.
		Assert.Single(Play.Times(output, "sound Hub theme"));
	}

	[Fact]
	public void ExaminingTypesTheTextOnTwoLines()
	{
		string output = Play.Run(2, "click 1180 660; wait 6; click 900 650; look; click 200 560; wait 3; look");
		List<string> looks = Play.Looks(output);
		Assert.Contains("text: A faint smell of wax. / Someone has been here before me.\n", looks[0]);
		Assert.Single(Play.Times(output, "sound Hmm"));
		Assert.Contains("text: An old painting. / Its eyes follow me.\n", looks[1]);
	}

	[Fact]
	public void DoorShowsItsTextAndLeadsOnAfterItsExitTime()
	{
		string output = Play.Run(2, "click 1180 660; wait 1; click 60 360; wait 1.4; look; wait 1");
		Assert.Contains("text: The door creaks open.\n", Play.Looks(output)[0]);
		// The second Footsteps comes 1.5 s after the Door sound, to one decimal place.
		Assert.Equal(1.5f, Play.Times(output, "sound Footsteps")[1] - Play.Times(output, "sound Door")[0], 1);
		Assert.Contains("scene 4", output);
	}

	[Fact]
	public void EscapeQuits()
	{
		Assert.EndsWith("quit\n", Play.Run(2, "click 1180 660; wait 0.5; key escape; wait 1"));
	}

	[Fact]
	public void QueuedClipsPlayOneAfterAnother()
	{
		// Console.Out is restored at the end so later output is not captured.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		new GameObject("Main Camera").AddComponent<Camera>();
		Inventory.Instance.ManageAudio.PlayClipsQueued(new[] { new AudioClip("a", 1), new AudioClip("b", 0.5f), new AudioClip("c", 1) });
		for(int i = 0; i < 100; i++)
			Engine.Frame();
		Console.SetOut(console);
		float a = Play.Times(output.ToString(), "sound a")[0], b = Play.Times(output.ToString(), "sound b")[0], c = Play.Times(output.ToString(), "sound c")[0];
		// Each clip starts once the previous one's length has passed: b follows a by 1 s and c
		// follows b by 0.5 s, each with 0.03 s slack.
		Assert.InRange(b - a, 1f, 1.03f);
		Assert.InRange(c - b, 0.5f, 0.53f);
	}
}
