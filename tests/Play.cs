using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the host as a player would, and reads the game back.
static class Play
{
	/// <summary>
	/// The test fails before any command runs if the host cannot start the level.
	/// </summary>
	public static void Level (string level, params string[] commands)
	{
		Assert.True (Host.Start (level));
		Run (commands);
	}

	public static void Run (params string[] commands)
	{
		foreach (string c in commands)
			Host.Run (c);
	}

	/// <summary>The level loaded, every player's fingerprint tapped, the game running.</summary>
	public static void Battle (string level, int players)
	{
		Level (level);
		for (int n = 1; n <= players; n++)
			Run ("tap Fingerprint_J" + n);
		// After a second of play the time scale must be 1, which shows both fingerprints unfroze
		// the game.
		Run ("wait 1");
		Assert.Equal (1, Time.timeScale);
	}

	/// <summary>A finger of its own holds the colour's mothership and moves a little every frame; whether its course line stayed shown.</summary>
	public static bool CourseShownWhileDragging (string colour, float seconds)
	{
		Vector3 at = Camera.main.WorldToScreenPoint (GameObject.Find ("Mothership" + colour).transform.position);
		// Touches use screen points, so the depth is dropped.
		at.z = 0;
		// Finger ids are the colour's one-based position in Host.Colours. A colour that is not
		// listed gets 0.
		int finger = System.Array.IndexOf (Host.Colours, colour) + 1;
		LineRenderer line = Get<LineRenderer> ("FeedbackDeplacement_" + colour);
		Host.Frame (new Touch { fingerId = finger, phase = TouchPhase.Began, position = at });
		bool shown = true;
		for (int i = 0; i < seconds / Host.FrameTime; i++) {
			// The offset cycles through 0 to 9 pixels, so every frame is a real move that never
			// drifts far from the ship.
			Host.Frame (new Touch { fingerId = finger, phase = TouchPhase.Moved, position = at + Vector3.right * (i % 10) });
			// A single frame with the line hidden makes the result false.
			shown &= line.enabled;
		}
		return shown;
	}

	/// <summary>
	/// Only active clones count, so disabled pooled objects are left out.
	/// </summary>
	public static GameObject[] Clones (string name) { return Engine.Objects.Where (o => o.name == name + "(Clone)" && o.activeInHierarchy).ToArray (); }

	public static T Get<T> (string name) where T : Component { return GameObject.Find (name).GetComponent<T> (); }
}
