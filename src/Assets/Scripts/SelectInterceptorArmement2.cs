using UnityEngine;

[System.Serializable]
public class SelectInterceptorArmement2 : MonoBehaviour
{
	public void OnMouseUp() 
	{
		GameObject shader = null;
		
		shader = GameObject.Find("/Menu_Interceptor/Armement4/description");
		shader.renderer.material.color = new Color(shader.renderer.material.color.r, shader.renderer.material.color.g, shader.renderer.material.color.b, 0.5f); 
		
		shader = GameObject.Find("/Menu_Interceptor/Armement3/description");
		shader.renderer.material.color = new Color(shader.renderer.material.color.r, shader.renderer.material.color.g, shader.renderer.material.color.b, 0.5f); 
		
		shader = GameObject.Find("/Menu_Interceptor/Armement1/description");
		shader.renderer.material.color = new Color(shader.renderer.material.color.r, shader.renderer.material.color.g, shader.renderer.material.color.b, 0.5f);
		
		shader = GameObject.Find("/Menu_Interceptor/Armement2/description");
		shader.renderer.material.color = new Color(shader.renderer.material.color.r, shader.renderer.material.color.g, shader.renderer.material.color.b, 1); 
		
		string	levelName	= Application.loadedLevelName;
		
		switch (levelName)
		{
		case "personnalisationVaisseauxRouge":
			StaticVarLib.configInterceptorRouge = 2;
			break;
		case "personnalisationVaisseauxVert":
			StaticVarLib.configInterceptorVert = 2;
			break;
		}
	}
}
