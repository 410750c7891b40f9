// The battle scenes (2, 3 and 4 players, solo): what every battle scene holds, then one side a colour.
using System;
using System.Reflection;
using StandIn;
using UnityEngine;

public static partial class Host
{
	/// <summary>
	/// Player colours by index: player n uses index n - 1. The scene builders add these words to
	/// object, script and tag names.
	/// </summary>
	public static readonly string[] Colours = { "Vert", "Rouge", "Jaune", "Bleu" };
	/// <summary>
	/// Added to the HUD's ship button names. Green's buttons have no suffix.
	/// </summary>
	static readonly string[] ShipSuffix = { "", "rouge", "jaune", "bleu" };
	static readonly string[] Population = { "Verte", "Rouge", "Jaune", "Bleu" };
	// Where each player sits: mothership (x, z), HUD (x, z) and the HUD's turn about y.
	static readonly float[,] Seat = { { 30, -40, 30, -75, 0 }, { 30, 190, 30, 225, 0 }, { -120, 75, -170, 75, 90 }, { 180, 75, 230, 75, 90 } };
	/// <summary>
	/// Winner names used in the end-scene names that RegisterBattles registers.
	/// </summary>
	static readonly string[] English = { "green", "red", "yellow", "blue" };
	// The HUDs whose upgrade panel comes in along its own -x; the others' comes in along +x.
	static readonly string[] PanelInAlongMinusX = { "Interface_J1_3P_Script", "Interface_J3_3P_Script", "Interface_J1_4P_Script", "Interface_J4_4P_Script" };

	/// <summary>
	/// Looks up a full type name in the game's assembly, so scripts can be named as text and added
	/// by one helper.
	/// </summary>
	public static Type GameType (string name) { return typeof(MothershipMove).Assembly.GetType (name); }

	/// <summary>Sets inspector fields by name; a name the script doesn't have is passed over.</summary>
	public static T Set<T> (T o, params object[] fieldsAndValues)
	{
		// Reads name/value pairs, and a trailing name without a value is ignored. Only public
		// fields are found. Each value must fit its field's type for SetValue to accept it, which
		// is why floats are written as 150f and ints as 10.
		for (int i = 0; i + 1 < fieldsAndValues.Length; i += 2) {
			FieldInfo f = o.GetType ().GetField ((string)fieldsAndValues [i]);
			if (f != null)
				f.SetValue (o, fieldsAndValues [i + 1]);
		}
		return o;
	}

	public static Component Script (GameObject go, string cls, params object[] fields)
	{
		// The script is added and its fields are set before the object is handed on.
		return Set (go.AddComponent (GameType (cls)), fields);
	}

	static GameObject Prefab (string name, string tag, float radius, bool trigger, string cls, params object[] fields)
	{
		// The object is built inside the builder given to Engine.Prefab. Fields and calls here
		// receive whatever Engine.Prefab returns.
		return Engine.Prefab (() => {
			GameObject go = Obj (name, null, 0, 0, 0, tag);
			Add<MeshRenderer> (go);
			// A radius of 0 means no collider, as for the decoration and prototype unit prefabs.
			if (radius > 0)
				Add<SphereCollider> (go, c => {
					c.radius = radius;
					c.isTrigger = trigger;
				});
			if (cls != null)
				Script (go, cls, fields);
			return go;
		});
	}

	static GameObject ExplosionPrefab (string name)
	{
		return Engine.Prefab (() => {
			GameObject go = Obj (name);
			Add<ParticleSystem> (go, p => p.duration = 1);
			Add<DestroyExplosionsScript> (go);
			return go;
		});
	}

	static GameObject Ship (string name, string tag, string cls, string range, params object[] fields)
	{
		// Ships get a solid collider of radius 2. The range object below sits under the ship as a
		// trigger of radius 25, with its script's nombreDeTir set to 3.
		GameObject ship = Prefab (name, tag, 2, false, cls, fields);
		Engine.Prefab (() => {
			GameObject portee = Obj (range, ship);
			Add<SphereCollider> (portee, c => {
				c.radius = 25;
				c.isTrigger = true;
			});
			return Script (portee, range, "nombreDeTir", 3).gameObject;
		});
		return ship;
	}

