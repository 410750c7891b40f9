/*
 * Runs the solo levels with a single fingerprint and checks the AI opponents through their own
 * fields: MothershipRouge_IA's position, direction and speed, and the static production of
 * IA_middle_Mothership and IA_hard_Mothership. Red units are counted as active clones. The end
 * scenes are reached by zeroing a mothership's defense and waiting until the loaded level changes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Solo: green against MothershipRouge_IA (levels 13, 15, 16), the older AI scripts, and the solo end screens.
public class SoloTests
{
	[Fact]
	public void OneFingerprintStartsTheSoloGame ()
	{
		Play.Level ("13", "wait 0.1");
		Assert.Equal (0, Time.timeScale);
		Play.Run ("tap Fingerprint_J1", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Assert.True (GameObject.Find ("MenuPause").GetComponent<MenuPause> ().game_begin);
	}

	[Fact]
	public void TheAIMovesInItsBoundsProducesAndBuilds ()
	{
		Play.Battle ("16", 1);
		Vector3 start = GameObject.Find ("MothershipRouge").transform.position;
		Play.Run ("wait 20");
		Vector3 now = GameObject.Find ("MothershipRouge").transform.position;
		Assert.NotEqual (start, now);
		// After 20 s the AI mothership must have moved yet stay within x -110 to 170 and z 100 to
		// 300, and at least one red unit must exist.
		Assert.InRange (now.x, -110, 170);
		Assert.InRange (now.z, 100, 300);
		Assert.NotEmpty (Play.Clones ("FighterRouge").Concat (Play.Clones ("InterceptorRouge")).Concat (Play.Clones ("BomberRouge")));
		Play.Battle ("13", 1);
		MothershipRouge_IA ai = Play.Get<MothershipRouge_IA> ("MothershipRouge");
		// Placed at x 165, heading right at speed 10, the AI must turn back: after 1.5 s it sits
		// left of 160.
		ai.transform.localPosition = new Vector3 (165, 0, 200);
		ai.dirX = 1;
		ai.dirZ = 0;
		ai.speedX = 10;
		Play.Run ("wait 1.5");
		Assert.True (ai.transform.localPosition.x < 160);
	}

	[Fact]
	public void GreenShipsHuntTheAIMothership ()
	{
		Play.Battle ("13", 1);
		Play.Run ("tap ship1");
		FighterVert fighter = Play.Clones ("FighterVert") [0].GetComponent<FighterVert> ();
		Assert.Equal ("MothershipRouge_IA", fighter.target.tag);
		GameManagerScript manager = Play.Get<GameManagerScript> ("Game Manager");
		// With every red unit disabled, the interceptor's target search is left with the AI
		// mothership.
		foreach (GameObject red in Play.Clones ("FighterRouge").Concat (Play.Clones ("InterceptorRouge")).Concat (Play.Clones ("BomberRouge")))
			red.SetActive (false);
		Interface_J1_Script.production = 200;
		Play.Run ("tap ship2");
		InterceptorVert interceptor = Play.Clones ("InterceptorVert") [0].GetComponent<InterceptorVert> ();
		Assert.Equal ("MothershipRouge_IA", manager.InterceptorFindTarget (interceptor.gameObject, interceptor).tag);
	}

	[Fact]
	public void ALostGreenBomberIsCountedOutAndRefunded ()
	{
		Play.Battle ("13", 1);
		Interface_J1_Script.production = 150;
		Play.Run ("tap ship3");
		Assert.Equal (1, Interface_J1_Script.BOMBER);
		// At zero defense the bomber is counted out, and production, 150 before the purchase, ends
		// between 5 and 8 after its refund.
		Play.Clones ("BomberVert") [0].GetComponent<BomberVert> ().defense = 0;
		Play.Run ("wait 0.1");
		Assert.Equal (0, Interface_J1_Script.BOMBER);
		Assert.InRange (Interface_J1_Script.production, 5, 8);
	}

	[Fact]
	public void TheAIsDeathLoadsItsVictoryAndGreensTheGameOver ()
	{
		Play.Battle ("15", 1);
		MothershipRouge_IA.defense = 0;
		Play.Run ("wait 4.5");
		// Level 15's win loads 17, whose Play button reloads 15. Level 13's loss loads the
		// game-over scene, whose Menu button returns to 0.
		Assert.Equal (17, Application.loadedLevel);
		Play.Run ("tap _Play");
		Assert.Equal (15, Application.loadedLevel);
		Play.Battle ("13", 1);
		Play.Get<MothershipVert> ("MothershipVert").defense = 0;
		Play.Run ("wait 4.5");
		Assert.Equal ("scene_end_solo_gameover", Application.loadedLevelName);
		Play.Run ("tap _Menu");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Theory]
	[InlineData ("solo_ia_middle")]
	[InlineData ("solo_ia_hard")]
	public void TheOlderAIsRideTheirPathProduceAndSendShips (string scene)
	{
		Play.Battle (scene, 1);
		Vector3 start = GameObject.Find ("MothershipRouge").transform.position;
		Play.Run ("wait 10");
		Assert.NotEqual (start, GameObject.Find ("MothershipRouge").transform.position);
		Assert.NotEmpty (Play.Clones ("FighterRouge").Concat (Play.Clones ("InterceptorRouge")));
		float production = scene == "solo_ia_hard" ? IA_hard_Mothership.production : IA_middle_Mothership.production;
		Assert.True (production > 0);
		for (int i = 0; i < 40; i++) {
			// Both static productions are refilled to 2000 before each of 40 two-second waits, so
			// the AI builds until it holds exactly ten ships.
			IA_hard_Mothership.production = IA_middle_Mothership.production = 2000;
			Play.Run ("wait 2");
		}
		GameObject[] ships = Play.Clones ("FighterRouge").Concat (Play.Clones ("InterceptorRouge")).ToArray ();
		Assert.Equal (10, ships.Length);
		foreach (GameObject ship in ships)
			ship.SetActive (false);
		Play.Run ("wait 20");
		Assert.NotEmpty (Play.Clones ("FighterRouge").Concat (Play.Clones ("InterceptorRouge")));
	}
}
