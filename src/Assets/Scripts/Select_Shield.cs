/*
 * Clicking this object brings Menu_Bouclier to x = -14, sends the weapon, speed and bonus menus to
 * x = 400, and records "Bouclier" in StaticVarLib.selectCustom.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Shield : MonoBehaviour
{
    
    public void  OnMouseUp (){
		var customization = GameObject.Find("/Menu_Armement");
		customization.transform.position = new Vector3(400, customization.transform.position.y, customization.transform.position.z);
		
		customization = GameObject.Find("/Menu_Speed");
		customization.transform.position = new Vector3(400, customization.transform.position.y, customization.transform.position.z);
		
		customization = GameObject.Find("/Menu_Bonus");
		customization.transform.position = new Vector3(400, customization.transform.position.y, customization.transform.position.z);
		
		customization = GameObject.Find("/Menu_Bouclier");
		customization.transform.position = new Vector3((-14), customization.transform.position.y, customization.transform.position.z);
		// This key makes the next module click replace the Module_Bouclier icon.
		StaticVarLib.selectCustom = "Bouclier";

	}

}
