/*
 * Clicking this object sets StaticVarLib.module1Vert to 4, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module1Vert4 : MonoBehaviour
{
	//Select module 4 green
	public void  OnMouseUp (){
		StaticVarLib.module1Vert = 4;
	}

}
