// The older 2-player build (scene "start") and its statistics screens, the red HUD prototypes, the loading screen
// and the decoration helpers: scenes of their own, as no level number of the current menus reaches them.
using System;
using StandIn;
using UnityEngine;

public static partial class Host
{
	static void RegisterLegacy ()
	{
		// Every scene here is registered by name only, with no level number.
		Scene (-1, "start", OldBattle);
		Scene (-1, "victoireVert", () => Stats ("statsJ1"));
		Scene (-1, "victoireRouge", () => Stats ("statsJ2"));
		Scene (-1, "interfaceJ2", () => Prototype ("interfaceJ2", "CameraJ2"));
		Scene (-1, "interfaceJ2Touch", () => Prototype ("interfaceJ2Touch", null));
		Scene (-1, "loading_screen", () => {
			Cam ("Main Camera", 0, 0, 50, "MainCamera");
			Add<LoadingScreenScript> (Obj ("Loading"));
		});
		Scene (-1, "decoration", () => {
			Cam ("Main Camera", 0, 0, 50, "MainCamera");
			// decor is a prefab built through Engine.Prefab and handed to StartGameScript as its
			// scene.
			GameObject decor = Engine.Prefab (() => Add<PlanetRotation> (Shown ("Decor", null, 10, 10)).gameObject);
			Add<StartGameScript> (Obj ("Start Game"), s => s.scene = decor);
			// Four bare unit prefabs with no collider and no script, with counts 2, 1, 1 and 1.
			Add<ProductionVertScript> (Obj ("Production", null, 0, 5, 0), p => Set (p, "fighter", Prefab ("Fighter", null, 0, false, null),
				"bomber", Prefab ("Bomber", null, 0, false, null), "interceptor", Prefab ("Interceptor", null, 0, false, null),
				"cruiser", Prefab ("Cruiser", null, 0, false, null), "nbfighter", 2, "nbbomber", 1, "nbinterceptor", 1, "nbcruiser", 1));
		});
	}

	/// <summary>The older 2-player battle: the androidtouch HUDs, iTween moves, the Upgrades panels.</summary>
	static void OldBattle ()
	{
		BattleCommon (2, "LaunchingGameScript");
		// Side builds both motherships with their default explosions, which are replaced below.
		GameObject vert = Side (1, 2, "interfaceJ1androidtouch"), rouge = Side (2, 2, "interfaceJ2androidtouch");
		// Added to the PlateauJeu1v1 that the first Side call created.
		Add<DeplacementMothershipScript> (GameObject.Find ("PlateauJeu1v1"));
		GameObject oldExplosion = Prefab ("Explosion_Mothership_Old", null, 0, false, "explosionScript", "temps", 2);
		Set (vert.GetComponent<MothershipVert> (), "explosion", oldExplosion);
		Set (rouge.GetComponent<MothershipRouge> (), "explosion", oldExplosion);
		// The skill buttons go under the HUDs that Side made, found again by name.
		Button ("skill1", GameObject.Find ("InterfaceJ1"), 60, -12, 5, "skill1");
		Button ("skill2", GameObject.Find ("InterfaceJ1"), 80, -12, 5, "skill2");
		Button ("skill1rouge", GameObject.Find ("InterfaceJ2"), 60, -12, 5, "skill1rouge");
		Button ("skill2rouge", GameObject.Find ("InterfaceJ2"), 80, -12, 5, "skill2rouge");
		string[][] panels = { new[] { "Upgrades_Vert", "mothershipBoost_V", "nukeBoost_V", "prodBoost_V" }, new[] { "Upgrades_Rouge", "nukeVitt_R", "nukeAtk_R", "mothVitt_R" } };
		for (int p = 0; p < 2; p++) {
			// Green's holder at z -60 is turned 180° (p = 0), while red's at z 220 is not. Both
			// are scaled by 5.
			GameObject holder = Obj ("Upgrades_Holder_" + (p + 1), null, 30, 50, p == 0 ? -60 : 220);
			holder.transform.localScale = V (5, 5, 5);
			holder.transform.localRotation = Quaternion.Euler (0, 180 * (1 - p), 0);
			GameObject panel = Obj (panels [p] [0], holder);
			// Three buttons at x -1.5, 1 and 3.5 in the panel's units, each tagged with its name.
			for (int b = 1; b <= 3; b++)
				Button (panels [p] [b], panel, -4 + 2.5f * b, 0, 1, panels [p] [b]);
		}
		// Both in-game z positions start at 0.
		Add<Upgrades> (Obj ("Upgrades Controller"), u => u.posZinGameV = u.posZinGameR = 0);
	}

	static void Stats (string script)
	{
		Cam ("Main Camera", 0, 0, 50, "MainCamera");
		// The script's f field gets a new Font.
		Script (Obj ("Stats"), script, "f", new Font ());
	}

	/// <summary>A red HUD prototype with what it looks up: buttons, the digit counters and their textures.</summary>
	static void Prototype (string script, string camera)
	{
		Cam ("Main Camera", 0, 0, 50, "MainCamera");
		if (camera != null)
			Cam (camera, 0, 0, 50);
		Shown ("MothershipRouge", null, 0, 35);
		GameObject ui = Obj ("InterfaceJ2", null, 0, 20, -20);
		Obj ("Health", ui, -40, 0, 10);
		Obj ("Shield", ui, -40, 0, 5);
		Obj ("Prod", ui, -40, 0, 0);
		string[] buttons = { "ship1rouge", "ship2rouge", "ship3rouge", "ship4rouge", "skill1rouge", "skill2rouge", "skill3rouge", "skill4rouge", "usine_btnrouge", "skill_btnrouge" };
		// Five buttons per row: b % 5 picks x from -20 to 20, and b / 5 picks the row at z 0 or
		// -10.
		for (int b = 0; b < buttons.Length; b++)
			Button (buttons [b], ui, -20 + 10 * (b % 5), -10 * (b / 5), 3, buttons [b]);
		string[] counters = { "Fighter_R", "Interceptor_R", "Bomber_R", "Cruiser_R" };
		for (int c = 0; c < 4; c++) {
			// A tens digit and a units digit sit side by side for each ship type.
			Shown (counters [c] + "_dizaine", ui, 35, 10 - 5 * c);
			Shown (counters [c] + "_unite", ui, 38, 10 - 5 * c);
		}
		var fields = new System.Collections.Generic.List<object> { "repair", 25, "boostAtt", 2, "boostDef", 2 };
		// Adds texture_0 to texture_9, each a 1 x 1 texture named after its digit.
		for (int d = 0; d < 10; d++)
			fields.AddRange (new object[] { "texture_" + d, new Texture2D (1, 1) { name = d.ToString () } });
		string[] ships = { "FighterRouge", "InterceptorRouge", "BomberRouge", "CruiserRouge" };
		// ship1 to ship4 are bare prefabs with no collider or script.
		for (int s = 0; s < 4; s++)
			fields.AddRange (new object[] { "ship" + (s + 1), Prefab (ships [s], null, 0, false, null) });
		Script (Obj ("InterfaceJ2_Script"), script, fields.ToArray ());
	}
}