	static void MeshBar (GameObject go, string cls)
	{
		Add<MeshFilter> (go);
		Add<MeshRenderer> (go);
		// Builds a 50 by 5 quad flat in x-z, running from z -10 to -5. Its two triangles share the
		// 1-2 edge, with upward normals and zero UVs.
		Script (go, cls, "newVertices", new[] { V (0, 0, -10), V (0, 0, -5), V (50, 0, -10), V (50, 0, -5) },
			"newUV", new Vector2[4], "newTriangles", new[] { 0, 1, 2, 2, 1, 3 }, "newNormals", new[] { Vector3.up, Vector3.up, Vector3.up, Vector3.up });
	}

	/// <summary>What every battle scene holds: cameras, sound, start screen, managers, game pool, decoration.</summary>
	static void BattleCommon (int players, string startScreen)
	{
		// The same view is created under three names, and only the first is tagged MainCamera.
		Cam ("Main Camera", 30, 75, 165, "MainCamera");
		Cam ("MainCamera", 30, 75, 165);
		Cam ("Camera", 30, 75, 165);
		// _Sound sits at y 60 and its cross at y 61, so the cross lies just above the button.
		Button ("_Sound", null, 230, -80, 3, null, 60);
		Shown ("cross", null, 230, -80, 61);
		GameObject ecran = Obj ("Ecran_Start", null, 0, 100, 0);
		for (int n = 1; n <= players; n++)
			Button ("Fingerprint_J" + n, ecran, Seat [n - 1, 0], Seat [n - 1, 1], 8);
		// Ready texts come only with the exact name EcranStart_4P_Script. Level3's
		// Ecranstart_4P_Script differs in case, so level3 gets none.
		for (int n = 1; n <= players && startScreen == "EcranStart_4P_Script"; n++)
			Add<TextMesh> (Obj ("Ready_J" + n, ecran, Seat [n - 1, 0] + 20, 0, Seat [n - 1, 1]));
		Add<MenuPause> (Obj ("MenuPause"));
		Script (Obj ("Start Screen"), startScreen);
		GameObject manager = Obj ("Game Manager");
		// There are at least two managers, so a solo game (1 player) still gets GameManagerScript
		// and GameManagerRougeScript. Four players add the Jaune and Bleu managers. Index 0 always
		// uses GameManagerScript, so Colours[0] never appears in a manager name.
		int managers = Math.Max (players, 2);
		for (int n = 0; n < managers; n++)
			Script (manager, n == 0 ? "GameManagerScript" : "GameManager" + Colours [n] + "Script", "nombre_de_joueur", players);
		Add<CustomToGameScript> (manager);
		Add<ChronoUpgradeScript> (Obj ("Chrono"));

		GameObject pool = Obj ("Game Pool");
		var fields = new System.Collections.Generic.List<object> ();
		string[] suffix = { "", "_rouge", "_jaune", "_bleu" };
		// Adds six name/value pairs per colour, 24 in all, with suffix "" for green. Each colour
		// gets three 300-slot pool arrays plus its shot, interceptor-shot and explosion prefabs.
		for (int c = 0; c < 4; c++) {
			string C = Colours [c];
			fields.AddRange (new object[] {
				"pool_shoot" + suffix [c], new GameObject[300], "pool_shoot_interceptor" + suffix [c], new GameObject[300],
				"pool_explosion" + suffix [c], new GameObject[300],
				"shoot" + suffix [c], Prefab ("TirLeger_" + C, null, 1, true, "TirLeger" + C, "vitesse", 150f, "degats", 10),
				"shootInterceptor" + suffix [c], Prefab ("TirLegerInterceptor_" + C, null, 1, true, "TirLeger" + C, "vitesse", 200f, "degats", 20),
				"explosion" + suffix [c], ExplosionPrefab ("Explosion_" + C)
			});
		}
		// The heavy yellow shot is kept under this resource path, outside the pool's fields.
		Resources.Register ("FX_Pack/TirLourd_Jaune", Prefab ("TirLourd_Jaune", null, 1, true, "TirLourdJaune", "speed", 120f, "degats", 30, "explosion", ExplosionPrefab ("Explosion_TirLourd_Jaune")));
		// All pairs go through Set in one call, so any field name GamePoolScript lacks is passed
		// over.
		Script (pool, "GamePoolScript", fields.ToArray ());

		Add<PauseScript> (Obj ("Pause Controller"));
		Button ("Pause", null, -170, -80, 4, "Pause", 60);
		// A three-node radar path near the top, from z 200 up to 230 and back.
		Path ("PathRadar", V (-150, 0, 200), V (-120, 0, 230), V (-90, 0, 200));
		Add<RadarScript> (Shown ("Radar", null, -150, 200));
		Add<PlanetRotation> (Shown ("Planet", null, 200, 0, -30));
		Add<AsteroidScript> (Shown ("Asteroid", null, -100, 100, -10), a => {
			a.vitRot = 20;
			a.vitDir = 3;
		});
	}

