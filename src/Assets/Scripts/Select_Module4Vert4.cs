/*
 * Clicking this object sets StaticVarLib.module4Vert to 4, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module4Vert4 : MonoBehaviour
{
	//Select module 4 green
	public void  OnMouseUp (){
		StaticVarLib.module4Vert = 4;
	}
}
