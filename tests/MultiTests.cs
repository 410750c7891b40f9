/*
 * Each test brings a multiplayer level to a running game with Play.Battle, sets HUD and mothership
 * fields directly, and then advances time with wait commands. Fields such as
 * MothershipRouge.defense and Interface_J1_3P_Script.production are static, so every test shares
 * them, and the assembly disables test parallelization.
 */
using UnityEngine;
using Xunit;

// Three players (level 2) and four (level 3): start screens, HUDs, choosing an enemy, elimination and the end screens.
public class MultiTests
{
	[Fact]
	public void EveryPlayerMustBeReadyToStart ()
	{
		// Level 2 waits for three fingerprints and level 3 for four. One short, time scale stays 0
		// even after a second of waiting.
		Play.Level ("2", "tap Fingerprint_J1", "tap Fingerprint_J2", "wait 1");
		Assert.Equal (0, Time.timeScale);
		Play.Run ("tap Fingerprint_J3", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Play.Level ("3", "tap Fingerprint_J1", "tap Fingerprint_J2", "tap Fingerprint_J3", "wait 1");
		Assert.Equal (0, Time.timeScale);
		Play.Run ("tap Fingerprint_J4", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Assert.True (GameObject.Find ("MenuPause").GetComponent<MenuPause> ().game_begin);
	}

	[Fact]
	public void TheOtherThreePlayerStartScreenSaysReady ()
	{
		// The scene is loaded by name. J2's tap alone turns its label to the ready text, and the
		// start screen object is gone once all three players have tapped.
		Play.Level ("level2_ready_texts", "tap Fingerprint_J2");
		Assert.Equal ("Ready !!!", Play.Get<TextMesh> ("Ready_J2").text);
		Play.Run ("tap Fingerprint_J1", "tap Fingerprint_J3", "wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("Ecran_Start"));
	}

	[Fact]
	public void YellowAndBlueBuildAndCountTheirShips ()
	{
		Play.Battle ("3", 4);
		// Player 3 builds a yellow fighter and player 4 a blue one. After 0.1 s each population
		// label reads one of a limit of ten.
		Play.Run ("tap ship1jaune", "tap ship1bleu", "wait 0.1");
		Assert.Equal (1, Play.Get<Interface_J3_4P_Script> ("InterfaceJ3").FIGHTER_J);
		Assert.Single (Play.Clones ("FighterJaune"));
		Assert.Single (Play.Clones ("FighterBleu"));
		Assert.Equal ("SHIPS : 1/10", Play.Get<TextMesh> ("Population_Bleu").text);
		Assert.Equal ("SHIPS : 1/10", Play.Get<TextMesh> ("Population_Jaune").text);
		// The text is compared with production.ToString(), so the label holds the plain value.
		Assert.Equal (Play.Get<Interface_J4_4P_Script> ("InterfaceJ4").production.ToString (), Play.Get<TextMesh> ("Prod_j4").text);
	}

	[Fact]
	public void AYellowUnitWithoutDefenseExplodesWhereItIsAndRefundsFive ()
	{
		Play.Battle ("2", 3);
		Interface_J3_3P_Script hud = Play.Get<Interface_J3_3P_Script> ("InterfaceJ3");
		// Production is set high before the two taps. With defense forced to 0, one 0.02 s wait
		// removes both units.
		hud.production = 400;
		Play.Run ("tap ship2jaune", "tap ship3jaune");
		GameObject interceptor = Play.Clones ("InterceptorJaune") [0], bomber = Play.Clones ("BomberJaune") [0];
		interceptor.GetComponent<InterceptorJaune> ().defense = 0;
		bomber.GetComponent<BomberJaune> ().defense = 0;
		Vector3 at = bomber.transform.position;
		float production = hud.production;
		Play.Run ("wait 0.02");
		Assert.False (interceptor.activeSelf || bomber.activeSelf);
		// The gain of 10 to 11 is two refunds of five plus a little production growth during the
		// wait.
		Assert.InRange (hud.production - production, 10, 11);
		Assert.Equal (at, bomber.transform.position);
		// The bomber is disabled where it stood, not moved away, and no output line reports that
		// something couldn't be started.
		Assert.DoesNotContain (Host.Output, line => line.Contains ("couldn't be started"));
	}

	[Fact]
	public void ProductionNeverPassesItsCap ()
	{
		Play.Battle ("2", 3);
		// At mothership level 3 and 499 production, 0.08 s of growth must stop at 500.
		Interface_J1_3P_Script.levelMothership = 3;
		Interface_J1_3P_Script.production = 499;
		Play.Run ("wait 0.08");
		Assert.Equal ("500", Play.Get<TextMesh> ("Prod_j1").text);
	}

	[Fact]
	public void ATargetButtonAimsNewShipsAtThatColour ()
	{
		Play.Battle ("3", 4);
		// BleucontreVert sets J4's target to green and enlarges the green button to x scale 31,
		// while the red button stays at 20. A fighter built afterwards is aimed at the green
		// mothership.
		Play.Run ("tap BleucontreVert");
		Assert.Equal ("green", Play.Get<Interface_J4_4P_Script> ("InterfaceJ4").colortarget);
		Assert.Equal (31, GameObject.Find ("InterfaceJ4/Target_buttons/Target_Vert").transform.localScale.x);
		Assert.Equal (20, GameObject.Find ("InterfaceJ4/Target_buttons/Target_Rouge").transform.localScale.x);
		Play.Run ("tap ship1bleu");
		Assert.Equal ("MothershipVert", Play.Clones ("FighterBleu") [0].GetComponent<FighterBleu> ().target.tag);
		Play.Battle ("2", 3);
		Vector3 target = GameObject.Find ("InterfaceJ3/Target_buttons/Target_Rouge").transform.position;
		// In the three-player level, tapping JaunecontreRouge leaves J3's target green. Only
		// dragging the yellow mothership onto the red target button switches it to red.
		Play.Run ("tap JaunecontreRouge");
		Assert.Equal ("green", Play.Get<Interface_J3_3P_Script> ("InterfaceJ3").colortarget);
		Play.Run ("drag MothershipJaune " + target.x + " " + target.z);
		Assert.Equal ("red", Play.Get<Interface_J3_3P_Script> ("InterfaceJ3").colortarget);
	}

	[Fact]
	public void ALongDragKeepsTheCourseLineShown ()
	{
		Play.Battle ("2", 3);
		// Each course line must stay enabled through 3.5 s of a held, jittering drag. The
		// four-player level uses Host.Colours, and a colour's index there also gives its finger
		// id.
		foreach (string colour in new[] { "Vert", "Rouge", "Jaune" })
			Assert.True (Play.CourseShownWhileDragging (colour, 3.5f), colour);
		Play.Battle ("3", 4);
		foreach (string colour in Host.Colours)
			Assert.True (Play.CourseShownWhileDragging (colour, 3.5f), colour);
	}

	[Fact]
	public void YellowsManagerRetargetsOnGreenWithTwoPlayers ()
	{
		Play.Battle ("1", 2);
		// The yellow manager is added by hand with two players, and a bare fighter object is
		// passed in. The target found is green's mothership, and the fighter turns on chase mode.
		GameManagerJauneScript manager = GameObject.Find ("Game Manager").AddComponent<GameManagerJauneScript> ();
		manager.nombre_de_joueur = 2;
		FighterJaune fighter = new GameObject ("FighterJaune").AddComponent<FighterJaune> ();
		Assert.Equal ("MothershipVert", manager.FighterFindTarget (fighter.gameObject, fighter).tag);
		Assert.True (fighter.modChasse);
	}

	[Fact]
	public void WhenTheTargetDiesTheHudAimsAtALiveOne ()
	{
		Play.Battle ("2", 3);
		Assert.Equal ("red", Play.Get<Interface_J1_3P_Script> ("InterfaceJ1").colortarget);
		// With red dead, J1 retargets yellow, J2's panel moves to y -1000, and two motherships are
		// counted alive.
		MothershipRouge.defense = 0;
		Play.Run ("wait 0.5");
		Assert.Equal ("yellow", Play.Get<Interface_J1_3P_Script> ("InterfaceJ1").colortarget);
		Assert.Equal (-1000, GameObject.Find ("Position_Interface_J2").transform.localPosition.y);
		Assert.Equal (2, Play.Get<GameManagerScript> ("Game Manager").nombre_mothership_alive);
	}

	[Fact]
	public void TheLastMothershipStandingWins ()
	{
		Play.Battle ("2", 3);
		// With red and green at zero defense, yellow's win scene loads after 5 s, and its Play
		// button reloads level 2.
		MothershipRouge.defense = 0;
		Play.Get<MothershipVert> ("MothershipVert").defense = 0;
		Play.Run ("wait 5");
		Assert.Equal ("scene_end_1v1v1_winyellow", Application.loadedLevelName);
		Play.Run ("tap _Play");
		Assert.Equal (2, Application.loadedLevel);
		Play.Battle ("3", 4);
		// Four players: only green is left, its end scene loads, and Play reloads level 3.
		MothershipRouge.defense = 0;
		MothershipBleu.defense = 0;
		Play.Get<MothershipJaune> ("MothershipJaune").defense = 0;
		Play.Run ("wait 5");
		Assert.Equal ("scene_end_1v1v1v1_wingreen", Application.loadedLevelName);
		Play.Run ("tap _Play");
		Assert.Equal (3, Application.loadedLevel);
	}
}
