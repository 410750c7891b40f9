/*
 * Clicking this object sets StaticVarLib.module1Vert to 3, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module1Vert3 : MonoBehaviour
{
    //Select module 3 green
    public void  OnMouseUp (){
        StaticVarLib.module1Vert = 3;
    }

}
