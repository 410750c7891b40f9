// The customization scenes personnalisationVaisseauxRouge and personnalisationVaisseauxVert: ship weapon pages,
// mothership module pages and the mothership preview, driven by the mouse.
using UnityEngine;

public static partial class Host
{
	static readonly string[] ModulePages = { "Menu_Armement", "Menu_Bouclier", "Menu_Speed", "Menu_Bonus" };
	static readonly string[] ModuleSlots = { "Module_Armement", "Module_Bouclier", "Module_Moteur", "Module_Bonus" };

	/// <summary>
	/// Adds the feedback script and hands the button back, so calls can chain.
	/// </summary>
	static GameObject Feedback (GameObject button, string feedback = "BoutonFeedbackScript")
	{
		Script (button, feedback);
		return button;
	}

	static void CustomScene (string colour)
	{
		Cam ("Main Camera", 0, 0, 50, "MainCamera");
		Add<StaticVarLib> (Obj ("StaticVarLib"));
		string[] ships = { "Fighter", "Interceptor", "Bomber", "Cruiser" };
		string[] selectors = { "selecteurFighterArmement", "SelectInterceptorArmement", "SelecteurBomberArmement", null };
		for (int s = 0; s < 4; s++) {
			// Only the first page sits in view at x -14. The others wait at x 400.
			GameObject page = Obj ("Menu_" + ships [s], null, s == 0 ? -14 : 400, 0, 25);
			for (int k = 1; k <= 4; k++) {
				// Four weapon buttons per page, at x -15, -3, 9 and 21. The cruiser page has no
				// selector scripts, and below it gets no Select button.
				GameObject weapon = Button ("Armement" + k, page, -27 + 12 * k, 0, 4);
				Shown ("description", weapon, 0, -6).renderer.material.color = new Color (1, 1, 1, 0.5f);
				if (selectors [s] != null)
					Script (weapon, selectors [s] + k);
			}
			if (s < 3)
				Script (Feedback (Button ("Select_" + ships [s], null, 50, 40 - 10 * s)), "Select_" + ships [s]);
		}
		string[] pageScripts = { "Select_Weaponery", "Select_Shield", "Select_Speed", "Select_Bonus" };
		// For example, "Mothership Player Green Custom Interface" for Vert.
		string preview = "Mothership Player " + (colour == "Vert" ? "Green" : "Red") + " Custom Interface";
		GameObject mothership = Obj ("Mothership", Obj ("Interface", Obj (preview, null, 60, 0, -40)));
		for (int m = 0; m < 4; m++) {
			GameObject page = Obj (ModulePages [m], null, m == 0 ? -14 : 400, 0, -20);
			for (int k = 1; k <= 4; k++) {
				GameObject module = Feedback (Button ("Module" + (m + 1) + "_" + k, page, -27 + 12 * k, 0, 4), "BoutonFeedbackCustomMothershipScript");
				module.renderer.material.mainTexture = new Texture2D (1, 1) { name = "module" + (m + 1) + "_" + k };
				// The first module's script name has no number, so page 2 in red gives
				// Select_Module2Rouge, then Select_Module2Rouge2 up to Select_Module2Rouge4.
				Script (module, "Select_Module" + (m + 1) + colour + (k == 1 ? "" : k.ToString ()));
				Script (module, colour == "Vert" ? "Select_Module_Vert" : "Select_Module");
			}
			Script (Feedback (Button (pageScripts [m], null, 50, 5 - 10 * m)), pageScripts [m]);
			// One slot per page sits under the preview mothership at x -12, -4, 4 and 12, each
			// with an icon.
			Shown ("icon", Obj (ModuleSlots [m], mothership, -12 + 8 * m));
		}
		Button ("Bouton_Valid", null, -55, -42);
		Script (GameObject.Find ("Bouton_Valid"), "Bouton_Valid");
	}
}
