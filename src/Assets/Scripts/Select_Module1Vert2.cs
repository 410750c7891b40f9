/*
 * Clicking this object sets StaticVarLib.module1Vert to 2, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module1Vert2 : MonoBehaviour
{
    //Select module 2 green
    public void  OnMouseUp (){
        StaticVarLib.module1Vert = 2;
    }

}
