/*
 * Clicking this object sets StaticVarLib.module4Rouge to 4, replacing any earlier value.
 */
using System;
using UnityEngine;
[Serializable]
public class Select_Module4Rouge4 : MonoBehaviour
{
    //Select module 4 red
    public void  OnMouseUp (){
        StaticVarLib.module4Rouge = 4;
    }

}
