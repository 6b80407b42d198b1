/*
 * Drives the built game through Play.Run, which starts a fresh process at the given scene number
 * and feeds it scripted wait, look, move and click commands. Each test then checks the printed
 * output: the game times of sound and clip lines, which scene was entered and in what order, and
 * the indented listings each look prints.
 */
using System.Collections.Generic;
using Xunit;

public class MenuTests
{
	[Theory]
	[InlineData(0, "Opening", 1)]
	[InlineData(7, "Ending", 8)]
	public void CutscenePlaysItsClipAfterOneSecondThenTheNextScene(int scene, string clip, int next)
	{
		string output = Play.Run(scene, "wait 6");
		// The theme must start at 0.02 s, compared to two decimal places.
		Assert.Equal(0.02f, Play.Times(output, "sound " + clip + " theme")[0], 2);
		// Assert.Single requires the clip line to be printed exactly once, at 1 to 1.05 s.
		Assert.InRange(Assert.Single(Play.Times(output, "clip " + clip)), 1f, 1.05f);
		// The next scene must be printed at or after the clip line, so a missing scene gives -1
		// and fails.
		Assert.InRange(output.IndexOf("scene " + next), output.IndexOf("clip " + clip), output.Length);
	}

	[Fact]
	public void MenuShowsItsButtonsAfterTheLogoAndEachButtonActs()
	{
		// The first look is at 1 s and the second at 2.5 s, then the pointer hovers the play
		// button at 640,300 and leaves it. A click at 100,100 misses everything before play is
		// clicked.
		string output = Play.Run(1, "wait 1; look; wait 1.5; look; move 640 300; look; move 100 100; wait 0.2; look; click 100 100; click 640 300; wait 0.1");
		List<string> looks = Play.Looks(output);
		Assert.DoesNotContain("play", looks[0]);
		Assert.Contains("logo at 640,560", looks[1]);
		Assert.Contains("play at 640,300 sprite 2", looks[1]);
		Assert.Contains("quit at 640,220 sprite 2", looks[1]);
		Assert.Contains("credits at 640,140 sprite 2", looks[1]);
		// Hovering swaps play from sprite 2 to 3, and moving away restores sprite 2.
		Assert.Contains("play at 640,300 sprite 3", looks[2]);
		Assert.Contains("play at 640,300 sprite 2", looks[3]);
		Assert.EndsWith("scene 2\n", output);
		// Exactly one line ends with play, so the miss at 100,100 printed no extra play.
		Assert.Single(Play.Times(output, "play"));
		Assert.Contains("scene 7", Play.Run(1, "wait 2.5; click 640 140; wait 0.1"));
		Assert.EndsWith(" quit\nquit\n", Play.Run(1, "wait 2.5; click 640 220; wait 1"));
	}

	[Fact]
	public void IntroNextButtonHoversAndGoesToTheHub()
	{
		string output = Play.Run(2, "move 1180 660; look; click 1180 660");
		Assert.Contains("next at 1180,660 sprite 3", Play.Looks(output)[0]);
		Assert.EndsWith("scene 3\n", output);
	}

	[Fact]
	public void CreditsBackButtonGoesToTheMenu()
	{
		string output = Play.Run(8, "click 640 360; wait 0.1; look; click 1180 60; wait 0.1");
		// The click at 640,360 must not lead to the menu, so scene 1 is absent before the look.
		Assert.DoesNotContain("scene 1", output.Substring(0, output.IndexOf("look")));
		Assert.Contains("scene 1", output);
	}
}