	/// <summary>One player: mothership on PlateauJeu1v1, its HUD InterfaceJn, its unit prefabs.</summary>
	static GameObject Side (int n, int players, string hud, string mothershipScript = null, string mothershipTag = null, params object[] extra)
	{
		// bars is "Rouge" only for player 2, which picks ShieldBarRougeScript and
		// HealthBarRougeScript. Every other colour uses the plain bar scripts.
		int c = n - 1;
		string C = Colours [c], low = C.ToLower (), bars = c == 1 ? "Rouge" : "";
		GameObject explosion = ExplosionPrefab ("Explosion_" + C + "_Mothership");
		// Found if an earlier Side call made it, so all motherships share one PlateauJeu1v1.
		GameObject plateau = GameObject.Find ("PlateauJeu1v1") ?? Obj ("PlateauJeu1v1");

		GameObject tirBomb = Prefab ("TirBomb_" + C, null, 1, true, "TirBomb" + C, "explosion", ExplosionPrefab ("Explosion_TirBomb_" + C), "degats", 50);
		// Fighter and interceptor are built by Ship, each with its Portee range prefab. The bomber
		// gets a larger collider (2.5) and fires tirBomb.
		GameObject fighter = Ship ("Fighter" + C, "Fighter" + C, "Fighter" + C, "Portee" + C,
			"defense", 20, "speedStandard", 30f, "redirectionStandard", 60f, "Explosion", ExplosionPrefab ("Explosion_Fighter_" + C));
		GameObject interceptor = Ship ("Interceptor" + C, "Interceptor" + C, "Interceptor" + C, "PorteeInterceptor" + C,
			"defense", 40, "speedStandard", 40f, "redirectionStandard", 60f, "explosion", ExplosionPrefab ("Explosion_Interceptor_" + C));
		GameObject bomber = Prefab ("Bomber" + C, "Bomber" + C, 2.5f, false, "Bomber" + C, "tir", tirBomb, "speedTir", 100f, "defense", 60,
			"Attaque", 50, "speed", 15f, "Explosion", ExplosionPrefab ("Explosion_Bomber_" + C), "portebomber", 60);
		GameObject zone = Engine.Prefab (() => {
			GameObject z = Obj ("Damage_Zone_" + low);
			Add<SphereCollider> (z, s => {
				s.radius = 20;
				s.isTrigger = true;
			});
			Add<DamageZoneScript> (z);
			return z;
		});
		GameObject nuke = Prefab ("Nuke_" + C, null, 2, true, "NuclearScript", "couleur", low, "vitesse", 60f, "damageZone", zone);
		// The mothership is placed at its seat's (x, z). Its tag defaults to Mothership plus the
		// colour, for example MothershipJaune, unless the caller gives one.
		GameObject ms = Obj ("Mothership" + C, plateau, Seat [c, 0], 0, Seat [c, 1], mothershipTag ?? "Mothership" + C);
		ms.transform.localScale = V (20, 20, 20);
		Add<MeshRenderer> (ms);
		// The collider radius is in the mothership's own units, which the line above scales by 20.
		Add<SphereCollider> (ms, s => s.radius = 0.53f);
		Add<Rigidbody> (ms);
		// fighterRouge and interceptorRouge also get this side's own prefabs. The extra pairs are
		// applied afterwards, so they can override any of these fields.
		Set (Script (ms, mothershipScript ?? "Mothership" + C, "explosion", explosion, "nuke", nuke, "fighter", fighter, "bomber", bomber,
			"interceptor", interceptor, "fighterRouge", fighter, "interceptorRouge", interceptor), extra);
		Add<BouclierRotation> (Shown ("Bouclier", ms), b => b.SpeedRotation = 20);
		GameObject jauges = Obj ("Jauges", ms);
		MeshBar (Obj ("Shield", jauges), "ShieldBar" + bars + "Script");
		MeshBar (Obj ("Health", jauges, 0, 0, -0.5f), "HealthBar" + bars + "Script");
		Shown ("Nuke_Icon", ms, 0, 0.6f, 1);
		// With no HUD, as for the AI side in solo, only the mothership and its children are built.
		if (hud == null)
			return ms;

		GameObject position = Obj ("Position_Interface_J" + n);
		// The HUD sits at the seat's HUD (x, z), height 50, turned about y by the seat's angle,
		// which is 90 for players 3 and 4.
		GameObject ui = Obj ("InterfaceJ" + n, position, Seat [c, 2], 50, Seat [c, 3]);
		ui.transform.localRotation = Quaternion.Euler (0, Seat [c, 4], 0);
		Script (ui, hud, "ship1", fighter, "ship2", interceptor, "ship3", bomber, "nuclear_missile", nuke, "max_vaisseaux", 10, "nb_vaisseaux_max", 10, "repair", 25);
		// Ship buttons sit at x -70, -50 and -30, each tagged with its name, for example
		// ship2jaune for yellow.
		for (int s = 1; s <= 3; s++)
			Button ("ship" + s + ShipSuffix [c], ui, -90 + 20 * s, 0, 6, "ship" + s + ShipSuffix [c]);
		// The androidtouch HUDs used by OldBattle put the upgrade panel 500 lower in y.
		bool legacy = hud.EndsWith ("androidtouch");
		// Only player 2's androidtouch HUD uses the red production bar.
		MeshBar (Obj ("Prod", ui, 30, 0, 0), hud == "interfaceJ2androidtouch" ? "ProdBarRougeScript" : "ProdBarScript");
		GameObject upgrades = Obj ("Upgrades", ui, 15, legacy ? -500 : 0, 0);
		// HUDs not in the list get their panel turned 180° about y.
		if (Array.IndexOf (PanelInAlongMinusX, hud) < 0)
			upgrades.transform.localRotation = Quaternion.Euler (0, 180, 0);
		Add<AudioSource> (upgrades);
		string[] boosts = { "mothershipBoost", "nukeBoost", "prodBoost" };
		// Tags end in the colour's first letter, for example prodBoost_J for yellow.
		for (int b = 0; b < 3; b++)
			Button (boosts [b], upgrades, -20 + 20 * b, 12, 5, boosts [b] + "_" + C [0]);
		GameObject messages = Obj ("Messages", ui, 90, 0, 0);
		Shown ("Text_" + C + "_1", messages);
		Shown ("Text_" + C + "_2", messages, 0, 8);
		Add<TextMesh> (Obj ("Population_" + Population [c], ui, 60, 0, 10));
		Add<TextMesh> (Obj ("Prod_j" + n, ui, 30, 0, 10));
		Add<LineRenderer> (Obj ("FeedbackDeplacement_" + C));
		GameObject targets = Obj ("Target_buttons", ui, 0, 0, 14);
		// One target button per other player in the game. k counts only the buttons placed, so
		// they sit at x -80, -60 and so on with no gap where the side's own colour would be. For
		// player 3 of 4 this gives Vert, Rouge and Bleu, with tags such as JaunecontreBleu.
		for (int e = 0, k = 0; e < players; e++)
			if (e != c) {
				GameObject target = Button ("Target_" + Colours [e], targets, -80 + 20 * k++, 0, 0.25f, C + "contre" + Colours [e]);
				// Scale is 20 on x and z and 0 on y.
				target.transform.localScale = V (20, 0, 20);
			}
		return ms;
	}

