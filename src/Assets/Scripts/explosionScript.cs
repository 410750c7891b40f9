/*
 * Waits temps seconds after the object starts, then loads the red or green victory scene from
 * Statistiques.victoire; a value of 0 loads nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class explosionScript : MonoBehaviour {

	public int temps;

	IEnumerator Start () {
		
		yield return new WaitForSeconds(temps);

		if( Statistiques.victoire == 0){
			//Equalité
		}else if(Statistiques.victoire == 1){
			Application.LoadLevel("victoireRouge");
		}else if(Statistiques.victoire == 2){
			Application.LoadLevel("victoireVert");
		}
	}
}
