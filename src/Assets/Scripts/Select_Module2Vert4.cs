/*
 * Clicking this object sets StaticVarLib.module2Vert to 4, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module2Vert4 : MonoBehaviour
{
	//Select module 4 green
	public void  OnMouseUp (){
		StaticVarLib.module2Vert = 4;
	}
}
