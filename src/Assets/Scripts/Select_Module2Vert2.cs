/*
 * Clicking this object sets StaticVarLib.module2Vert to 2, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module2Vert2 : MonoBehaviour
{
	//select module 2 green
	public void  OnMouseUp (){
		StaticVarLib.module2Vert = 2;
	}

}
