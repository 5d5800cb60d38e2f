using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the player afresh on a scene, with saved preferences in a folder of its own.</summary>
public static class Game
{
	public static void Load (string scene)
	{
		string folder = Path.Combine (Path.GetTempPath (), "nightclub-tests", Guid.NewGuid ().ToString ("N"));
		Player.Boot (folder);
		Engine.LoadScene (scene);
	}

	/// <summary>Runs commands one a line; returns what the last one printed.</summary>
	public static string Do (string commands)
	{
		string output = string.Empty;
		foreach (string line in commands.Split ('\n'))
			output = Player.Command (line);
		return output;
	}

	public static T Find<T> (string name) where T : Component
	{
		return Player.Find (name).GetComponent<T> ();
	}
}
