using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Builds scene 0 with the example's own builder and plays it on input lines, as the start command does.
/// </summary>
public abstract class Play
{
	protected Play ()
	{
		for (int i = 0; i < 4; i++) {
			GameControl.GeneralScore [i] = 0;
			GameControl.CurrentWeapon [i] = GameControl.CurrentSecondWeapon [i] = GameControl.CurrentPowerUp [i] = null;
		}
		GameControl.TotalPlayers = 0;
		Application.RegisterLevel (0, Scene.Build);
		Application.LoadLevel (0);
	}

	// Plays the lines and returns what was printed.
	protected static string Lines (params string[] lines)
	{
		TextWriter stdout = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		try {
			Application.Run (new StringReader (string.Join ("\n", lines)));
		} finally {
			Console.SetOut (stdout);
		}
		return output.ToString ();
	}

	// New game from the menu; each player joins from the cursor it starts with, keeps the sword, then Start
	// and two frames for the players to land.
	protected static string StartMatch (params int[] players)
	{
		var lines = new List<string> { "JumpP1" };
		foreach (int p in players)
			lines.Add ("JumpP" + p);
		lines.Add ("Start");
		lines.Add ("2");
		return Lines (lines.ToArray ());
	}

	protected static CharacterControl Player (int n)
	{
		return GameObject.Find ("Player" + n).GetComponent<CharacterControl> ();
	}

	protected static TowerControl Tower { get { return GameObject.Find ("Tower").GetComponent<TowerControl> (); } }
}
