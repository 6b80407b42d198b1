using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

// Runs the start as a player does, each run its own process (the Inventory lives once a process).
static class Play
{
	public static string Run(int scene, string commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll") + " " + scene)
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using Process p = Process.Start(start);
		p.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
		p.StandardInput.Close();
		string output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		return output;
	}

	// What each look printed.
	public static List<string> Looks(string output)
	{
		List<string> looks = new List<string>();
		foreach(string line in output.Split('\n'))
			if(line.StartsWith("look "))
				looks.Add("");
			else if(line.StartsWith("  "))
				looks[looks.Count - 1] += line.Trim() + "\n";
		return looks;
	}

	// The game time of each printed line that ends with the text.
	public static float[] Times(string output, string text)
	{
		return output.Split('\n').Where(l => l.EndsWith(" " + text)).Select(l => float.Parse(l.Split(' ')[0])).ToArray();
	}
}
