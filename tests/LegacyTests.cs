/*
 * Plays the older two-player battle "start", the red HUD prototypes, the statistics and loading
 * screens and the decoration scenes through taps, drags, touches and waits. It then checks the
 * static counters, the button colours, the text and GUI output, and which level ends up loaded.
 * Several tests set production, shield or defense values directly before tapping, so that a build
 * or skill has a known price and a known result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The older 2-player build (scene "start"), its statistics screens, the red HUD prototypes, the loading screen and decoration.
public class LegacyTests
{
	[Fact]
	public void OldHudsBuildCountAndHideTheShieldMessage ()
	{
		Play.Battle ("start", 2);
		// This sets red's production high enough that all three red ship buttons can be paid for.
		interfaceJ2androidtouch.production = 400;
		Play.Run ("tap ship1");
		Assert.Equal (Color.gray.r, GameObject.FindWithTag ("ship1").renderer.material.color.r);
		Play.Run ("tap ship1rouge");
		Assert.Equal (Color.gray.r, GameObject.FindWithTag ("ship1rouge").renderer.material.color.r);
		Assert.Equal (1, GameObject.FindWithTag ("ship1").renderer.material.color.r);
		Play.Run ("tap ship3rouge", "tap ship2rouge", "wait 0.1");
		Assert.Equal (1, Statistiques.FIGHTER_DONE);
		Assert.Equal (1, interfaceJ2androidtouch.FIGHTER_R);
		Assert.Equal (1, interfaceJ2androidtouch.BOMBER_R);
		Assert.Equal (1, interfaceJ2androidtouch.INTERCEPTOR_R);
		Assert.Equal (3, Statistiques.FIGHTER_R_DONE + Statistiques.BOMBER_R_DONE + Statistiques.INTERCEPTOR_R_DONE);
		// The three red ships tapped above are expected to show up in the population line as
		// "SHIPS : 3/10".
		Assert.Equal ("SHIPS : 3/10", Play.Get<TextMesh> ("Population_Rouge").text);
		Assert.False (GameObject.Find ("Text_Rouge_1").renderer.enabled);
		Assert.False (GameObject.Find ("Text_Vert_1").renderer.enabled);
		// The production bar's third vertex is expected to sit at about production / 9 in x. For
		// example, 400 gives about 44.4, and the check allows the vertex to fall up to 2
		// production short.
		Assert.InRange (Play.Get<ProdBarRougeScript> ("InterfaceJ2/Prod").mesh.vertices [2].x * 9 - interfaceJ2androidtouch.production, -2, 0);
	}

	[Fact]
	public void OldHudsFireTheNukeAndRedsSkillsRepairAndLevelUp ()
	{
		Play.Battle ("start", 2);
		interfaceJ1androidtouch.production = 150;
		Play.Run ("tap MothershipVert");
		// A production of 150 is expected to pay for exactly one green nuke.
		Assert.Single (Play.Clones ("Nuke_Vert"));
		interfaceJ2androidtouch.production = 300;
		MothershipRouge.bouclier = 40;
		Play.Run ("tap skill1rouge", "tap skill2rouge");
		// skill1rouge raises the shield from 40 to 65, and skill2rouge lifts the mothership to
		// level 2.
		Assert.Equal (65, MothershipRouge.bouclier);
		Assert.Equal (2, interfaceJ2androidtouch.levelMothership);
	}

	[Fact]
	public void ALiftedFingerSendsTheMothershipThereWithITween ()
	{
		Play.Battle ("start", 2);
		Play.Run ("drag MothershipRouge 100 150", "wait 3");
		Vector3 p = GameObject.Find ("MothershipRouge").transform.position;
		// After the drag and three seconds, the red mothership is expected to be at x above 30 and
		// z below 190.
		Assert.True (p.x > 30 && p.z < 190);
		// Two fingers: green's lifts first, so red's is then the first touch of the frame.
		Play.Battle ("start", 2);
		Transform rouge = GameObject.Find ("MothershipRouge").transform;
		Vector3 start = rouge.position, vert = Camera.main.WorldToScreenPoint (GameObject.Find ("MothershipVert").transform.position);
		Vector3 from = Camera.main.WorldToScreenPoint (start), to = Camera.main.WorldToScreenPoint (new Vector3 (0, 0, 100));
		Host.Frame (new Touch { fingerId = 0, phase = TouchPhase.Began, position = vert });
		Host.Frame (new Touch { fingerId = 0, phase = TouchPhase.Stationary, position = vert }, new Touch { fingerId = 1, phase = TouchPhase.Began, position = from });
		Host.Frame (new Touch { fingerId = 0, phase = TouchPhase.Ended, position = vert }, new Touch { fingerId = 1, phase = TouchPhase.Moved, position = to });
		Host.Frame (new Touch { fingerId = 1, phase = TouchPhase.Ended, position = to });
		Play.Run ("wait 3");
		// Red's ship must end at least 5 units closer to (0, 0, 100) than it started.
		Assert.True (Vector3.Distance (rouge.position, new Vector3 (0, 0, 100)) < Vector3.Distance (start, new Vector3 (0, 0, 100)) - 5);
	}

	[Fact]
	public void UpgradePanelsComeEveryDelayAndApply ()
	{
		Play.Battle ("start", 2);
		// These are the panels' resting z values. After 31 seconds both panels are expected at z
		// 0, and after a choice and 1.5 seconds they are expected back at these values.
		float outZ = GameObject.Find ("Upgrades_Rouge").transform.localPosition.z, outV = GameObject.Find ("Upgrades_Vert").transform.localPosition.z;
		Play.Run ("wait 31");
		Assert.Equal (0, GameObject.Find ("Upgrades_Rouge").transform.localPosition.z, 2);
		Play.Run ("tap nukeAtk_R", "tap mothershipBoost_V", "wait 1.5");
		// nukeAtk_R sets red's nuke damage to 50, and mothershipBoost_V sets the green
		// mothership's speed bonus to 1.
		Assert.Equal (50, NuclearStaticScript.degats_R);
		Assert.Equal (1, DeplacementMothershipScript.Vit_MV);
		Assert.Equal (outZ, GameObject.Find ("Upgrades_Rouge").transform.localPosition.z, 2);
		Assert.Equal (outV, GameObject.Find ("Upgrades_Vert").transform.localPosition.z, 2);
	}

	[Fact]
	public void TheExplosionLoadsTheWinnersScreenAfterItsTime ()
	{
		Play.Battle ("start", 2);
		Statistiques.victoire = 1;
		// With victoire at 1 and red's defense at 0, the winners' screen victoireRouge is expected
		// after 2.5 seconds. In the second run, where victoire is left as the battle sets it, the
		// loaded level is expected to be "start".
		MothershipRouge.defense = 0;
		Play.Run ("wait 2.5");
		Assert.Equal ("victoireRouge", Application.loadedLevelName);
		Play.Battle ("start", 2);
		MothershipRouge.defense = 0;
		Play.Run ("wait 2.5");
		Assert.Equal ("start", Application.loadedLevelName);
	}

	[Fact]
	public void StatisticsShowTheirTotalsAndRestart ()
	{
		Play.Level ("start");
		Statistiques.FIGHTER_DONE = 2;
		Statistiques.BOMBER_DONE = 1;
		Application.LoadLevel ("victoireVert");
		Play.Run ("wait 0.1");
		// Two fighters plus one bomber give the drawn total of 3, and Restart is expected to
		// reload "start" with the counters at zero.
		Assert.Contains (GUI.Drawn, i => i.text == "Total vaisseau produit: 3");
		Play.Run ("tap Restart");
		Assert.Equal ("start", Application.loadedLevelName);
		Assert.Equal (0, Statistiques.FIGHTER_DONE);
	}

	[Fact]
	public void TheMousePrototypeBuildsCountsInDigitsAndLabels ()
	{
		Play.Level ("interfaceJ2", "wait 0.1", "tap ship1rouge", "tap skill4rouge", "wait 0.1");
		Assert.Equal (1, interfaceJ2.FIGHTER_R);
		Assert.Equal (2, interfaceJ2.levelMothership);
		// The fighter count of 1 is drawn as digit textures, with "1" in the units place and "0"
		// in the tens place.
		Assert.Equal ("1", GameObject.Find ("Fighter_R_unite").renderer.material.mainTexture.name);
		Assert.Equal ("0", GameObject.Find ("Fighter_R_dizaine").renderer.material.mainTexture.name);
		Assert.Contains (GUI.Drawn, i => i.text == "Prod : " + interfaceJ2.production + " pts");
		MothershipRouge.bouclier = 100;
		interfaceJ2.production = 500;
		Play.Run ("tap skill1rouge");
		// The repair is tapped while the shield is already at 100, so no production is expected to
		// be spent. The range 500 to 502 allows for a small gain during the frames.
		Assert.InRange (interfaceJ2.production, 500, 502);
		interfaceJ2.production = 1000;
		// Each round of skill2rouge and skill3rouge, followed by a 6-second wait, raises both
		// boosts by one, so two rounds give 2.
		Play.Run ("tap skill2rouge", "tap skill3rouge", "wait 6", "tap skill2rouge", "tap skill3rouge", "wait 6");
		Assert.Equal (2, interfaceJ2.boostAttaque);
		Assert.Equal (2, interfaceJ2.boostDefense);
	}

	[Fact]
	public void TheTouchPrototypeBuildsCheapFightersAndRepairs ()
	{
		Play.Level ("interfaceJ2Touch", "wait 0.1");
		int production = interfaceJ2Touch.production;
		Play.Run ("tap ship1rouge", "tap skill1rouge");
		Assert.Single (Play.Clones ("FighterRouge"));
		Assert.Equal (25, MothershipRouge.defense);
		// One fighter plus one repair are expected to cost between 85 and 90 production together,
		// leaving red's defense at 25.
		Assert.InRange (production - interfaceJ2Touch.production, 85, 90);
		interfaceJ2Touch.production = 1000;
		Play.Run ("tap skill2rouge", "tap skill3rouge", "wait 6", "tap skill2rouge", "tap skill3rouge", "wait 6");
		Assert.Equal (2, interfaceJ2Touch.boostAttaque);
		Assert.Equal (2, interfaceJ2Touch.boostDefense);
	}

	[Fact]
	public void TheLoadingScreenLoadsLevelThreeTwoSecondsOn ()
	{
		Play.Level ("loading_screen", "wait 1.5");
		// After 1.5 seconds the loading screen is still showing, and by 2.5 seconds level 3 is
		// expected to be loaded.
		Assert.Equal ("loading_screen", Application.loadedLevelName);
		Play.Run ("wait 1");
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void DecorationAndHelpersRun ()
	{
		Play.Level ("0");
		Light light = Play.Get<Light> ("Title/Light");
		Vector3 lamp = GameObject.Find ("Title/Lamp").transform.localPosition, fighters = GameObject.Find ("fighters").transform.position;
		Play.Run ("wait 1");
		// The title light's range grows, the fighters move, and the lamp drifts toward higher x.
		Assert.True (light.range > 1);
		Play.Run ("wait 5");
		Assert.NotEqual (fighters, GameObject.Find ("fighters").transform.position);
		Assert.True (GameObject.Find ("Title/Lamp").transform.localPosition.x > lamp.x);
		Play.Level ("decoration", "wait 6");
		// Six seconds of the decoration scene are expected to produce one Decor clone, two Fighter
		// clones and one Bomber clone.
		Assert.Single (Play.Clones ("Decor"));
		Assert.Equal (2, Play.Clones ("Fighter").Length);
		Assert.Single (Play.Clones ("Bomber"));
		DrawLine.DrawLineWithGUI (new Vector2 (10, 10), new Vector2 (110, 10), Color.white, 2);
		GUI.Item line = GUI.Drawn.Last ();
		Assert.Equal (DrawLine.lineTex, line.texture);
		// The line from (10, 10) to (110, 10) with width 2 is drawn as a rotated rectangle. Its
		// far corner, mapped through the GUI matrix, is expected to land at (110, 11.5).
		Vector2 end = line.matrix.MultiplyPoint (new Vector2 (line.rect.x + line.rect.width, line.rect.y + line.rect.height));
		Assert.Equal (110, end.x, 3);
		Assert.Equal (11.5f, end.y, 3);
	}
}
