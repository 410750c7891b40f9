using UnityEngine;

[System.Serializable]
public class SelecteurBomberArmement3 : MonoBehaviour
{
	
	public void OnMouseUp()
	{
		GameObject shader = null;
		
		shader = GameObject.Find("/Menu_Bomber/Armement4/description");
		shader.renderer.material.color = new Color(shader.renderer.material.color.r, shader.renderer.material.color.g, shader.renderer.material.color.b, 0.5f); 
		
		shader = GameObject.Find("/Menu_Bomber/Armement1/description");
		shader.renderer.material.color = new Color(shader.renderer.material.color.r, shader.renderer.material.color.g, shader.renderer.material.color.b, 0.5f); 
		
		shader = GameObject.Find("/Menu_Bomber/Armement2/description");
		shader.renderer.material.color = new Color(shader.renderer.material.color.r, shader.renderer.material.color.g, shader.renderer.material.color.b, 0.5f); 
		
		shader = GameObject.Find("/Menu_Bomber/Armement3/description");
		shader.renderer.material.color = new Color(shader.renderer.material.color.r, shader.renderer.material.color.g, shader.renderer.material.color.b, 1); 
		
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