	/// <summary>An end screen: InterfaceFinDePartieScript on the camera, the _Menu, _Play and _Sound buttons.</summary>
	static void EndScene (int players, string niveau = "")
	{
		GameObject cam = Cam ("Main Camera", 0, 0, 50, "MainCamera");
		// niveau is "" unless the caller gives one.
		Script (cam, "InterfaceFinDePartieScript", "nb_joueur", players, "niveau", niveau);
		Button ("_Menu", null, -20, -20);
		Button ("_Play", null, 20, -20);
		Button ("_Sound", null, 40, 30);
		// The cross sits at y 1, just above _Sound at the same (x, z).
		Shown ("cross", null, 40, 30, 1);
	}

	/// <summary>3 or 4 players: a HUD class of that mode for each colour.</summary>
	static void Multi (int players, string startScreen)
	{
		BattleCommon (players, startScreen);
		// For example, player 3 of 4 gets Interface_J3_4P_Script.
		for (int n = 1; n <= players; n++)
			Side (n, players, "Interface_J" + n + "_" + players + "P_Script");
	}

	/// <summary>Solo: green against an AI mothership on PlateauJeu1v1/MothershipRouge.</summary>
	static void Solo (string ai, params object[] inspector)
	{
		// Solo has one fingerprint button but still two game managers.
		BattleCommon (1, "Launching_solo");
		// Green is built as one of two players, so it gets one target button, for red.
		Side (1, 2, "Interface_J1_Script");
		// Red has no HUD. Its script and tag are the AI's, and the inspector pairs are applied
		// after the defaults.
		GameObject ms = Side (2, 2, null, ai, "MothershipRouge_IA", inspector);
		// The MothershipRouge_IA AI keeps the full scale of 20 and gets no path. The other AI
		// classes get a mothership at scale 2 and PathMothershipRouge across the top.
		if (ai == "MothershipRouge_IA")
			return;
		ms.transform.localScale = V (2, 2, 2);
		Path ("PathMothershipRouge", V (-60, 0, 190), V (30, 0, 220), V (120, 0, 190));
	}

