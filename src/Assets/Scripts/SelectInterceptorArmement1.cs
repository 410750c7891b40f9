/*
 * Makes interceptor weapon 1 the chosen one when the mouse is released over this object's
 * collider. Each description under /Menu_Interceptor keeps its RGB, while Armement2 to 4 drop to
 * alpha 0.5 and Armement1 rises to 1. The value 1 is then stored for the red or green ship,
 * depending on the scene name.
 */
using UnityEngine;

[System.Serializable]
public class SelectInterceptorArmement1 : MonoBehaviour
{
	public void OnMouseUp() 
	{
		GameObject description = null;	
		
		description = GameObject.Find("/Menu_Interceptor/Armement4/description");
		description.renderer.material.color = new Color(description.renderer.material.color.r, description.renderer.material.color.g, description.renderer.material.color.b, 0.5f); 
		
		description = GameObject.Find("/Menu_Interceptor/Armement3/description");
		description.renderer.material.color = new Color(description.renderer.material.color.r, description.renderer.material.color.g, description.renderer.material.color.b, 0.5f); 
		
		description = GameObject.Find("/Menu_Interceptor/Armement2/description");
		description.renderer.material.color = new Color(description.renderer.material.color.r, description.renderer.material.color.g, description.renderer.material.color.b, 0.5f); 
		
		description = GameObject.Find("/Menu_Interceptor/Armement1/description");
		description.renderer.material.color = new Color(description.renderer.material.color.r, description.renderer.material.color.g, description.renderer.material.color.b, 1); 
		
		// A scene other than the two named ones only changes the highlight and stores no choice.
		string	levelName	= Application.loadedLevelName;
		
		switch (levelName)
		{
		case "personnalisationVaisseauxRouge":
			StaticVarLib.configInterceptorRouge = 1;
			break;
		case "personnalisationVaisseauxVert":
			StaticVarLib.configInterceptorVert = 1;
			break;
		}
	}
}
