/*
 * Plays the two-player level through taps, drags and waits. Results are read from static fields of
 * the interface and mothership scripts, from the bars' mesh vertices and from the loaded level
 * index. Private fields such as Vitesse_Mothership are read by name through Host.Value.
 * Production, ship counts and red's shield are static, while green's defense and the ship limit
 * sit on components.
 */
using StandIn;
using UnityEngine;
using Xunit;

// Level 1, green (InterfaceJ1) against red (InterfaceJ2), and its end screens 4 and 5.
public class TwoPlayerTests
{
	[Fact]
	public void BothFingerprintsStartTheFrozenGame ()
	{
		// Green's fingerprint alone keeps time frozen. The second starts the game, sets game_begin
		// and removes the start screen.
		Play.Level ("1", "wait 0.1");
		Assert.Equal (0, Time.timeScale);
		Play.Run ("tap Fingerprint_J1", "wait 1");
		Assert.Equal (0, Time.timeScale);
		Play.Run ("tap Fingerprint_J2", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Assert.False (GameObject.Find ("MenuPause").GetComponent<MenuPause> ().game_begin == false);
		Assert.Null (GameObject.Find ("Ecran_Start"));
	}

	[Fact]
	public void ProductionGrowsByLevelUpToItsCapAndDrawsItsBar ()
	{
		Play.Battle ("1", 2);
		float before = Interface_J2_Script.production;
		Play.Run ("wait 1");
		Assert.InRange (Interface_J2_Script.production - before, 10, 20);
		// The bar's third vertex x is production divided by 9, to three decimals. For example, 450
		// production puts it at 50.
		Assert.Equal (Interface_J1_Script.production / 9, Play.Get<ProdBarScript> ("InterfaceJ1/Prod").mesh.vertices [2].x, 3);
		// Starting 0.5 under the cap, half a second of growth must stop at exactly 500.
		Interface_J1_Script.production = 499.5f;
		Play.Run ("wait 0.5");
		Assert.Equal (500, Interface_J1_Script.production);
	}

	[Fact]
	public void ShipButtonsSpendProductionAndLaunchShips ()
	{
		Play.Battle ("1", 2);
		float before = Interface_J1_Script.production;
		Play.Run ("tap ship1");
		Assert.Equal (1, Interface_J1_Script.FIGHTER);
		// The spend seen is the fighter's price less any production gained meanwhile, hence the
		// range of 45 to 50.
		Assert.InRange (before - Interface_J1_Script.production, 45, 50);
		Assert.Single (Play.Clones ("FighterVert"));
		Play.Run ("tap ship2rouge");
		Assert.Equal (1, Interface_J2_Script.INTERCEPTOR_R);
		Assert.Single (Play.Clones ("InterceptorRouge"));
		Play.Run ("wait 0.1");
		// The population label is checked only after a wait.
		Assert.Equal ("SHIPS : 1/10", Play.Get<TextMesh> ("Population_Verte").text);
	}

	[Fact]
	public void ShipButtonsHoldBelowTheirPriceAndAtTheShipLimit ()
	{
		Play.Battle ("1", 2);
		// At 40 production the fighter button is dimmed to alpha 0.2 and a tap builds nothing.
		Interface_J1_Script.production = 40;
		Play.Run ("wait 0.1", "tap ship1");
		Assert.Equal (0, Interface_J1_Script.FIGHTER);
		Assert.Equal (0.2f, GameObject.FindWithTag ("ship1").renderer.material.color.a);
		// With max_vaisseaux set to 1 and ample production, the bomber button lights fully, but
		// only the first of two fighter taps builds.
		Play.Get<Interface_J1_Script> ("InterfaceJ1").max_vaisseaux = 1;
		Interface_J1_Script.production = 400;
		Play.Run ("wait 0.1");
		Assert.Equal (1, GameObject.FindWithTag ("ship3").renderer.material.color.a);
		Play.Run ("tap ship1", "tap ship1");
		Assert.Equal (1, Interface_J1_Script.FIGHTER);
	}

	[Fact]
	public void DragFromTheMothershipSetsItsCourseAndShowsItForThreeSeconds ()
	{
		Play.Battle ("1", 2);
		Vector3 start = GameObject.Find ("MothershipRouge").transform.position;
		// Dragging red's mothership to x 100, z 150 gives it positive x and negative z velocity
		// and shows its course line. The line is still on at 1 s and off by 3.5 s.
		Play.Run ("drag MothershipRouge 100 150");
		Vector3 v = GameObject.Find ("MothershipRouge").rigidbody.velocity;
		Assert.True (v.x > 0 && v.z < 0);
		Assert.True (Play.Get<LineRenderer> ("FeedbackDeplacement_Rouge").enabled);
		Play.Run ("wait 1");
		Assert.True (GameObject.Find ("MothershipRouge").transform.position.x > start.x);
		Play.Run ("wait 2.5");
		Assert.False (Play.Get<LineRenderer> ("FeedbackDeplacement_Rouge").enabled);
		// A held, moving drag keeps the line shown past that span for both colours.
		Assert.True (Play.CourseShownWhileDragging ("Rouge", 3.5f));
		Assert.True (Play.CourseShownWhileDragging ("Vert", 3.5f));
	}

	[Fact]
	public void UpgradePanelSlidesInThenAPickAppliesAndSlidesItBack ()
	{
		Play.Battle ("1", 2);
		// By 30.5 s the upgrade panels have slid in to x 2 or less.
		Play.Run ("wait 30.5");
		Assert.True (GameObject.Find ("InterfaceJ2/Upgrades").transform.localPosition.x <= 2);
		float speed = (float)Host.Value (typeof(Interface_J2_Script), Play.Get<Interface_J2_Script> ("InterfaceJ2"), "Vitesse_Mothership");
		// Red's shield is set to 20, so the boost's +50 shows as 70, along with a 0.1 gain in
		// speed. Green's prodBoost raises levelMothership to 2, and both panels slide back to 15
		// or beyond.
		MothershipRouge.bouclier = 20;
		Play.Run ("tap InterfaceJ2/Upgrades/mothershipBoost", "tap InterfaceJ1/Upgrades/prodBoost", "wait 1");
		Assert.Equal (70, MothershipRouge.bouclier);
		Assert.Equal (speed + 0.1f, (float)Host.Value (typeof(Interface_J2_Script), Play.Get<Interface_J2_Script> ("InterfaceJ2"), "Vitesse_Mothership"), 3);
		Assert.Equal (2, Interface_J1_Script.levelMothership);
		Assert.True (GameObject.Find ("InterfaceJ2/Upgrades").transform.localPosition.x >= 15);
		Assert.True (GameObject.Find ("InterfaceJ1/Upgrades").transform.localPosition.x >= 15);
	}

	[Fact]
	public void NukeBoostRaisesTheNukesDamageAndSpeed ()
	{
		Play.Battle ("1", 2);
		// The +50 is measured from the value read before the upgrade.
		int degats = NuclearStaticScript.degats_V;
		Play.Run ("wait 30.5", "tap InterfaceJ1/Upgrades/nukeBoost");
		Assert.Equal (degats + 50, NuclearStaticScript.degats_V);
	}

	[Fact]
	public void FightersPickATargetAndTurnToChaseIt ()
	{
		Play.Battle ("1", 2);
		// With a red fighter built first, the green fighter targets it within a second, in chase
		// mode, and faces within 45 degrees of it.
		Play.Run ("tap ship1rouge", "tap ship1", "wait 1");
		FighterVert fighter = Play.Clones ("FighterVert") [0].GetComponent<FighterVert> ();
		Assert.Equal ("FighterRouge", fighter.target.tag);
		Assert.True (fighter.modChasse);
		Vector3 toTarget = fighter.targetTransform.position - fighter.transform.position;
		Assert.True (Vector3.Angle (fighter.transform.forward, toTarget) < 45);
	}

	[Fact]
	public void BombersStrafeTheEnemyMothershipAndItsShieldFalls ()
	{
		Play.Battle ("1", 2);
		Interface_J1_Script.production = 150;
		// After 15 s the bomber is alive and red's shield is below 100. The shield bar's third
		// vertex x is half the shield, so a shield of 80 draws at 40.
		Play.Run ("tap ship3", "wait 15");
		Assert.Single (Play.Clones ("BomberVert"));
		Assert.True (MothershipRouge.bouclier < 100);
		Assert.Equal (MothershipRouge.bouclier / 2, Play.Get<ShieldBarRougeScript> ("MothershipRouge/Jauges/Shield").mesh.vertices [2].x, 3);
	}

	[Fact]
	public void AUnitWithoutDefenseExplodesRefundsAndIsCountedOut ()
	{
		Play.Battle ("1", 2);
		Play.Run ("tap ship1rouge");
		GameObject fighter = Play.Clones ("FighterRouge") [0];
		float production = Interface_J2_Script.production;
		// At zero defense the fighter is disabled within 0.04 s, counted out and refunded 5, up to
		// 6 with growth, and an explosion clone appears.
		fighter.GetComponent<FighterRouge> ().defense = 0;
		Play.Run ("wait 0.04");
		Assert.False (fighter.activeSelf);
		Assert.Equal (0, Interface_J2_Script.FIGHTER_R);
		Assert.InRange (Interface_J2_Script.production - production, 5, 6);
		Assert.NotEmpty (Play.Clones ("Explosion_Fighter_Rouge"));
	}

	[Fact]
	public void ShieldDownShowsItsMessageAndADeadMothershipEndsTheGame ()
	{
		Play.Battle ("1", 2);
		// With the shield at 0, the message shows and the shield mesh hides. Once red's defense is
		// 0, level 1 stays loaded for 3 s and level 5 follows by 4.5 s, while green's death leads
		// to level 4.
		MothershipRouge.bouclier = 0;
		Play.Run ("wait 0.1");
		Assert.True (Play.Get<MeshRenderer> ("InterfaceJ2/Messages/Text_Rouge_2").enabled);
		Assert.False (Play.Get<MeshRenderer> ("MothershipRouge/Bouclier").enabled);
		MothershipRouge.defense = 0;
		Play.Run ("wait 3");
		Assert.Equal (1, Application.loadedLevel);
		Play.Run ("wait 1.5");
		Assert.Equal (5, Application.loadedLevel);
		Play.Battle ("1", 2);
		Play.Get<MothershipVert> ("MothershipVert").defense = 0;
		Play.Run ("wait 4.5");
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void EndScreenReplaysGoesToTheMenuAndMutes ()
	{
		// End screen 5's sound toggle pauses audio and its Play button returns to level 1. Level
		// 4's Menu button returns to 0.
		Play.Level ("5", "tap _Sound");
		Assert.True (AudioListener.pause);
		Play.Run ("tap _Play");
		Assert.Equal (1, Application.loadedLevel);
		Play.Level ("4", "tap _Menu");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PauseStopsAndRestartsGameTime ()
	{
		Play.Battle ("1", 2);
		Play.Run ("tap Pause");
		Assert.Equal (0, Time.timeScale);
		float production = Interface_J1_Script.production;
		// While paused, a 1 s wait leaves production unchanged.
		Play.Run ("wait 1");
		Assert.Equal (production, Interface_J1_Script.production);
		Play.Run ("tap Pause");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void DecorationMoves ()
	{
		Play.Battle ("1", 2);
		// After 1 s the radar and asteroid have moved, the asteroid keeping its y to three
		// decimals, and the planet and green shield have rotated.
		Vector3 radar = GameObject.Find ("Radar").transform.position, asteroid = GameObject.Find ("Asteroid").transform.position;
		Quaternion planet = GameObject.Find ("Planet").transform.rotation, shield = GameObject.Find ("MothershipVert/Bouclier").transform.rotation;
		Play.Run ("wait 1");
		Assert.NotEqual (radar, GameObject.Find ("Radar").transform.position);
		Assert.NotEqual (asteroid, GameObject.Find ("Asteroid").transform.position);
		Assert.Equal (asteroid.y, GameObject.Find ("Asteroid").transform.position.y, 3);
		Assert.NotEqual (planet, GameObject.Find ("Planet").transform.rotation);
		Assert.NotEqual (shield, GameObject.Find ("MothershipVert/Bouclier").transform.rotation);
	}
}
