// Runs the start (example/) as its users do: a new process on a PlayerPrefs file, one command a line.
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

public class Play
{
	public string Folder;
	public string PrefsFile;

	public Play() : this(null)
	{
	}

	// prefsJson: the PlayerPrefs file to start from (null: a new install).
	public Play(string prefsJson)
	{
		Folder = Path.Combine(Path.GetTempPath(), "play-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Folder);
		PrefsFile = Path.Combine(Folder, "PlayerPrefs.json");
		if (prefsJson != null)
		{
			File.WriteAllText(PrefsFile, prefsJson);
		}
	}

	// Starts the game, types the commands and returns everything it printed.
	public string Run(params string[] commands)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet");
		info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		info.ArgumentList.Add("--prefs");
		info.ArgumentList.Add(PrefsFile);
		info.WorkingDirectory = Folder;
		info.RedirectStandardInput = true;
		info.RedirectStandardOutput = true;
		info.RedirectStandardError = true;
		info.UseShellExecute = false;
		using (Process process = Process.Start(info))
		{
			process.StandardInput.Write(string.Join("\n", commands) + "\n");
			process.StandardInput.Close();
			System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output + error.Result;
		}
	}

	// Plays in this process, for what only a test's own call may set (a paid purchase). Tests that
	// do this share the game's static state: they go in the collection "In process".
	public string RunHere(params string[] commands)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			Runner runner = new Runner(PrefsFile, output);
			foreach (string command in commands)
			{
				if (!runner.Execute(command))
				{
					break;
				}
			}
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public string Prefs()
	{
		return File.ReadAllText(PrefsFile);
	}

	// The last "name: value" line of the output (as `show` prints them), or null.
	public static string Value(string output, string name)
	{
		MatchCollection found = Regex.Matches(output, "^" + Regex.Escape(name) + ": (.*)$", RegexOptions.Multiline);
		return found.Count == 0 ? null : found[found.Count - 1].Groups[1].Value.Trim();
	}

	public static int Number(string output, string name)
	{
		return int.Parse(Value(output, name));
	}
}
