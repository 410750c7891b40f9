/*
 * Plays the red and green customization scenes by tapping their buttons, then checks the
 * StaticVarLib fields that record each side's choices, along with page positions, description
 * alphas, button colours and the validation log. The theories run the same taps on both scenes and
 * pick the expected field by which scene ran, so a choice must reach its own side's field and
 * leave the other side's at zero. The last test goes from level 13 to a customization scene to
 * level 1, checking that the menu clears old choices and that a battle turns a chosen shield
 * module into boosts.
 */
using StandIn;
using UnityEngine;
using Xunit;

// The customization scenes, one a side, told apart by Application.loadedLevelName.
public class CustomTests
{
	/// <summary>
	/// Tests compare the scene against Rouge or Vert to choose which side's StaticVarLib field
	/// should hold the result.
	/// </summary>
	const string Rouge = "personnalisationVaisseauxRouge", Vert = "personnalisationVaisseauxVert";

	[Fact]
	public void ShipButtonsBringTheirPageIn ()
	{
		Play.Level (Rouge, "tap Select_Interceptor");
		// A page that has been brought in sits at x -14, and every other page stays off to the
		// side at 400.
		Assert.Equal (-14, GameObject.Find ("/Menu_Interceptor").transform.position.x);
		Assert.Equal (400, GameObject.Find ("/Menu_Fighter").transform.position.x);
		Assert.Equal (400, GameObject.Find ("/Menu_Cruiser").transform.position.x);
	}

	[Theory]
	[InlineData (Rouge)]
	[InlineData (Vert)]
	public void AWeaponLightsItsDescriptionAndIsRecordedForTheScenesSide (string scene)
	{
		Play.Level (scene, "tap /Menu_Fighter/Armement3");
		// Armement3 records the number 3 for the scene's own side, while the other side's field is
		// expected to stay at 0.
		Assert.Equal (3, scene == Rouge ? StaticVarLib.configFighterRouge : StaticVarLib.configFighterVert);
		Assert.Equal (0, scene == Rouge ? StaticVarLib.configFighterVert : StaticVarLib.configFighterRouge);
		// The chosen weapon's description is fully opaque (alpha 1), and the others are dimmed to
		// 0.5.
		Assert.Equal (1, GameObject.Find ("/Menu_Fighter/Armement3/description").renderer.material.color.a);
		Assert.Equal (0.5f, GameObject.Find ("/Menu_Fighter/Armement1/description").renderer.material.color.a);
		Play.Run ("tap Select_Bomber", "tap /Menu_Bomber/Armement2", "tap Select_Interceptor", "tap /Menu_Interceptor/Armement4");
		Assert.Equal (2, scene == Rouge ? StaticVarLib.configBomberRouge : StaticVarLib.configBomberVert);
		Assert.Equal (4, scene == Rouge ? StaticVarLib.configInterceptorRouge : StaticVarLib.configInterceptorVert);
	}

	[Fact]
	public void ModulePagesComeInAndNameTheSlot ()
	{
		Play.Level (Vert, "tap Select_Speed");
		Assert.Equal (-14, GameObject.Find ("/Menu_Speed").transform.position.x);
		Assert.Equal (400, GameObject.Find ("/Menu_Armement").transform.position.x);
		Assert.Equal ("Moteur", StaticVarLib.selectCustom);
	}

	[Theory]
	[InlineData (Vert, "Green")]
	[InlineData (Rouge, "Red")]
	public void AModuleIsRecordedAndShownOnTheMothership (string scene, string side)
	{
		Play.Level (scene, "tap Select_Weaponery", "tap /Menu_Armement/Module1_2", "tap Select_Bonus", "tap /Menu_Bonus/Module4_4");
		// The module's number is taken from its name: Module1_2 gives module1 the value 2, and
		// Module4_4 gives module4 the value 4, shown on the mothership by an icon texture named
		// module4_4.
		Assert.Equal (2, scene == Vert ? StaticVarLib.module1Vert : StaticVarLib.module1Rouge);
		Assert.Equal (4, scene == Vert ? StaticVarLib.module4Vert : StaticVarLib.module4Rouge);
		Texture icon = GameObject.Find ("Mothership Player " + side + " Custom Interface/Interface/Mothership/Module_Bonus/icon").renderer.material.mainTexture;
		Assert.Equal ("module4_4", icon.name);
	}

	[Fact]
	public void PressedButtonsDarkenThenComeBack ()
	{
		Play.Level (Vert);
		foreach (string name in new[] { "Select_Fighter", "/Menu_Armement/Module1_1" }) {
			GameObject button = GameObject.Find (name);
			Color start = button.renderer.material.color;
			Vector3 p = Camera.main.WorldToScreenPoint (button.transform.position);
			Input.SetMouse (p, true);
			Host.Frame ();
			// The button stays black while the mouse is held on it and returns to its first colour
			// one frame after release.
			Assert.Equal (Color.black, button.renderer.material.color);
			Input.SetMouse (p, false);
			Host.Frame ();
			Assert.Equal (start, button.renderer.material.color);
		}
	}

	[Fact]
	public void ValidationSpeaksOnceTheSidesFourModulesAreChosen ()
	{
		Play.Level (Vert, "tap /Menu_Armement/Module1_1", "tap Select_Shield", "tap /Menu_Bouclier/Module2_2", "tap Select_Speed", "tap /Menu_Speed/Module3_3", "tap Bouton_Valid");
		// With only three of the four module slots filled, Bouton_Valid logs nothing. Once the
		// fourth is filled, it logs the four numbers in slot order, such as 1,2,3,1.
		Assert.DoesNotContain (Host.Output, l => l.StartsWith ("Log: "));
		Play.Run ("tap Select_Bonus", "tap /Menu_Bonus/Module4_1", "tap Bouton_Valid");
		Assert.Contains ("Log: 1,2,3,1", Host.Output);
		Play.Level (Rouge, "tap /Menu_Armement/Module1_4", "tap Select_Shield", "tap /Menu_Bouclier/Module2_2", "tap Select_Speed", "tap /Menu_Speed/Module3_3");
		Play.Run ("tap Select_Bonus", "tap /Menu_Bonus/Module4_1", "tap Bouton_Valid");
		Assert.Contains ("Log: 4,2,3,1", Host.Output);
	}

	[Fact]
	public void ChoicesAreClearedInTheMenuAndTurnedIntoBoostsInBattle ()
	{
		Play.Level ("13");
		StaticVarLib.module2Rouge = 4;
		StaticVarLib.lifeBoostGreen = StaticVarLib.shieldResistGreen = 100;
		Engine.Load (Vert);
		Host.Frame ();
		// Loading the green menu clears red's module choice as well as green's boosts.
		Assert.Equal (0, StaticVarLib.module2Rouge);
		Assert.Equal (0, StaticVarLib.lifeBoostGreen + StaticVarLib.shieldResistGreen);
		Play.Run ("tap Select_Shield", "tap /Menu_Bouclier/Module2_3");
		Engine.Load (1);
		Host.Frame ();
		// After green picks Module2_3 and a battle level loads, lifeBoostGreen is expected to be
		// 250 and shieldResistGreen 0.
		Assert.Equal (250, StaticVarLib.lifeBoostGreen);
		Assert.Equal (0, StaticVarLib.shieldResistGreen);
	}
}
