// The host's part of the player: it builds each scene in code (Scenes/), feeds touches and the mouse from typed
// commands, runs frames and prints what the game does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;

public static partial class Host
{
	public const float FrameTime = 0.02f;
	/// <summary>
	/// Every line passed to Print is kept here so a caller can read what a run printed. Start
	/// clears it.
	/// </summary>
	public static readonly List<string> Output = new List<string> ();
	/// <summary>
	/// Maps a level number to a scene name. Only scenes registered with a level of zero or more
	/// appear here, so HasLevel and loading by number see just those.
	/// </summary>
	static readonly Dictionary<int, string> levelNames = new Dictionary<int, string> ();
	/// <summary>
	/// Maps a scene name to the code that builds it. Register fills it on the first Start.
	/// </summary>
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();

	/// <summary>
	/// A negative level registers the scene by name only, so it can be loaded by name but never by
	/// number. A second call with the same name or level replaces the earlier entry.
	/// </summary>
	static void Scene (int level, string name, Action build)
	{
		if (level >= 0)
			levelNames [level] = name;
		scenes [name] = build;
	}

	static void Print (string line)
	{
		Output.Add (line);
		Console.WriteLine (line);
	}

	/// <summary>As the player starts: the game's statics at their defaults, empty preferences, normal time, then the level.</summary>
	public static bool Start (string level)
	{
		// Register runs only while nothing is registered, so later Starts reuse the same tables.
		if (scenes.Count == 0)
			Register ();
		Output.Clear ();
		// Puts every writable static field of the game's assembly back to its type's default (0,
		// false, null), so one run's state doesn't carry into the next. Open generic types are
		// skipped because their fields can't be set without type arguments. Constants and readonly
		// fields keep their values.
		foreach (Type t in typeof(MothershipMove).Assembly.GetTypes ())
			if (!t.ContainsGenericParameters)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly)
						f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		AudioListener.pause = false;
		AudioListener.volume = 1;
		// A fixed seed makes random choices repeat the same way from run to run.
		UnityEngine.Random.seed = 1;
		Engine.Output = Print;
		Engine.HasLevel = l => levelNames.ContainsKey (l);
		Engine.SceneBuilder = (index, name) => {
			// && binds tighter than ||. With no name given, the number is looked up in levelNames
			// and a miss returns null. Then any name without a builder returns null too. For
			// example, index 2 gives "level2", which is built and returned.
			if (name == null && !levelNames.TryGetValue (index, out name) || !scenes.ContainsKey (name))
				return null;
			scenes [name] ();
			Print ("Scene " + name + " loaded");
			return name;
		};
		int number;
		// Text that parses as an integer loads by level number, so "3" loads level3. Anything else
		// loads by scene name.
		bool loaded = int.TryParse (level, out number) ? Engine.Load (number) : Engine.Load (level);
		// One frame runs right after loading, so the new scene takes its first step before any
		// command.
		if (loaded)
			Frame ();
		return loaded;
	}

	public static void Run (string line)
	{
		// Words are split on spaces with empty entries dropped, so "tap  Pause " gives just "tap"
		// and "Pause".
		string[] w = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are ignored.
		if (w.Length == 0 || w [0].StartsWith ("#"))
			return;
		try {
			switch (w [0]) {
			case "tap":
				Tap (w [1]);
				break;
			case "drag":
				Drag (w [1], Number (w [2]), Number (w [3]));
				break;
			case "wait":
				Wait (Number (w [1]));
				break;
			case "show":
				if (w [1] == "GUI")
					GUI.Drawn.ForEach (item => Print (item.ToString ()));
				else
					Print (w.Length > 2 ? Show (w [1], w [2]) : Show (w [1]));
				break;
			default:
				Print ("Unknown command: " + w [0] + " (tap NAME, drag NAME X Z, wait SECONDS, show NAME [Component.member], show Class.member, show GUI)");
				break;
			}
		} catch (IndexOutOfRangeException) {
			// Thrown by w[1], w[2] or w[3] when a command has too few words.
			Print ("Missing argument in: " + line);
		} catch (FormatException) {
			// Thrown by Number when a word isn't a float.
			Print ("Not a number in: " + line);
		} catch (TargetException) {
			// Value throws this when ShowStatic reads an instance member without an object, as in
			// "show GameObject.name".
			Print ("Not a static member: " + w [1] + " (show NAME Component.member for an object's own)");
		}
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse with a dot whatever the machine's locale.
	/// </summary>
	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	public static void Frame (params Touch[] touches)
	{
		// With no touches given this passes an empty array, so the frame runs with no finger down.
		Input.SetTouches (touches);
		Engine.Step (FrameTime);
	}

	public static void Wait (float seconds)
	{
		// The frame count is the time divided by 0.02 s, rounded to the nearest whole number. One
		// second gives 50 frames and 0.5 gives 25. A very short wait such as 0.005 s gives none.
		for (int i = 0; i < Math.Round (seconds / FrameTime); i++)
			Frame ();
	}

	static Camera View ()
	{
		// Camera.main is tried first. When it is null, the first active object in Engine.Objects
		// that has a camera is used, and null is returned if there is none.
		Camera c = Camera.main;
		if (c != null)
			return c;
		foreach (GameObject go in Engine.Objects)
			if (go.activeInHierarchy && go.camera != null)
				return go.camera;
		return null;
	}

	static bool OnScreen (string name, out Vector3 point)
	{
		point = Vector3.zero;
		// The name is tried before the tag.
		GameObject go = GameObject.Find (name) ?? GameObject.FindWithTag (name);
		Camera cam = View ();
		// A GUI button whose label equals the name is used only when no object matched. Its rect
		// centre goes through the GUI matrix, then y is flipped, because GUI y runs down from the
		// top while screen y runs up. For example, a centre at y 100 on a 480-high screen gives
		// screen y 380.
		foreach (GUI.Item b in GUI.Drawn)
			if (go == null && b.kind == "Button" && b.text == name) {
				Vector2 c = b.matrix.MultiplyPoint (new Vector2 (b.rect.x + b.rect.width / 2, b.rect.y + b.rect.height / 2));
				point = new Vector3 (c.x, Screen.height - c.y, 0);
				return true;
			}
		if (go == null || cam == null) {
			Print ("No active object " + name);
			return false;
		}
		// z is zeroed because touches are 2D. A point outside 0..width or 0..height fails with a
		// message, and no frames run.
		point = cam.WorldToScreenPoint (go.transform.position);
		point.z = 0;
		if (point.x < 0 || point.y < 0 || point.x > Screen.width || point.y > Screen.height) {
			Print (name + " is off screen");
			return false;
		}
		return true;
	}

	/// <summary>
	/// Every touch uses finger id 0, so a tap or drag is always one finger.
	/// </summary>
	static Touch Finger (TouchPhase phase, Vector3 at) { return new Touch { fingerId = 0, phase = phase, position = at }; }

	/// <summary>A finger touches the object (by name, else by tag) and lifts the next frame; the mouse button goes down and up over it.</summary>
	public static void Tap (string name)
	{
		Vector3 p;
		if (!OnScreen (name, out p))
			return;
		// Mouse down goes with the Began frame and mouse up with the Ended frame, so a tap takes
		// two frames.
		Input.SetMouse (p, true);
		Frame (Finger (TouchPhase.Began, p));
		Input.SetMouse (p, false);
		Frame (Finger (TouchPhase.Ended, p));
	}

	/// <summary>A finger touches the object, moves to the world point (x, 0, z) over a few frames and lifts.</summary>
	public static void Drag (string name, float x, float z)
	{
		Vector3 p;
		if (!OnScreen (name, out p))
			return;
		// The target is the ground point (x, 0, z), projected by the same camera as the start
		// point.
		Vector3 to = View ().WorldToScreenPoint (new Vector3 (x, 0, z));
		to.z = 0;
		Input.SetMouse (p, true);
		Frame (Finger (TouchPhase.Began, p));
		// Five Moved frames run at 1/5, 2/5 and so on up to 5/5 of the way, so the last Moved
		// touch is already at the target. With Began and Ended, a drag takes seven frames.
		for (int i = 1; i <= 5; i++) {
			Vector3 at = Vector3.Lerp (p, to, i / 5f);
			Input.SetMouse (at, true);
			Frame (Finger (TouchPhase.Moved, at));
		}
		Input.SetMouse (to, false);
		Frame (Finger (TouchPhase.Ended, to));
	}

	public static string Show (string name)
	{
		// When Find returns null, Engine.Objects is searched by exact name. Only if that also
		// fails is the text read as Class.member.
		GameObject go = GameObject.Find (name);
		if (go == null) {
			go = Engine.Objects.FirstOrDefault (o => o.name == name);
			if (go == null)
				return ShowStatic (name);
		}
		// The TextMesh text and the renderer colour are added only when the object has them.
		string s = go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.position;
		if (go.GetComponent<TextMesh> () != null)
			s += ", text \"" + go.GetComponent<TextMesh> ().text + "\"";
		if (go.renderer != null)
			s += ", colour " + go.renderer.material.color;
		return s;
	}

	public static string Show (string name, string member)
	{
		// member must be exactly Component.member. "bar" or "A.B.c" give the "No ..." message, as
		// do an unknown object and a missing component.
		GameObject go = GameObject.Find (name) ?? Engine.Objects.FirstOrDefault (o => o.name == name);
		string[] p = member.Split ('.');
		Component c = go == null || p.Length != 2 ? null : go.GetComponent (p [0]);
		if (c == null)
			return "No " + member + " on " + name;
		return name + " " + member + " = " + Format (Value (c.GetType (), c, p [1]));
	}

	static string ShowStatic (string what)
	{
		// The last dot splits the class from the member, so "Time.timeScale" gives class Time and
		// member timeScale.
		int dot = what.LastIndexOf ('.');
		if (dot < 0)
			return "No object " + what;
		string cls = what.Substring (0, dot);
		// The class is matched against Type.Name, the short name without namespace. The game's
		// assembly is searched before the one holding GameObject, so a game class wins over an
		// engine class of the same name.
		Type t = new[] { typeof(MothershipMove).Assembly, typeof(GameObject).Assembly }.Select (a => a.GetTypes ().FirstOrDefault (x => x.Name == cls)).FirstOrDefault (x => x != null);
		return t == null ? "No object or class " + cls : what + " = " + Format (Value (t, null, what.Substring (dot + 1)));
	}

	public static object Value (Type t, object o, string member)
	{
		// Private fields of a base type aren't returned when a derived type is asked, so each base
		// type is asked in turn.
		const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		for (; t != null; t = t.BaseType) {
			FieldInfo f = t.GetField (member, all);
			// At each level a field is preferred over a property of the same name.
			if (f != null)
				return f.GetValue (o);
			PropertyInfo pr = t.GetProperty (member, all);
			if (pr != null)
				return pr.GetValue (o);
		}
		// This is returned as text, so Format prints it like any other value.
		return "(no such member)";
	}

	static string Format (object v)
	{
		// Floats show at most two decimals in invariant culture: 3.14159 shows "3.14", 2.5 shows
		// "2.5" and 4 shows "4".
		if (v is float)
			return ((float)v).ToString ("0.##", CultureInfo.InvariantCulture);
		// Each array element goes through Format again, for example [1.5, 2, null].
		if (v is Array)
			return "[" + string.Join (", ", ((Array)v).Cast<object> ().Select (Format)) + "]";
		return v == null ? "null" : v.ToString ();
	}
}
