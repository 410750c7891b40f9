/*
 * Draws the end-of-match statistics for both sides, with a layout scaled to the screen size. Start
 * computes positions as percentages of width and height, then asks Statistiques to compute the
 * totals that OnGUI displays. The Restart button clears the statistics and loads the "start"
 * scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class statsJ1 : MonoBehaviour
{
	public float posXGreen;
	public float posYGreen;
	public float posXRed;
	public float posYRed;
	public float posYProd;
	public float longTxt;
	public float sizeTxt;
	public float posXButton;
	public float posYButton;
	public float btnH;
	public float btnW;
	public float sWidth;
	public float sHeight;
	public float ecartTxt;

	public virtual void Start ()
	{
		sWidth = Screen.width;
		sHeight = Screen.height;
		// Layout in pixels from screen percentages. At 1280×720 the button is 256×36 at (512,
		// 684), with its bottom edge flush with the screen.
		btnW = 20 * sWidth / 100;
		btnH = 5 * sHeight / 100;
		posXButton = (sWidth / 2) - btnW / 2;
		posYButton = sHeight - btnH;
		longTxt = 45 * sWidth / 100;
		sizeTxt = 5 * sWidth / 100;
		ecartTxt = 5 * sHeight / 100;
		posXGreen = 8 * sWidth / 100;
		// The red column mirrors the green one: half the width plus the same 8% margin.
		posXRed = (sWidth / 2) + posXGreen;
		posYGreen = 12 * sHeight / 100;
		posYRed = posYGreen;
		// Production rows start 9 text gaps below the header, at 12% + 45% = 57% of the height.
		// The totals line below adds 5 more gaps, reaching 82%.
		posYProd = posYGreen + ecartTxt * 9;
		// Must run before OnGUI reads the totals, which is why it is called in Start.
		Statistiques.calculStat ();
	}

	public virtual void OnGUI ()
	{
		// Stats V
		GUI.Label (new Rect (posXGreen, posYGreen, longTxt, sizeTxt), "Points de Vie restant: " + Statistiques.PVMOV);
		GUI.Label (new Rect (posXGreen, posYGreen + ecartTxt, longTxt, sizeTxt), "Ressources restantes: " + Statistiques.RESMOV);
		GUI.Label (new Rect (posXGreen, posYGreen + ecartTxt * 7, 450, sizeTxt), "Total de vaisseau ROUGE detruit: " + Statistiques.TOTAL_R_KILLED);
		GUI.Label (new Rect (posXGreen, posYProd + ecartTxt * 5, 450, sizeTxt), "Total vaisseau produit: " + Statistiques.TOTAL_SHIP_DONE);
		// Stats R
		GUI.Label (new Rect (posXRed, posYRed, longTxt, sizeTxt), "Points de Vie restant: " + Statistiques.PVMOR);
		GUI.Label (new Rect (posXRed, posYRed + ecartTxt, longTxt, sizeTxt), "Ressources restantes: " + Statistiques.RESMOR);
		GUI.Label (new Rect (posXRed, posYRed + ecartTxt * 7, 450, sizeTxt), "Total de vaisseau VERT detruit: " + Statistiques.TOTAL_KILLED);
		GUI.Label (new Rect (posXRed, posYProd + ecartTxt * 5, 450, sizeTxt), "Total vaisseau produit: " + Statistiques.TOTAL_SHIP_R_DONE);

		// Boutton Restart
		if (GUI.Button (new Rect (posXButton, posYButton, btnW, btnH), "Restart")) {
			// Cleared before the scene change so the next match starts with zeroed counters.
			Statistiques.resetStat ();
			Application.LoadLevel ("start");
		}
	}

	public virtual void Main ()
	{
	}
}
