// Stand-in for the iTween add-on: MoveTo (position, x/y/z, islocal, path, movetopath, looktopath, axis, time, delay,
// looptype loop/pingpong, linear easing), LookTo and LookUpdate (looktarget, axis, time). Own code written from the
// game's calls; not iTween. A tween is a component on its object that moves it each frame on game time.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each call adds a tween component that, after its delay, moves or turns its object linearly and
/// then destroys itself or restarts. Unlike iTween, speed and easetype are ignored, and looptype
/// must be a string.
/// </summary>
public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float elapsed, delay, duration;
	List<Vector3> points;
	bool local, lookAlong, yAxisOnly, forward = true, running;
	Quaternion lookFrom;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable ();
		// An odd trailing argument is silently dropped here, whereas iTween's Hash logs an error
		// and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2)
			h [args [i]] = args [i + 1];
		return h;
	}

	static float Number (Hashtable a, string key, float byDefault) { return a.ContainsKey (key) ? Convert.ToSingle (a [key]) : byDefault; }
	static bool Flag (Hashtable a, string key) { return a.ContainsKey (key) && (bool)a [key]; }

	static void Launch (GameObject target, string kind, Hashtable args)
	{
		foreach (Component c in target.components.ToArray ())
			if (c is iTween && ((iTween)c).kind == kind) {
				((iTween)c).enabled = false;
				Destroy (c);
			}
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		t.args = args;
		t.delay = Number (args, "delay", 0);
		t.duration = Number (args, "time", 1);
		t.yAxisOnly = (args ["axis"] as string) == "y";
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }
	public static void LookTo (GameObject target, Hashtable args) { Launch (target, "look", args); }

	// Called every frame by its caller: turns a step toward the target, as far as this frame allows.
	public static void LookUpdate (GameObject target, Hashtable args)
	{
		// Only a Transform looktarget is read here and in LookTo; iTween also accepts a Vector3,
		// which this stub ignores.
		Transform to = args ["looktarget"] as Transform;
		if (to != null)
			target.transform.rotation = Quaternion.Slerp (target.transform.rotation, Look (target.transform, to.position, (args ["axis"] as string) == "y"), Time.deltaTime / Number (args, "time", 1));
	}

	static Quaternion Look (Transform from, Vector3 at, bool yAxisOnly)
	{
		Vector3 d = at - from.position;
		if (yAxisOnly)
			d.y = 0;
		return d.magnitude < 1e-6f ? from.rotation : Quaternion.LookRotation (d);
	}

	Vector3 Position { get { return local ? transform.localPosition : transform.position; } set { if (local) transform.localPosition = value; else transform.position = value; } }

	void Begin ()
	{
		running = true;
		local = Flag (args, "islocal");
		if (kind == "look") {
			lookFrom = transform.rotation;
			return;
		}
		points = new List<Vector3> ();
		Vector3 p = Position;
		if (args ["path"] is Vector3[]) {
			if (Flag (args, "movetopath"))
				points.Add (p);
			points.AddRange ((Vector3[])args ["path"]);
			lookAlong = Flag (args, "looktopath");
		} else {
			Vector3 to = args ["position"] is Vector3 ? (Vector3)args ["position"] : p;
			to.x = Number (args, "x", to.x);
			to.y = Number (args, "y", to.y);
			to.z = Number (args, "z", to.z);
			points.Add (p);
			points.Add (to);
		}
		Position = points [0];
	}

	static float Length (List<Vector3> l)
	{
		float s = 0;
		for (int i = 1; i < l.Count; i++)
			s += Vector3.Distance (l [i - 1], l [i]);
		return s;
	}

	Vector3 At (float t)
	{
		float want = t * Length (points);
		for (int i = 1; i < points.Count; i++) {
			float seg = Vector3.Distance (points [i - 1], points [i]);
			if (want <= seg || i == points.Count - 1)
				return seg < 1e-6f ? points [i] : Vector3.Lerp (points [i - 1], points [i], want / seg);
			want -= seg;
		}
		return points [0];
	}

	public void Update ()
	{
		if (delay > 0) {
			delay -= Time.deltaTime;
			return;
		}
		if (!running)
			Begin ();
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Mathf.Clamp01 (elapsed / duration);
		if (kind == "look") {
			Transform to = args ["looktarget"] as Transform;
			if (to != null)
				transform.rotation = Quaternion.Slerp (lookFrom, Look (transform, to.position, yAxisOnly), t);
		} else {
			Vector3 before = Position;
			Position = At (forward ? t : 1 - t);
			if (lookAlong && (Position - before).magnitude > 1e-6f)
				transform.rotation = Look (transform, transform.position + (Position - before), yAxisOnly);
		}
		if (t < 1)
			return;
		string loop = args ["looptype"] as string;
		if (kind == "move" && loop == "loop") {
			if (points.Count > 2 && Flag (args, "movetopath") && args ["path"] is Vector3[])
				points.RemoveAt (0);
			elapsed = 0;
		} else if (kind == "move" && loop == "pingpong") {
			forward = !forward;
			elapsed = 0;
		} else
			Destroy (this);
	}
}
