// Stand-in for Unity 4's static services (Time, Input, Physics, Screen, Application, PlayerPrefs, Resources, Debug,
// GUI): only the members the game calls, plus the few the host needs to feed input and read what was drawn; not Unity.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		static List<Touch> touches = new List<Touch> ();
		static bool mouse, mouseBefore;
		public static Vector3 mousePosition;
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches [index]; }
		/// <summary>
		/// Only the left button is tracked here; any other button reads false whatever the host
		/// feeds.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && mouse; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouse && !mouseBefore; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && !mouse && mouseBefore; }

		/// <summary>Host: the touches of the coming frame.</summary>
		public static void SetTouches (params Touch[] now) { touches = new List<Touch> (now); }
		/// <summary>Host: the mouse of the coming frame.</summary>
		public static void SetMouse (Vector3 position, bool buttonDown)
		{
			mousePosition = position;
			mouse = buttonDown;
		}
		internal static void NextFrame ()
		{
			touches.Clear ();
			mouseBefore = mouse;
		}
		internal static void Reset ()
		{
			touches.Clear ();
			mouse = mouseBefore = false;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		static IEnumerable<Collider> Colliders ()
		{
			foreach (GameObject go in Engine.Objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled)
							yield return (Collider)c;
		}

		// As with the project setting "Raycasts Hit Triggers" off: a unit's range sphere doesn't catch a finger.
		// As with the project setting "Raycasts Hit Triggers" off: a unit's range sphere doesn't catch a finger.
		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast (ray, out hit, Mathf.Infinity); }
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit ();
			float best = distance;
			foreach (Collider c in Colliders ()) {
				if (c.isTrigger)
					continue;
				Vector3 oc = ray.origin - c.WorldCenter;
				float r = c.WorldRadius, b = Vector3.Dot (oc, ray.direction), q = Vector3.Dot (oc, oc) - r * r, disc = b * b - q;
				if (disc < 0)
					continue;
				// A ray whose origin lies inside a sphere hits it at distance 0 here, whereas
				// Unity ignores colliders that a ray starts inside.
				float t = -b - (float)Math.Sqrt (disc);
				if (t < 0)
					t = 0;
				if (q > 0 && b > 0 || t > best)
					continue;
				best = t;
				hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
			}
			return hit.collider != null;
		}

		// Rigidbodies move by their velocity; a trigger that starts to overlap another collider sends OnTriggerEnter to both.
		internal static void Step (float dt, ref HashSet<(Collider, Collider)> touching)
		{
			// Moves by velocity only, with no gravity or collision response, both of which a Unity
			// Rigidbody has by default.
			foreach (GameObject go in Engine.Objects)
				if (go.activeInHierarchy && go.rigidbody != null)
					go.transform.position = go.transform.position + go.rigidbody.velocity * dt;
			var list = new List<Collider> (Colliders ());
			var now = new HashSet<(Collider, Collider)> ();
			var enters = new List<(Collider, Collider)> ();
			for (int i = 0; i < list.Count; i++)
				for (int j = i + 1; j < list.Count; j++) {
					Collider a = list [i], b = list [j];
					// No rigidbody is needed on either collider here, while Unity sends trigger
					// messages only when at least one has one. OnTriggerStay and OnTriggerExit are
					// never sent.
					if (!a.isTrigger && !b.isTrigger || a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody)
						continue;
					if (Vector3.Distance (a.WorldCenter, b.WorldCenter) > a.WorldRadius + b.WorldRadius)
						continue;
					now.Add ((a, b));
					if (!touching.Contains ((a, b)))
						enters.Add ((a, b));
				}
			touching = now;
			foreach (var p in enters)
				if (p.Item1.enabled && p.Item2.enabled && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy)
					Engine.TriggerEnter (p.Item1, p.Item2);
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";
		public static void LoadLevel (int index)
		{
			Engine.Output ("LoadLevel " + index);
			Engine.LoadLevel (index);
		}
		public static void LoadLevel (string name)
		{
			Engine.Output ("LoadLevel " + name);
			Engine.LoadLevel (name);
		}
		/// <summary>
		/// Only reports the call; nothing stops.
		/// </summary>
		public static void Quit () { Engine.Output ("Quit"); }
		public static void OpenURL (string url) { Engine.Output ("OpenURL " + url); }
		// Every level is on this machine: a level the host can build has finished streaming.
		public static float GetStreamProgressForLevel (int level) { return Engine.HasLevel (level) ? 1 : 0; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so values are lost when the process ends, unlike Unity, which saves
		/// them.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static int GetInt (string key) { object v; return prefs.TryGetValue (key, out v) && v is int ? (int)v : 0; }
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static string GetString (string key) { object v; return prefs.TryGetValue (key, out v) && v is string ? (string)v : ""; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		/// <summary>Host: what Load returns for a path.</summary>
		public static void Register (string path, Object asset) { assets [path] = asset; }
		public static Object Load (string path) { Object o; return assets.TryGetValue (path, out o) ? o : null; }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Output ("Log: " + message); }
	}

	public class GUISkin
	{
		public Font font;
	}

	// Immediate-mode GUI: what the last OnGUI pass drew is kept in Drawn; Button is true when the mouse is released inside it.
	public static class GUI
	{
		public struct Item
		{
			public string kind, text;
			public Rect rect;
			public Matrix4x4 matrix;
			public Texture texture;
			public override string ToString () { return kind + " " + rect + " \"" + text + "\""; }
		}
		static List<Item> pass = new List<Item> ();
		public static List<Item> Drawn = new List<Item> ();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static Color contentColor = Color.white;
		public static GUISkin skin = new GUISkin ();

		internal static void BeginPass ()
		{
			Drawn = pass;
			pass = new List<Item> ();
			matrix = Matrix4x4.identity;
		}
		static void Draw (string kind, Rect r, string text, Texture t)
		{
			pass.Add (new Item { kind = kind, rect = r, text = text, matrix = matrix, texture = t });
			Drawn = pass;
		}
		public static void Label (Rect position, string text) { Draw ("Label", position, text, null); }
		public static void DrawTexture (Rect position, Texture image) { Draw ("Texture", position, null, image); }
		public static bool Button (Rect position, string text)
		{
			Draw ("Button", position, text, null);
			Vector2 mouse = matrix.inverse.MultiplyPoint (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y));
			return Input.GetMouseButtonUp (0) && position.Contains (mouse);
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angle, Vector2 pivot)
		{
			double a = angle * Math.PI / 180;
			float c = (float)Math.Cos (a), s = (float)Math.Sin (a);
			GUI.matrix = Around (new Matrix4x4 { m00 = c, m01 = -s, m10 = s, m11 = c }, pivot) * GUI.matrix;
		}
		public static void ScaleAroundPivot (Vector2 scale, Vector2 pivot)
		{
			GUI.matrix = Around (new Matrix4x4 { m00 = scale.x, m11 = scale.y }, pivot) * GUI.matrix;
		}
		static Matrix4x4 Around (Matrix4x4 m, Vector2 p)
		{
			Matrix4x4 to = Matrix4x4.identity, back = Matrix4x4.identity;
			to.m03 = p.x;
			to.m13 = p.y;
			back.m03 = -p.x;
			back.m13 = -p.y;
			return to * m * back;
		}
	}
}
