/*
 * Checks combat by stepping frames directly or by waiting, then reading the Game Pool's shot
 * arrays and the units' defense. Fired shots are pooled objects that are switched on and off
 * again. A pool with no free slot falls back to instantiating the heavy-shot prefab. One bomb shot
 * damages every ship it touches in a single step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Fighters and interceptors fire a salvo from the Game Pool when an enemy comes within range.
public class RangeTests
{
	[Fact]
	public void AFighterInRangeFiresPooledShotsThatHitAndReturn ()
	{
		Play.Battle ("1", 2);
		Play.Run ("tap ship1", "tap ship1rouge");
		GameObject red = Play.Clones ("FighterRouge") [0];
		GameObject[] shots = GameObject.Find ("Game Pool").GetComponent<GamePoolScript> ().pool_shoot;
		bool fired = false;
		// Up to 200 frames run, stopping once the red fighter is gone. Any frame with an active
		// pooled shot counts as firing.
		for (int i = 0; i < 200 && red.activeSelf; i++) {
			Host.Frame ();
			fired |= shots.Any (s => s.activeSelf);
		}
		Assert.True (fired);
		Assert.False (red.activeSelf);
		Assert.Equal (0, Interface_J2_Script.FIGHTER_R);
		Play.Run ("wait 3");
		Assert.DoesNotContain (shots, s => s.activeSelf);
	}

	[Fact]
	public void ADryPoolFallsBackOnTheHeavyShotPrefab ()
	{
		Play.Battle ("1", 2);
		GamePoolScript pool = GameObject.Find ("Game Pool").GetComponent<GamePoolScript> ();
		Assert.Equal (300, pool.pool_tir_lourd_jaune.Length);
		// With all 300 heavy-shot slots marked busy, both shots must be new instances, counted as
		// live clones plus their explosions.
		for (int k = 0; k < 300; k++)
			pool.etat_tir_lourd_jaune [k] = true;
		GameObject range = Host.Obj ("PorteeJaune", null, 30, 0, 175);
		Host.Add<SphereCollider> (range, c => {
			c.radius = 25;
			c.isTrigger = true;
		});
		Host.Add<PorteeJaune> (range, p => p.nombreDeTir = 2);
		Play.Run ("wait 0.5");
		Assert.Equal (2, Play.Clones ("TirLourd_Jaune").Length + StandIn.Engine.Objects.Count (o => o.name == "Explosion_TirLourd_Jaune(Clone)"));
		Assert.DoesNotContain (pool.pool_tir_lourd_jaune, s => s.activeSelf);
	}

	[Fact]
	public void ABombTouchingTwoShipsInOneStepHitsBoth ()
	{
		Play.Battle ("1", 2);
		Interface_J1_Script.production = 150;
		Play.Run ("tap ship3", "tap ship1rouge", "wait 1", "tap ship1rouge");
		GameObject[] red = Play.Clones ("FighterRouge");
		// Two red fighters are stacked on one point and a bomber shot is spawned there. Each must
		// end at -30.
		red [1].transform.position = red [0].transform.position;
		Object.Instantiate (Play.Clones ("BomberVert") [0].GetComponent<BomberVert> ().tir, red [0].transform.position, Quaternion.identity);
		Host.Frame ();
		Host.Frame ();
		Assert.All (red, r => Assert.Equal (-30, r.GetComponent<FighterRouge> ().defense));
	}
}
