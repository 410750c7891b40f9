/*
 * Selects fighter weapon 4 on mouse release over this object's collider. The descriptions of
 * Armement1 to 3 under /Menu_Fighter are dimmed to alpha 0.5 and Armement4 is raised to 1, each
 * keeping its RGB. The red or green fighter setting, picked by scene name, then receives 4.
 */
using UnityEngine;

[System.Serializable]
public class selecteurFighterArmement4 : MonoBehaviour
{
	private Color colorStart;
	
	public void OnMouseUp()
	{
		GameObject description = null;
		
		description = GameObject.Find("/Menu_Fighter/Armement1/description");
		description.renderer.material.color = new Color(description.renderer.material.color.r, description.renderer.material.color.g, description.renderer.material.color.b, 0.5f); 
		
		description = GameObject.Find("/Menu_Fighter/Armement3/description");
		description.renderer.material.color = new Color(description.renderer.material.color.r, description.renderer.material.color.g, description.renderer.material.color.b, 0.5f); 
		
		description = GameObject.Find("/Menu_Fighter/Armement2/description");
		description.renderer.material.color = new Color(description.renderer.material.color.r, description.renderer.material.color.g, description.renderer.material.color.b, 0.5f); 
		
		description = GameObject.Find("/Menu_Fighter/Armement4/description");
		description.renderer.material.color = new Color(description.renderer.material.color.r, description.renderer.material.color.g, description.renderer.material.color.b, 1); 
		
		// The stored number matches this script's slot, so the four fighter scripts map a click to
		// a value from 1 to 4.
		string	levelName	= Application.loadedLevelName;
		
		switch (levelName)
		{
		case "personnalisationVaisseauxRouge":
			StaticVarLib.configFighterRouge = 4;
			break;
		case "personnalisationVaisseauxVert":
			StaticVarLib.configFighterVert = 4;
			break;
		}
	}
}
