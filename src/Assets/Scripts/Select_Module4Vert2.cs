/*
 * Clicking this object sets StaticVarLib.module4Vert to 2, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module4Vert2 : MonoBehaviour
{
	//Select module 2 green
	public void  OnMouseUp (){
		StaticVarLib.module4Vert = 2;
	}

}
