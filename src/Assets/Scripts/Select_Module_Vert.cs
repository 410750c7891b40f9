/*
 * Copies the clicked module's texture onto one slot icon of the green mothership interface. The
 * slot is the one named by StaticVarLib.selectCustom, as set by the weapon, bonus, shield and
 * speed menus. It mirrors Select_Module with the green interface path, and its other mouse
 * handlers are empty.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module_Vert : MonoBehaviour
{
	//vert
	public void  OnMouseEnter (){
	}
	public void  OnMouseExit (){
	}

	public void  OnMouseOver (){
	}

	public void  OnMouseUp (){
		Texture image;
		// Uses this object's own material texture, so each module button carries the image it
		// installs.
		image = renderer.material.mainTexture;
		
		// Armement, Bonus, Bouclier and Moteur map to the four slots; an empty or unknown
		// selectCustom changes nothing, and the white colour shows the texture untinted.
		if(StaticVarLib.selectCustom == "Armement"){
			GameObject.Find("Mothership Player Green Custom Interface/Interface/Mothership/Module_Armement/icon").renderer.material.mainTexture = image;
			GameObject.Find("Mothership Player Green Custom Interface/Interface/Mothership/Module_Armement/icon").renderer.material.color = Color.white;
		}else{if(StaticVarLib.selectCustom == "Bonus"){
			GameObject.Find("Mothership Player Green Custom Interface/Interface/Mothership/Module_Bonus/icon").renderer.material.mainTexture = image;
			GameObject.Find("Mothership Player Green Custom Interface/Interface/Mothership/Module_Bonus/icon").renderer.material.color = Color.white;
		}else{if(StaticVarLib.selectCustom == "Bouclier"){
			GameObject.Find("Mothership Player Green Custom Interface/Interface/Mothership/Module_Bouclier/icon").renderer.material.mainTexture = image;
			GameObject.Find("Mothership Player Green Custom Interface/Interface/Mothership/Module_Bouclier/icon").renderer.material.color = Color.white;
		}else if(StaticVarLib.selectCustom == "Moteur"){
			GameObject.Find("Mothership Player Green Custom Interface/Interface/Mothership/Module_Moteur/icon").renderer.material.mainTexture = image;
			GameObject.Find("Mothership Player Green Custom Interface/Interface/Mothership/Module_Moteur/icon").renderer.material.color = Color.white;
		}}}
}

    public void  OnMouseDown (){
	}

	public void  OnMouseDrag (){
	}

	public void  OnMouseUpAsButton (){
}

}