	static void RegisterBattles ()
	{
		string[] niveaux = { "easy", "medium", "hard" };
		// Level numbers pair up by difficulty: easy 13 and 14, medium 15 and 17, hard 16 and 18.
		int[] solo = { 13, 15, 16 }, victory = { 14, 17, 18 };
		for (int i = 0; i < 3; i++) {
			string niveau = niveaux [i];
			// Each solo level gives MothershipRouge_IA its difficulty, with time_to_change 8 and
			// speedMax 10.
			Scene (solo [i], "solo_" + niveau, () => Solo ("MothershipRouge_IA", "niveau", niveau, "time_to_change", 8f, "speedMax", 10f));
			Scene (victory [i], "scene_end_solo_win_" + niveau, () => EndScene (1, niveau));
		}
		// From here on, negative levels are reachable by name only.
		Scene (-1, "scene_end_solo_gameover", () => EndScene (1, "easy"));
		Scene (-1, "personnalisationVaisseauxRouge", () => CustomScene ("Rouge"));
		Scene (-1, "personnalisationVaisseauxVert", () => CustomScene ("Vert"));
		Scene (2, "level2", () => Multi (3, "EcranStart_3P_Script"));
		// The same 3-player battle as level2, but with the 4-player start screen, which brings the
		// Ready texts.
		Scene (-1, "level2_ready_texts", () => Multi (3, "EcranStart_4P_Script"));
		Scene (3, "level3", () => Multi (4, "Ecranstart_4P_Script"));
		foreach (string winner in English) {
			string w = winner;
			// There is no 1v1v1 end scene for blue, since a 3-player game has only green, red and
			// yellow.
			if (w != "blue")
				Scene (-1, "scene_end_1v1v1_win" + w, () => EndScene (3));
			Scene (-1, "scene_end_1v1v1v1_win" + w, () => EndScene (4));
		}
		Scene (-1, "solo_ia_middle", () => Solo ("IA_middle_Mothership", "Attaque", 10));
		Scene (-1, "solo_ia_hard", () => Solo ("IA_hard_Mothership", "Attaque", 10));
		// Levels 4 and 5 are 2-player end screens.
		Scene (4, "level4", () => EndScene (2));
		Scene (5, "level5", () => EndScene (2));
		Scene (1, "level1", () => {
			// Two players, each with a HUD class of its own.
			BattleCommon (2, "LaunchingGameScript");
			Side (1, 2, "Interface_J1_Script");
			Side (2, 2, "Interface_J2_Script");
		});
	}
}
