/*
 * Fires nukes in the two-player level by tapping one's own mothership, which spends production and
 * spawns a Nuke clone. The clone flies across, is destroyed on arrival and leaves a damage zone
 * near the enemy. The nukeBoost upgrade raises the static damage used by the next strike.
 */
using UnityEngine;
using Xunit;

// Tapping one's own mothership launches a missile that leaves a damage zone where it hits.
public class NukeTests
{
	[Fact]
	public void TheMissileFliesToTheEnemyAndLeavesItsDamageZone ()
	{
		Play.Battle ("1", 2);
		Interface_J1_Script.production = 150;
		Play.Run ("tap MothershipVert");
		// 150 drops to between 50 and 52: the launch costs 100, plus a little growth.
		Assert.InRange (Interface_J1_Script.production, 50, 52);
		GameObject missile = Play.Clones ("Nuke_Vert") [0];
		Play.Run ("wait 0.5");
		Assert.True (missile.transform.position.z > -40);
		Play.Run ("wait 4");
		Assert.True (missile == null);
		GameObject zone = GameObject.Find ("Damage_Zone_vert(Clone)") ?? System.Linq.Enumerable.First (StandIn.Engine.Objects, o => o.name == "Damage_Zone_vert(Clone)");
		Assert.True (Vector3.Distance (zone.transform.position, GameObject.Find ("MothershipRouge").transform.position) < 25);
	}

	[Fact]
	public void EachNukeBoostMakesTheNextMissileFasterAndHarder ()
	{
		Play.Battle ("1", 2);
		Play.Run ("tap MothershipRouge", "wait 1");
		float slow = Play.Clones ("Nuke_Rouge") [0].transform.position.z;
		Play.Run ("wait 29.5", "tap InterfaceJ2/Upgrades/nukeBoost", "wait 0.1");
		Assert.Equal (50, NuclearStaticScript.degats_R);
		Play.Run ("tap MothershipRouge", "wait 1");
		Assert.True (Play.Clones ("Nuke_Rouge") [0].transform.position.z < slow);
		Play.Get<MothershipVert> ("MothershipVert").bouclier = 0;
		Play.Run ("wait 5");
		// 50 / 3 is integer division, giving 16, so green's defense ends at 984 once its shield is
		// zeroed.
		Assert.Equal (1000 - 50 / 3, Play.Get<MothershipVert> ("MothershipVert").defense);
	}
}
