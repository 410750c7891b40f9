using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the host as a player would, and reads the game back.
static class Play
{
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
		Run ("wait 1");
		Assert.Equal (1, Time.timeScale);
	}

	public static GameObject[] Clones (string name) { return Engine.Objects.Where (o => o.name == name + "(Clone)" && o.activeInHierarchy).ToArray (); }

	public static T Get<T> (string name) where T : Component { return GameObject.Find (name).GetComponent<T> (); }
}
