/*
 * Clicking this object sets StaticVarLib.module3Vert to 3, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module3Vert3 : MonoBehaviour
{
	//Select module 3 green
	public void  OnMouseUp (){
		StaticVarLib.module3Vert = 3;
	}

}
