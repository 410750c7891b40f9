// Levels 0 (main menu), 20 (tutorial) and 21 (intro): MothershipMove and what it looks up.
using UnityEngine;

public static partial class Host
{
	static void Register ()
	{
		// Menu scenes come first, then the battles, then the older scenes. All names differ, so
		// the order changes no entry.
		Scene (0, "main_menu", () => MenuScene (0));
		Scene (20, "tutorial", () => MenuScene (20));
		Scene (21, "intro", () => MenuScene (21));
		RegisterBattles ();
		RegisterLegacy ();
	}

	static GameObject Menu (string name, float z, params string[] buttons)
	{
		GameObject menu = Obj (name, null, 0, 0, z);
		// Four buttons per row at x -30, -10, 10 and 30, with rows at z 10, -5, -20 and so on.
		for (int i = 0; i < buttons.Length; i++)
			Button (buttons [i], menu, -30 + 20 * (i % 4), 10 - 15 * (i / 4));
		return menu;
	}

	static void MenuScene (int level)
	{
		Cam ("Main Camera", 0, 0, 50, "MainCamera");
		GameObject fighters = Shown ("fighters", null, -60, 40), fighters2 = Shown ("fighters2", null, 60, 40);
		Path ("CheminFighter", V (-60, 0, 40), V (0, 0, 45), V (60, 0, 40));
		Path ("CheminFighter2", V (60, 0, 40), V (0, 0, 35), V (-60, 0, 40));
		Add<MothershipMove> (Obj ("Menu Controller"), m => {
			m.fighters = fighters;
			m.fighters2 = fighters2;
		});
		// In the main menu, _Sound is a button of the options page. Other levels get a Sound
		// holder with _Sound at (55, -40).
		GameObject options = level == 0 ? Menu ("Options_Menu", -200, "_Back_Options", "_Sound") : Obj ("Sound");
		if (level != 0)
			Button ("_Sound", options, 55, -40);
		// The cross copies _Sound's local position under the same parent and sits 1 above it.
		GameObject sound = GameObject.Find ("_Sound");
		Shown ("cross", options, sound.transform.localPosition.x, sound.transform.localPosition.z, 1);
		if (level == 20)
			Button ("_Back_Tuto", null, 0, -30);
		if (level == 21)
			Button ("_Skip_Intro", null, 0, -30);
		// Only the main menu gets the title, lamp, light and menu pages.
		if (level != 0)
			return;
		GameObject title = Obj ("Title", null, 0, 0, 35);
		Add<LampTranslateScript> (Obj ("Lamp", title, -20), l => {
			l.posStart = V (-20, 0, 0);
			l.posFinish = V (20, 0, 0);
			l.vitesse = 1;
			l.temp = 0.05f;
		});
		GameObject light = Obj ("Light", title);
		Add<Light> (light, l => l.range = 1);
		Add<LightMainTitleScript> (light, l => l.temps = 0.1f);
		Menu ("Main_Menu", 0, "_Solo", "_Multi", "_Options", "_Credits", "_Tuto", "_Quitter");
		// Sub-pages sit at z -200, away from the main page at 0.
		Menu ("Solo_Menu", -200, "_Solo_easy", "_Solo_medium", "_Solo_hard", "_Back_Solo");
		Menu ("Multi_Menu", -200, "_Multi_1v1", "_Multi_1v1v1", "_Multi_1v1v1v1", "_Back_Multi");
		Menu ("Credits_Menu", -200, "_Back_Credits", "Facebook", "Twitter", "LanriVio");
	}
}
