/*
 * Clicking this object sets StaticVarLib.module4Vert to 1, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module4Vert : MonoBehaviour
{
	//Select module 1 green
	public void  OnMouseUp (){
		StaticVarLib.module4Vert = 1;
	}

}
