/*
 * Clicking this object sets StaticVarLib.module2Vert to 1, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module2Vert : MonoBehaviour
{
	//Select module 1 green
	public void  OnMouseUp (){
		StaticVarLib.module2Vert = 1;
	}

}
