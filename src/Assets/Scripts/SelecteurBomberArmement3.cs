/*
 * Selects bomber weapon 3 when the mouse is released over this object. Armement4, 1 and 2
 * descriptions under /Menu_Bomber are dimmed to alpha 0.5, and Armement3 is set to 1, so only it
 * reads as active. configBomberRouge or configBomberVert then receives 3, according to the scene.
 */
using UnityEngine;

[System.Serializable]
public class SelecteurBomberArmement3 : MonoBehaviour
{
	
	public void OnMouseUp()
	{
		GameObject description = null;
		
		description = GameObject.Find("/Menu_Bomber/Armement4/description");
		description.renderer.material.color = new Color(description.renderer.material.color.r, description.renderer.material.color.g, description.renderer.material.color.b, 0.5f); 
		
		description = GameObject.Find("/Menu_Bomber/Armement1/description");
		description.renderer.material.color = new Color(description.renderer.material.color.r, description.renderer.material.color.g, description.renderer.material.color.b, 0.5f); 
		
		description = GameObject.Find("/Menu_Bomber/Armement2/description");
		description.renderer.material.color = new Color(description.renderer.material.color.r, description.renderer.material.color.g, description.renderer.material.color.b, 0.5f); 
		
		description = GameObject.Find("/Menu_Bomber/Armement3/description");
		description.renderer.material.color = new Color(description.renderer.material.color.r, description.renderer.material.color.g, description.renderer.material.color.b, 1); 
		
		// Example: in personnalisationVaisseauxRouge this sets configBomberRouge to 3 and leaves
		// configBomberVert as it was.
		string	levelName	= Application.loadedLevelName;
		
		switch (levelName)
		{
		case "personnalisationVaisseauxRouge":
			StaticVarLib.configBomberRouge = 3;
			break;
		case "personnalisationVaisseauxVert":
			StaticVarLib.configBomberVert = 3;
			break;
		}
	}
	
}
