using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays scene 0 on input lines, as the start command does.
public abstract class Play
{
	protected Play ()
	{
		Array.Clear (GameControl.GeneralScore);
		Application.RegisterLevel (0, Scene.Build);
		Application.LoadLevel (0);
	}

	protected static string Lines (params string[] lines)
	{
		var output = new StringWriter ();
		Console.SetOut (output);
		Application.Run (new StringReader (string.Join ("\n", lines)));
		return output.ToString ();
	}

	// Each player joins where its cursor starts and keeps the sword; Start, and two frames to land.
	protected static string StartMatch (params int[] players) => Lines (players.Select (p => "JumpP" + p).Prepend ("JumpP1").Append ("Start").Append ("2").ToArray ());
	protected static CharacterControl Player (int n) => GameObject.Find ("Player" + n).GetComponent<CharacterControl> ();
	protected static TowerControl Tower => GameObject.Find ("Tower").GetComponent<TowerControl> ();
}
