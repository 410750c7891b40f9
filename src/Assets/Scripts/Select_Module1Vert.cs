/*
 * Clicking this object sets StaticVarLib.module1Vert to 1, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module1Vert : MonoBehaviour
{
    //Select module 1 green
    public void  OnMouseUp (){
        StaticVarLib.module1Vert = 1;
    }

}
