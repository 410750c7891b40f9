/*
 * Clicking this object sets StaticVarLib.module4Vert to 3, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module4Vert3 : MonoBehaviour
{
	//Select module 3 green
	public void  OnMouseUp (){
		StaticVarLib.module4Vert = 3;
	}
}
