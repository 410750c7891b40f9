using UnityEngine;

[System.Serializable]
public class selecteurFighterArmement3 : MonoBehaviour
{
	private Color colorStart;
	
	void Start()
	{
		colorStart = this.renderer.material.color;
	}
	
	public void OnMouseUp()
	{
		GameObject shader = null;
		
		shader = GameObject.Find("/Menu_Fighter/Armement4/description");
		shader.renderer.material.color = new Color(shader.renderer.material.color.r, shader.renderer.material.color.g, shader.renderer.material.color.b, 0.5f); 
		
		shader = GameObject.Find("/Menu_Fighter/Armement2/description");
		shader.renderer.material.color = new Color(shader.renderer.material.color.r, shader.renderer.material.color.g, shader.renderer.material.color.b, 0.5f); 
		
		shader = GameObject.Find("/Menu_Fighter/Armement1/description");
		shader.renderer.material.color = new Color(shader.renderer.material.color.r, shader.renderer.material.color.g, shader.renderer.material.color.b, 0.5f); 
		
		shader = GameObject.Find("/Menu_Fighter/Armement3/description");
		shader.renderer.material.color = new Color(shader.renderer.material.color.r, shader.renderer.material.color.g, shader.renderer.material.color.b, 1); 
		
		string	levelName	= Application.loadedLevelName;
		
		switch (levelName)
		{
		case "personnalisationVaisseauxRouge":
			StaticVarLib.configFighterRouge = 3;
			break;
		case "personnalisationVaisseauxVert":
			StaticVarLib.configFighterVert = 3;
			break;
		}
	}
}
