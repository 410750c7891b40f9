/*
 * Keeps two upgrade panels, one per side, hidden 20 units past their rest z, and slides each into
 * play with iTween after upgradeDelay seconds. A touch that begins on a tagged upgrade button
 * raises shared static values on DeplacementMothershipScript or NuclearStaticScript and flashes
 * the button. It then sends that side's panel back to its hidden spot and restarts its delay. The
 * two sides have separate positions, in-game z values and coroutines, and touches are read only
 * while Time.timeScale is 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Upgrades : MonoBehaviour {

	public GameObject  upgradesV;
	public GameObject  upgradesR;

	private GameObject  CameraPrincipale;

	/// <summary>
	/// Seconds each panel waits before sliding in, both at start and after every pick; both sides
	/// use it.
	/// </summary>
	public int  upgradeDelay  =  30 ;

	/// <summary>
	/// Green panel rest position in local space; when hidden its z gets 20 added, so with posZv 6
	/// it waits at z 26.
	/// </summary>
	public float  posXv  =  -  7.2f;
	public float  posYv  =  0.5f;
	public float  posZv  =  6;

	public float posXr = -7.8f;
	public float posYr = 1.612918f;
	public float posZr = -6;

	/// <summary>
	/// Local z each panel slides to when shown; Start never assigns these, so they come from the
	/// Inspector.
	/// </summary>
	public float posZinGameV;
	public float posZinGameR;
	
	private GameObject CameraJ1;
	private GameObject CameraJ2;
	private GameObject InterfaceScript_J1;

	void Start () {

		// Scene lookups replace any Inspector assignment, so the panels must carry these exact
		// names.
		upgradesV =  GameObject.Find("Upgrades_Vert");
		upgradesR =  GameObject.Find("Upgrades_Rouge");

		Vector3 positionV = upgradesV.transform.localPosition;
		positionV.x = posXv;
		positionV.y = posYv;
		positionV.z = posZv + 20;
		upgradesV.transform.localPosition = positionV;

		Vector3 positionR = upgradesR.transform.localPosition;
		positionR.x = posXr;
		positionR.y = posYr;
		positionR.z = posZr + 20;
		upgradesR.transform.localPosition = positionR;

		StartCoroutine(callUpgradesV());
		StartCoroutine(callUpgradesR());

		CameraPrincipale = GameObject.Find("MainCamera");
	}

	void Update () {

		if(Time.timeScale == 1){
			for(var i = 0; i < Input.touchCount; i++)
			{

				if(Input.GetTouch(i).phase == TouchPhase.Began){ // si un nouveau point touche l'écran

					Ray ray = CameraPrincipale.camera.ScreenPointToRay(Input.GetTouch(i).position);
					RaycastHit hit = new RaycastHit();
					if(Physics.Raycast(ray,out hit)){
						var tag = hit.collider.tag;
						
						
						if(tag == "mothershipBoost_V"){
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							DeplacementMothershipScript.Vit_MV += 1;
							// Caps the green mothership bonus at Vitesse_Mothership minus 5; with
							// a value of 40, repeated picks stop at 35.
							if(DeplacementMothershipScript.Vit_MV > DeplacementMothershipScript.Vitesse_Mothership - 5) DeplacementMothershipScript.Vit_MV =  DeplacementMothershipScript.Vitesse_Mothership - 5;
							replaceUpgradesV();
						}else if(tag == "nukeBoost_V"){
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							NuclearStaticScript.degats_V +=50;
							NuclearStaticScript.Vitesse_V +=5;
							replaceUpgradesV();
						}else if(tag == "prodBoost_V"){
							// Only flashes the button and hides the panel again.
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							replaceUpgradesV();
						}else if(tag == "nukeVitt_R"){
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							NuclearStaticScript.Vitesse_R += 5;
							replaceUpgradesR();
						}else if(tag == "nukeAtk_R"){
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							NuclearStaticScript.degats_R += 50;
							replaceUpgradesR();
						}else if(tag == "mothVitt_R"){
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							DeplacementMothershipScript.Vit_MR += 1;
							if(DeplacementMothershipScript.Vit_MR > DeplacementMothershipScript.Vitesse_Mothership - 5) DeplacementMothershipScript.Vit_MR =  DeplacementMothershipScript.Vitesse_Mothership - 5;
							replaceUpgradesR();
						}
						
					}

				}
			}

		}
	}

	/// <summary>
	/// Waits upgradeDelay seconds, then moves the green panel to posZinGameV over one second in
	/// local space with linear easing.
	/// </summary>
	public IEnumerator callUpgradesV(){

		yield return new WaitForSeconds(upgradeDelay);
		iTween.MoveTo(upgradesV, iTween.Hash("z", posZinGameV, "time", 1, "islocal", true, "easetype", "linear"));
	}

	public void reCallUpgradesV(){

		StartCoroutine(callUpgradesV());

	}

	/// <summary>
	/// Slides the panel back to its hidden z over one second and starts a new delay right away, so
	/// it returns upgradeDelay seconds after the pick.
	/// </summary>
	public void replaceUpgradesV(){

		iTween.MoveTo(upgradesV, iTween.Hash("z", posZv + 20, "time", 1, "islocal", true, "easetype", "linear"));
		reCallUpgradesV();
	}


	public IEnumerator callUpgradesR(){
		yield return new WaitForSeconds(upgradeDelay);
		iTween.MoveTo(upgradesR, iTween.Hash("z", posZinGameR, "time", 1, "islocal", true, "easetype", "linear"));

	}

	public void reCallUpgradesR(){

		StartCoroutine(callUpgradesR());
		
	}
	
	public void replaceUpgradesR(){
		
		iTween.MoveTo(upgradesR, iTween.Hash("z", posZr + 20, "time", 1, "islocal", true, "easetype", "linear"));
		reCallUpgradesR();
	}

	/// <summary>
	/// Turns the touched button gray, then white again after a 0.001 second wait, which lasts at
	/// least until the next frame.
	/// </summary>
	public IEnumerator whiteBtns(GameObject cible){

		var couleur = cible.renderer.material.color;
		couleur.a = 0.5f;
		cible.renderer.material.color = couleur;
		cible.renderer.material.color = Color.gray;
		
		yield return new WaitForSeconds(0.001f);
		
		var couleur2 = cible.renderer.material.color;
		couleur2.a = 1;
		cible.renderer.material.color = couleur2;
		cible.renderer.material.color = Color.white;
	}
	
}
