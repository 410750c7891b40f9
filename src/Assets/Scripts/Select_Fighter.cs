/*
 * When clicked, shows the fighter menu by moving Menu_Fighter to x = -14 and parking the cruiser,
 * bomber and interceptor menus at x = 400, keeping y and z.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Fighter : MonoBehaviour
{
	public void  OnMouseUp (){
		// The leading slash makes Find match root objects only; a missing menu makes the next line
		// throw.
		var customization = GameObject.Find("/Menu_Cruiser");
		customization.transform.position = new Vector3(400, customization.transform.position.y, customization.transform.position.z);
		
		customization = GameObject.Find("/Menu_Bomber");
		customization.transform.position = new Vector3(400, customization.transform.position.y, customization.transform.position.z);
		
		customization = GameObject.Find("/Menu_Interceptor");
		customization.transform.position = new Vector3(400, customization.transform.position.y, customization.transform.position.z);
		
		customization = GameObject.Find("/Menu_Fighter");
		customization.transform.position = new Vector3((-14), customization.transform.position.y, customization.transform.position.z);
	}

}
