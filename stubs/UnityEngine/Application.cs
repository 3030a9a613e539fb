// Stand-in for the Unity engine, not Unity's own code: the frame loop that Unity plays, input read from
// text lines in place of the pads, GUI as a plain text renderer, and scene loading through builders
// that the host registers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		internal static float time;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool showCursor = true;
	}

	// A line holds the axes for all its frames and the buttons pressed on its first frame.
	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static HashSet<string> pressed = new HashSet<string> ();

		public static float GetAxis (string axisName)
		{
			float value;
			return axes.TryGetValue (axisName, out value) ? value : 0;
		}

		public static bool GetButtonDown (string buttonName)
		{
			return pressed.Contains (buttonName);
		}
	}

	// Label and Box are kept as text (a texture by its name); DrawTexture shows nothing.
	public class GUI
	{
		internal static List<string> drawn = new List<string> ();
		internal static string printed = "";
		public static GUISkin skin;

		public static void Label (Rect position, string text) { drawn.Add (text); }
		public static void Label (Rect position, Texture image) { drawn.Add (image == null ? "-" : image.name); }
		public static void Box (Rect position, string text) { drawn.Add (text); }
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public static class Application
	{
		static Dictionary<int, Action> levels = new Dictionary<int, Action> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static int pendingLevel = -1;
		static bool inFrame, quit;

		public static void RegisterLevel (int level, Action builder)
		{
			levels [level] = builder;
		}

		// Outside a frame the level loads at once, inside one at its end.
		public static void LoadLevel (int level)
		{
			pendingLevel = level;
			if (!inFrame)
				Load ();
		}

		public static void Quit ()
		{
			quit = true;
		}

		// Plays "[N] Axis=value ... Button ..." lines, and "show NAME", until input ends or Quit.
		public static void Run (TextReader lines)
		{
			string line;
			quit = false;
			while (!quit && (line = lines.ReadLine ()) != null) {
				if (line.StartsWith ("show ")) {
					Show (line.Substring (5).Trim ());
					continue;
				}
				string[] words = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
				int frames = 1, first = words.Length > 0 && int.TryParse (words [0], out frames) ? 1 : 0;
				if (first == 0)
					frames = 1;
				Input.axes.Clear ();
				Input.pressed.Clear ();
				for (int i = first; i < words.Length; i++) {
					string[] pair = words [i].Split ('=');
					if (pair.Length == 2)
						Input.axes [pair [0]] = float.Parse (pair [1], CultureInfo.InvariantCulture);
					else
						Input.pressed.Add (words [i]);
				}
				for (int f = 0; f < frames && !quit; f++) {
					Frame ();
					Input.pressed.Clear ();
				}
				string shown = string.Join (" | ", GUI.drawn);
				if (shown != GUI.printed)
					Console.WriteLine ("GUI: " + shown);
				GUI.printed = shown;
			}
		}

		static void Show (string name)
		{
			GameObject go = GameObject.all.Find (g => g.Matches (name));
			Console.WriteLine (go == null ? name + ": not found" : name + ": active=" + go.activeSelf
				+ " position=" + go.transform.position + " rotation=" + go.transform.rotation.eulerAngles);
		}

		static void Load ()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in GameObject.all.ToArray ())
				if (!go.destroyed)
					go.DestroyNow ();
			touching.Clear ();
			levels [level] ();
		}

		static void Frame ()
		{
			inFrame = true;
			List<MonoBehaviour> scripts = GameObject.Active<MonoBehaviour> ();
			foreach (MonoBehaviour mb in scripts) {
				if (!mb.started && mb.gameObject.activeInHierarchy) {
					mb.started = true;
					Call (mb, "Start");
				}
				Call (mb, "Update");
			}
			Triggers ();
			GUI.drawn.Clear ();
			foreach (MonoBehaviour mb in scripts)
				Call (mb, "OnGUI");
			foreach (GameObject go in GameObject.all.ToArray ())
				if (go.destroyAt <= Time.time && !go.destroyed)
					go.DestroyNow ();
			Time.time += Time.deltaTime;
			inFrame = false;
			if (pendingLevel >= 0)
				Load ();
		}

		// OnTriggerEnter and OnTriggerExit go to the scripts of both objects when an overlap with a trigger begins or ends.
		static void Triggers ()
		{
			List<Collider> colliders = GameObject.Active<Collider> ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps (b)) {
						now.Add ((a, b));
						if (!touching.Contains ((a, b)))
							Pair ("OnTriggerEnter", a, b);
					}
				}
			foreach (var pair in touching)
				if (!now.Contains (pair))
					Pair ("OnTriggerExit", pair.Item1, pair.Item2);
			touching = now;
		}

		static void Pair (string message, Collider a, Collider b)
		{
			foreach (Component c in a.gameObject.components.ToArray ())
				if (c is MonoBehaviour)
					Call ((MonoBehaviour)c, message, b);
			foreach (Component c in b.gameObject.components.ToArray ())
				if (c is MonoBehaviour)
					Call ((MonoBehaviour)c, message, a);
		}

		// Only scripts on objects active at the moment are called; an exception goes to stderr and the frame goes on.
		static void Call (MonoBehaviour mb, string message, params object[] args)
		{
			MethodInfo method = mb.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || !mb.gameObject.activeInHierarchy)
				return;
			try {
				method.Invoke (mb, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}
	}
}
