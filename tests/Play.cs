using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// Runs the host as a player would, in a folder of its own, and hands back what it printed.
static class Play
{
	public static string Run(params string[] commands) => RunIn(Directory.CreateTempSubdirectory("dog").FullName, commands);

	public static string RunIn(string folder, params string[] commands)
	{
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			WorkingDirectory = folder
		};
		using Process host = Process.Start(start);
		host.StandardInput.Write(string.Join("\n", commands) + "\n");
		host.StandardInput.Close();
		string output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		Assert.DoesNotContain("Exception", output);
		return output;
	}

	/// The line that `show NAME` printed, the last one if several.
	public static string Shown(string output, string name) =>
		output.Split('\n').Last(l => l.StartsWith(name + ": ") || l.StartsWith(name + " = "));

	public static float[] Position(string output, string name) =>
		Regex.Match(Shown(output, name), @"position \(([-\d.]+), ([-\d.]+), ([-\d.]+)\)").Groups.Values.Skip(1).Select(g => float.Parse(g.Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();

	public static int Heading(string output, string name) => int.Parse(Regex.Match(Shown(output, name), @"heading (\d+)").Groups[1].Value);

	public static int Count(string output, string line) => output.Split('\n').Count(l => l.Trim() == line);
}
