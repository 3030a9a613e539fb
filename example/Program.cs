using System;
using UnityEngine;

/// <summary>
/// The host's part that Unity plays: registers the builder of scene 0 with the engine stand-in, loads
/// it and runs the frames on the lines typed on stdin (or piped from a file).
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Application.RegisterLevel (0, Scene.Build);
		Application.LoadLevel (0);
		Application.Run (Console.In);
	}
}
