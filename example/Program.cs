using System;
using UnityEngine;

// The host: loads scene 0 in the engine stand-in and plays the lines on stdin.
public static class Program
{
	public static void Main ()
	{
		Application.RegisterLevel (0, Scene.Build);
		Application.LoadLevel (0);
		Application.Run (Console.In);
	}
}
