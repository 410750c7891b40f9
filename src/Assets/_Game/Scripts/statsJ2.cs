/*
 * Draws a detailed end-of-match statistics screen with fixed pixel positions. It has one column
 * for green and one for red, listing kills and production per ship type along with totals. Start
 * places the columns and asks Statistiques to compute the totals. OnGUI redraws the labels each
 * GUI pass using the assigned font. Restart clears the statistics and returns to the "start"
 * scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class statsJ2 : MonoBehaviour
{
	public Font f;
	public float posXGreen;
	public float posYGreen;
	public float posXRed;
	public float posYRed;
	public float posYProd;

	public virtual void Start ()
	{
		// This works out to a fixed 50 px left margin for green.
		posXGreen = Screen.width - Screen.width + 50;
		// Screen.width / 2 is integer division, so an odd width rounds down: at 1281 the red
		// column starts at 640 + 50 = 690.
		posXRed = Screen.width / 2 + 50;
		posYGreen = 50;
		posYRed = 50;
		// Production block begins 180 px below the header, at y = 230.
		posYProd = posYGreen + 180;
		Statistiques.calculStat ();
	}

	public virtual void Update ()
	{
	}

	public virtual void OnGUI ()
	{
		// Sets the font on the shared GUI skin on every pass, so other GUI drawn with that skin
		// uses it too.
		GUI.skin.font = f;
		// Stats Green
		GUI.Label (new Rect (posXGreen, posYGreen, 400, 25), "Points de Vie restant: " + Statistiques.PVMOV);
		GUI.Label (new Rect (posXGreen, posYGreen + 20, 400, 25), "Ressources restantes: " + Statistiques.RESMOV);
		GUI.Label (new Rect (posXGreen, posYGreen + 40, 400, 25), "Fighter ROUGE abattus: " + Statistiques.FIGHTER_R_KILLED);
		GUI.Label (new Rect (posXGreen, posYGreen + 60, 400, 25), "Interceptor ROUGE abattus: " + Statistiques.INTERCEPTOR_R_KILLED);
		GUI.Label (new Rect (posXGreen, posYGreen + 80, 400, 25), "Bomber ROUGE abattus: " + Statistiques.BOMBER_R_KILLED);
		GUI.Label (new Rect (posXGreen, posYGreen + 100, 400, 25), "Cruiser ROUGE abattus: " + Statistiques.CRUISER_R_KILLED);
		GUI.Label (new Rect (posXGreen, posYGreen + 140, 450, 25), "Total de vaisseau ROUGE detruit: " + Statistiques.TOTAL_R_KILLED);
		GUI.Label (new Rect (posXGreen, posYProd, 400, 25), "Fighter produit: " + Statistiques.FIGHTER_DONE);
		GUI.Label (new Rect (posXGreen, posYProd + 20, 400, 25), "Interceptor produit: " + Statistiques.INTERCEPTOR_DONE);
		GUI.Label (new Rect (posXGreen, posYProd + 40, 400, 25), "Bomber produit: " + Statistiques.BOMBER_DONE);
		GUI.Label (new Rect (posXGreen, posYProd + 60, 400, 25), "Cruiser produit: " + Statistiques.CRUISER_DONE);
		GUI.Label (new Rect (posXGreen, posYProd + 100, 450, 25), "Total vaisseau produit: " + Statistiques.TOTAL_SHIP_DONE);
		// Stats Red
		GUI.Label (new Rect (posXRed, posYRed, 400, 25), "Points de Vie restant: " + Statistiques.PVMOR);
		GUI.Label (new Rect (posXRed, posYRed + 20, 400, 25), "Ressources restantes: " + Statistiques.RESMOR);
		GUI.Label (new Rect (posXRed, posYRed + 40, 400, 25), "Fighter VERT abattus: " + Statistiques.FIGHTER_KILLED);
		GUI.Label (new Rect (posXRed, posYRed + 60, 400, 25), "Interceptor VERT abattus: " + Statistiques.INTERCEPTOR_KILLED);
		GUI.Label (new Rect (posXRed, posYRed + 80, 400, 25), "Bomber VERT abattus: " + Statistiques.BOMBER_KILLED);
		GUI.Label (new Rect (posXRed, posYRed + 100, 400, 25), "Cruiser VERT abattus: " + Statistiques.CRUISER_KILLED);
		GUI.Label (new Rect (posXRed, posYRed + 140, 450, 25), "Total de vaisseau VERT detruit: " + Statistiques.TOTAL_KILLED);
		GUI.Label (new Rect (posXRed, posYProd, 400, 25), "Fighter produit: " + Statistiques.FIGHTER_R_DONE);
		GUI.Label (new Rect (posXRed, posYProd + 20, 400, 25), "Interceptor produit: " + Statistiques.INTERCEPTOR_R_DONE);
		GUI.Label (new Rect (posXRed, posYProd + 40, 400, 25), "Bomber produit: " + Statistiques.BOMBER_R_DONE);
		GUI.Label (new Rect (posXRed, posYProd + 60, 400, 25), "Cruiser produit: " + Statistiques.CRUISER_R_DONE);
		GUI.Label (new Rect (posXRed, posYProd + 100, 450, 25), "Total vaisseau produit: " + Statistiques.TOTAL_SHIP_R_DONE);
		// Boutton Restart
		if (GUI.Button (new Rect (Screen.width / 2 - 75, Screen.height / 2 + 180, 150, 50), "Restart")) {
			// Statistics are reset before loading so a new match does not inherit old counts.
			Statistiques.resetStat ();
			Application.LoadLevel ("start");
		}
	}

	public virtual void Main ()
	{
	}
}
