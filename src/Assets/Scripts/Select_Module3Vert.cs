/*
 * Clicking this object sets StaticVarLib.module3Vert to 1, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module3Vert : MonoBehaviour
{
	//Select module 1 green
	public void  OnMouseUp (){
		StaticVarLib.module3Vert = 1;
	}
}
