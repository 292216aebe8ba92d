// Console start of the game: one player command a line on standard input.
using System;
using System.Globalization;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = "PlayerPrefs.json";
		// Any argument other than "--prefs" followed by a value stops the run with exit code 2,
		// including a trailing "--prefs" with nothing after it.
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs" && i + 1 < args.Length)
			{
				prefs = args[++i];
			}
			else
			{
				Console.Error.WriteLine("usage: Example [--prefs FILE]");
				return 2;
			}
		}
		// The invariant culture makes numbers the game formats or parses look the same on every
		// machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

		Runner runner = new Runner(Path.GetFullPath(prefs), Console.Out);
		string line;
		// Reads until standard input ends or Execute reports that the game has quit. Either way
		// the exit code is 0.
		while ((line = Console.ReadLine()) != null)
		{
			if (!runner.Execute(line))
				break;
		}
		return 0;
	}
}
