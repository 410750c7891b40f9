/*
 * Clicking this object sets StaticVarLib.module2Vert to 3, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module2Vert3 : MonoBehaviour
{
	//select module 3 green
	public void  OnMouseUp (){
		StaticVarLib.module2Vert = 3;
	}

}
