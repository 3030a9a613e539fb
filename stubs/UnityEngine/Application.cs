// Stand-in for the Unity engine, not Unity's own code: the frame loop, input from text lines in place of
// the pads, GUI as text, and scenes built by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// deltaTime is fixed at 0.02 here, so every frame is the same step; Unity's is the
		/// measured time of the last frame.
		/// </summary>
		public static float deltaTime => 0.02f;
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
		internal static Dictionary<string, float> axes = new ();
		internal static HashSet<string> pressed = new ();

		public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);
		public static bool GetButtonDown (string buttonName) => pressed.Contains (buttonName);
	}

	public class GUI
	{
		internal static List<string> drawn = new ();
		public static GUISkin skin;

		public static void Label (Rect position, string text) => drawn.Add (text);
		public static void Label (Rect position, Texture image) => drawn.Add (image?.name);
		public static void Box (Rect position, string text) => drawn.Add (text);
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public static class Application
	{
		static Dictionary<int, Action> levels = new ();
		static HashSet<(Collider, Collider)> touching = new ();
		static int pendingLevel = -1;
		static bool inFrame, quit;

		public static void RegisterLevel (int level, Action builder) => levels [level] = builder;
		public static void Quit () => quit = true;

		// Outside a frame the level loads at once, inside one at its end.
		public static void LoadLevel (int level)
		{
			pendingLevel = level;
			if (!inFrame)
				Load ();
		}

		// Plays "[N] Axis=value ... Button ..." lines, and "show NAME", until input ends or Quit.
		public static void Run (TextReader lines)
		{
			string line, printed = "";
			quit = false;
			while (!quit && (line = lines.ReadLine ()) != null) {
				if (line.StartsWith ("show ")) {
					string name = line.Substring (5).Trim ();
					GameObject go = GameObject.all.Find (g => g.Matches (name));
					Console.WriteLine (name + (go == null ? ": not found" : ": active=" + go.activeSelf
						+ " position=" + go.transform.position + " rotation=" + go.transform.rotation.eulerAngles));
					continue;
				}
				int frames = 1, count;
				Input.axes.Clear ();
				foreach (string word in line.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
					string[] pair = word.Split ('=');
					if (pair.Length == 2)
						Input.axes [pair [0]] = float.Parse (pair [1], CultureInfo.InvariantCulture);
					else if (int.TryParse (word, out count))
						frames = count;
					else
						Input.pressed.Add (word);
				}
				for (int f = 0; f < frames && !quit; f++) {
					Frame ();
					Input.pressed.Clear ();
				}
				string shown = string.Join (" | ", GUI.drawn);
				if (shown != printed)
					Console.WriteLine ("GUI: " + shown);
				printed = shown;
			}
		}

		static void Load ()
		{
			Sweep (float.MaxValue);
			touching.Clear ();
			int level = pendingLevel;
			pendingLevel = -1;
			levels [level] ();
		}

		static void Frame ()
		{
			inFrame = true;
			List<MonoBehaviour> scripts = GameObject.Active<MonoBehaviour> ();
			foreach (MonoBehaviour mb in scripts) {
				if (!mb.started && mb.gameObject.activeInHierarchy) {
					mb.started = true;
					// Awake and OnEnable are never called here, unlike Unity, which calls Awake as
					// a script is created.
					Call (mb, "Start");
				}
				Call (mb, "Update");
			}
			Triggers ();
			GUI.drawn.Clear ();
			// OnGUI runs once per frame here; Unity may call it several times a frame, once per
			// GUI event.
			scripts.ForEach (mb => Call (mb, "OnGUI"));
			Sweep (Time.time);
			Time.time += Time.deltaTime;
			inFrame = false;
			if (pendingLevel >= 0)
				Load ();
		}

		static void Triggers ()
		{
			List<Collider> colliders = GameObject.Active<Collider> ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					// Here a trigger pair fires with no Rigidbody; Unity needs a Rigidbody on one
					// of the two.
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps (b) && now.Add ((a, b)) && !touching.Contains ((a, b))) {
						Send ("OnTriggerEnter", a, b);
						Send ("OnTriggerEnter", b, a);
					}
				}
			foreach (var pair in touching)
				if (!now.Contains (pair)) {
					Send ("OnTriggerExit", pair.Item1, pair.Item2);
					Send ("OnTriggerExit", pair.Item2, pair.Item1);
				}
			touching = now;
		}

		static void Send (string message, Collider to, Collider other)
		{
			foreach (MonoBehaviour mb in to.gameObject.components.OfType<MonoBehaviour> ().ToArray ())
				Call (mb, message, other);
		}

		static void Sweep (float time)
		{
			foreach (GameObject go in GameObject.all.ToArray ())
				if (go.destroyAt <= time && !go.destroyed)
					go.DestroyNow ();
		}

		// Only active scripts are called; an exception goes to stderr and the frame goes on.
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
