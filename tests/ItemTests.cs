using System.Collections.Generic;
using Xunit;

public class ItemTests
{
	const string Hub = "click 1180 660; wait 1; ";
	const string Take = "move 640 60; wait 1; click 140 60; ";

	[Fact]
	public void PickingUpFillsTheInventoryThatSlidesIntoView()
	{
		string output = Play.Run(2, Hub + "click 450 220; wait 1; look; click 600 220; wait 1; look; move 640 60; wait 1; move 140 60; wait 1; look; move 340 60; wait 1; look; click 200 560; wait 2.5; move 640 60; wait 1; move 340 60; wait 1; look; move 640 400; wait 1.5; look; click 60 360; wait 1.5; look");
		List<string> looks = Play.Looks(output);
		Assert.Equal(2, Play.Times(output, "sound Pick up").Length);
		Assert.Contains("text: A jug of water.\n", looks[0]);
		Assert.Contains("Jug at 140,-90 sprite 34", looks[0]);
		Assert.Contains("Old key at 340,-90 sprite 36", looks[1]);
		Assert.DoesNotContain("Loose brick", looks[1]);
		Assert.Contains("Overlay at 640,60", looks[2]);
		Assert.Contains("text: Still full.\n", looks[2]);
		Assert.Contains("text: Rusty.\n", looks[3]);
		Assert.Contains("text: Rusty.\n", looks[4]);
		Assert.Contains("Overlay at 640,-90", looks[5]);
		Assert.Contains("Jug at 140,-90 sprite 34", looks[6]);
		Assert.Contains("Old key at 340,-90 sprite 36", looks[6]);
	}

	[Fact]
	public void UsingTheRightItemMakesTheTargetReactAndUsesTheItemUp()
	{
		string output = Play.Run(2, Hub + "click 300 220; click 450 220; click 600 220; " + Take + "look; click 330 380; wait 2; look; click 330 380; wait 2.5; look; click 420 300; "
			+ Take + "click 530 380; wait 0.1; look; click 530 380; " + Take + "click 750 380; wait 2; look; wait 3; look; " + Take + "click 950 380; wait 0.5; look; wait 1; look; click 950 380; wait 2; look");
		List<string> looks = Play.Looks(output);
		Assert.Contains("Scissors at 142,58 sprite 32", looks[0]);
		Assert.Contains("text: Feathers everywhere.\n", looks[1]);
		Assert.Contains("Pillow at 330,380 sprite 21", looks[1]);
		Assert.Contains("Key at 420,300", looks[1]);
		Assert.DoesNotContain("Scissors", looks[1]);
		Assert.Contains("text: I should have given it more thought.\n", looks[2]);
		Assert.Contains("Water at 500,440", looks[3]);
		Assert.Contains("Statue key at 560,440", looks[3]);
		Assert.DoesNotContain("Statue at", looks[3]);
		Assert.DoesNotContain("Jug", looks[3]);
		Assert.Single(Play.Times(output, "sound Statue"));
		Assert.Contains("Plaketa at 750,380", looks[4]);
		Assert.Contains("text: Holy glactose! A muffin!\n", looks[5]);
		Assert.Contains("Plaketa at 750,330", looks[5]);
		Assert.Contains("animation Open on Chocolate", output);
		Assert.DoesNotContain("Chocolate heart", looks[6]);
		Assert.Contains("Chocolate heart at 950,460", looks[7]);
		Assert.Contains("text: The box opens.\n", looks[8]);
	}

	[Fact]
	public void WrongItemZeroCodeAndRightClickSendTheItemBack()
	{
		string output = Play.Run(2, Hub + "click 300 220; " + Take + "click 530 380; look; " + Take + "click 200 560; look; " + Take + "rclick; look");
		foreach(string look in Play.Looks(output))
			Assert.Matches("Scissors at 140,-?\\d+ sprite 32", look);
		Assert.DoesNotContain("sound Statue", output);
		Assert.DoesNotContain("sound Hmm", output);
	}

	[Fact]
	public void FlameLightsTheCandleAndTheAltarTakesIt()
	{
		string output = Play.Run(2, Hub + "click 60 360; wait 1.5; click 400 250; " + Take + "click 640 360; wait 0.5; look; wait 2; click 60 360; wait 3; look; click 1220 360; wait 4; look; "
			+ Take + "click 640 560; wait 0.5; look; click 60 360; wait 3; look; click 1220 360; wait 1.5");
		List<string> looks = Play.Looks(output);
		Assert.Contains("Candle at 140,", looks[0]);
		Assert.Contains("sprite 13", looks[0]);
		Assert.DoesNotContain("Flames", looks[0]);
		Assert.Contains("text: There is no need to / go there anymore.\n", looks[1]);
		Assert.Contains("text: I should light the altar  / before moving to another room.\n", looks[2]);
		Assert.Contains("Plokami at 600,620", looks[3]);
		Assert.Contains("Fire at 680,620", looks[3]);
		Assert.DoesNotContain("Altar", looks[3]);
		Assert.Matches("Candle at 140,-?\\d+ sprite 12", looks[3]);
		Assert.Contains("text: There is no need to / go there anymore.\n", looks[4]);
		Assert.Contains("scene 7", output);
	}

	[Fact]
	public void SwitchRevealsItsObjectThenItsText()
	{
		string output = Play.Run(2, Hub + "click 800 220; wait 0.5; look; wait 1; look; wait 2; look");
		List<string> looks = Play.Looks(output);
		Assert.Single(Play.Times(output, "sound Clunk"));
		Assert.DoesNotContain("Lever", looks[0]);
		Assert.DoesNotContain("Hidden door", looks[0]);
		Assert.Contains("Hidden door at 900,220", looks[1]);
		Assert.DoesNotContain("A hidden door!", looks[1]);
		Assert.Contains("text: A hidden door!\n", looks[2]);
	}

	[Fact]
	public void AnimationPlayerPlaysEveryFifteenToTwentySeconds()
	{
		string output = Play.Run(2, Hub + "wait 45");
		float start = Play.Times(output, "sound Footsteps")[0];
		float[] plays = Play.Times(output, "animation Swing on Clock");
		Assert.Equal(plays, Play.Times(output, "sound Chime"));
		Assert.InRange(plays[0] - start, 15f, 20.05f);
		Assert.InRange(plays[1] - plays[0], 15f, 20.05f);
	}
}
