// The start: `dotnet run --project host [-- SCENE]` loads SCENE (Splash by default) and reads
// commands, one a line, from standard input until `quit` or the end of input.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args)
	{
		string prefs = Environment.GetEnvironmentVariable ("NIGHTCLUB_PREFS") ?? Path.Combine (Path.GetTempPath (), "nightclub-prefs");
		Player.Boot (prefs);
		Engine.LoadScene (args.Length > 0 ? args [0] : "Splash");
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			string output = Player.Command (line);
			if (output.Length > 0)
				Console.WriteLine (output);
		}
		return 0;
	}
}
