/*
 * Clicking this object sets StaticVarLib.module3Vert to 2, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module3Vert2 : MonoBehaviour
{
	//Select module 2 green
	public void  OnMouseUp (){
		StaticVarLib.module3Vert = 2;
	}

}
