using System.Collections.Generic;
using System.Linq;
using Xunit;

public class DialogueTests
{
	static readonly string[] Fillers = { "sound R1", "sound R2", "sound R3", "sound R4", "sound R5" };

	[Fact]
	public void GuideSpeaksAndRepliesFollowTheTraits()
	{
		string output = Play.Run(2, "wait 8; look; click 640 300; click 640 130; wait 1; key q; look; wait 10; look; click 640 50; wait 10; click 640 130; wait 16; look");
		List<string> looks = Play.Looks(output);
		Assert.InRange(Play.Times(output, "sound 1")[0], 5f, 5.1f);
		Assert.Contains("text: Time is of the esence my child... Embrace me!\n", looks[0]);
		Assert.Contains("button: - Time is only an illusion. at 471,115", looks[0]);
		Assert.Contains("button: - Why am I here? at 540,75", looks[0]);
		Assert.Contains("button: - Where the hell is my stuff?? at 452,35", looks[0]);
		Assert.Equal(4, output.Split('\n').Count(l => Fillers.Any(l.EndsWith)));
		Assert.Contains("label: S: 0 K: 1 I: 0", looks[1]);
		Assert.DoesNotContain("button", looks[1]);
		Assert.Contains("text: What lies beyond the gate is what  /  you will choose to be! Confess!\n", looks[2]);
		Assert.Contains("button: - I've done nothing wrong. Tell me your concerns.", looks[2]);
		Assert.Contains("button: - I still don't understand why this happens.", looks[2]);
		float line7 = Play.Times(output, "sound 4a")[0];
		Assert.Single(Play.Times(output, "sound 3a"));
		Assert.InRange(Play.Times(output, "sound 2a")[0] - line7, 5f, 10f);
		Assert.Contains("text: Your life is now over. ", looks[3]);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void LineNineEndsTheTalk()
	{
		string output = Play.Run(2, "wait 8; click 640 130; wait 1; key e; wait 10; click 640 130; wait 10; click 640 50; wait 12; look");
		string last = Play.Looks(output)[0];
		Assert.Contains("text: There's no room for you anymore...\n", last);
		Assert.DoesNotContain("button", last);
		Assert.DoesNotContain("Exception", output);
	}
}
