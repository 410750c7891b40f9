/*
 * Clicking this object sets StaticVarLib.module3Vert to 4, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module3Vert4 : MonoBehaviour
{
	//Select module 4 green
	public void  OnMouseUp (){
		StaticVarLib.module3Vert = 4;
	}

}
