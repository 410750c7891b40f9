/*
 * Drives one bomber of the yellow side. It flies toward the enemy mothership named by the
 * interface's colortarget, fires a shot about every five seconds, and is removed when its defense
 * runs out or the yellow mothership is reported dead. Start looks up the motherships, the game
 * manager and the 3-player or 4-player interface by name. Update reads colortarget every frame, so
 * changing it in the interface redirects bombers already in flight. On death, mort gives
 * production back to the interface and lowers its BOMBER_J count.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[Serializable]
public class BomberJaune : MonoBehaviour
{
	public GameObject tir;
	public float speedTir;
	public int defense;
	public int Attaque;
	public float speed;
	public GameObject Explosion;
	/// <summary>
	/// Approach threshold: at or beyond this distance the bomber flies straight at its target, and
	/// closer than it the bomber slides sideways.
	/// </summary>
	public int portebomber;
	private bool targeted;
	/// <summary>
	/// Set while an Attaquer coroutine is pending, so Update runs at most one at a time.
	/// </summary>
	private bool fire;
	private GameObject mothershipvertTargeted;
	private GameObject mothershiprougeTargeted;
	private GameObject mothershipbleuTargeted;
	private Transform myTransform;
	[HideInInspector]
	public Interface_J3_3P_Script interfacescript;
	[HideInInspector]
	public Interface_J3_4P_Script interfacescript_4P;
	[HideInInspector]
	public GameManagerJauneScript gameManagerscript;
	public virtual void  Start ()
	{
		myTransform = gameObject.transform;
		mothershipvertTargeted = GameObject.Find("MothershipVert");
		mothershiprougeTargeted = GameObject.Find("MothershipRouge");
		mothershipbleuTargeted = GameObject.Find("MothershipBleu");
		gameManagerscript = (GameManagerJauneScript)GameObject.Find("Game Manager").GetComponent(typeof(GameManagerJauneScript));
		// Only the interface field matching the player count is filled, and every later read of it
		// sits behind the same count check.
		if (gameManagerscript.nombre_de_joueur == 3)
			interfacescript = (Interface_J3_3P_Script)GameObject.Find("InterfaceJ3").GetComponent(typeof(Interface_J3_3P_Script));
		if (gameManagerscript.nombre_de_joueur == 4)
			interfacescript_4P = (Interface_J3_4P_Script)GameObject.Find("InterfaceJ3").GetComponent(typeof(Interface_J3_4P_Script));
		targeted = false;
		fire = false;
	}

	public virtual void  Update ()
	{
		
		// Checked first, so a dead bomber neither fires nor moves in the frame it dies.
		if (defense <= 0 || gameManagerscript.gameManagerscript.mothership_jaune_dead == true)
			{ mort(); return; }
		// Each coroutine fires once and then clears fire, so the next frame starts a new one. The
		// result is one shot roughly every 5 seconds.
		if (! fire) {
			fire = true;
			StartCoroutine(Attaquer());
		}
		// The bomber faces its target, then moves along local z toward it, or along local x once
		// inside portebomber, which slides it sideways while it keeps facing the target. Movement
		// scales with Time.deltaTime, so speed 10 at 0.02 s per frame moves 0.2 units.
		if (gameManagerscript.nombre_de_joueur == 4) {
			if (interfacescript_4P.colortarget == "green") {
				myTransform.LookAt(mothershipvertTargeted.transform);
				float dist = Vector3.Distance(mothershipvertTargeted.transform.position, myTransform.position);
				if (dist >= portebomber)
					myTransform.Translate(new Vector3(0, 0, 1) * Time.deltaTime * speed, Space.Self);
				else
					myTransform.Translate(new Vector3(1, 0, 0) * Time.deltaTime * speed, Space.Self);
			}
			else if (interfacescript_4P.colortarget == "red") {	
				myTransform.LookAt(mothershiprougeTargeted.transform);
				float dist = Vector3.Distance(mothershiprougeTargeted.transform.position, myTransform.position);
				if (dist >= portebomber)
					myTransform.Translate(new Vector3(0, 0, 1) * Time.deltaTime * speed, Space.Self);
				else
					myTransform.Translate(new Vector3(1, 0, 0) * Time.deltaTime * speed, Space.Self);
			}
			else if(interfacescript_4P.colortarget == "blue") {
				myTransform.LookAt(mothershipbleuTargeted.transform);
				float dist = Vector3.Distance(mothershipbleuTargeted.transform.position, myTransform.position);
				if (dist >= portebomber)
					myTransform.Translate(new Vector3(0, 0, 1) * Time.deltaTime * speed, Space.Self);
				else
					myTransform.Translate(new Vector3(1, 0, 0) * Time.deltaTime * speed, Space.Self);
			}
		}
		else if(gameManagerscript.nombre_de_joueur == 3) {
			// With three players only green and red are handled; any other colortarget leaves the
			// bomber still for that frame.
			if (interfacescript.colortarget == "green") {
				myTransform.LookAt(mothershipvertTargeted.transform);
				float dist = Vector3.Distance(mothershipvertTargeted.transform.position, myTransform.position);
				if (dist >= portebomber)
					myTransform.Translate(new Vector3(0, 0, 1) * Time.deltaTime * speed, Space.Self);
				else
					myTransform.Translate(new Vector3(1, 0, 0) * Time.deltaTime * speed, Space.Self);
			}
			else if (interfacescript.colortarget == "red") {	
				myTransform.LookAt(mothershiprougeTargeted.transform);
				float dist = Vector3.Distance(mothershiprougeTargeted.transform.position, myTransform.position);
				if (dist >= portebomber)
					myTransform.Translate(new Vector3(0, 0, 1) * Time.deltaTime * speed, Space.Self);
				else
					myTransform.Translate(new Vector3(1, 0, 0) * Time.deltaTime * speed, Space.Self);
			}
		}
	}
	public virtual IEnumerator Attaquer ()
	{
		yield return new WaitForSeconds(5);
		// The shot uses the bomber's position and heading at the moment it fires, not when the
		// coroutine started.
		Instantiate(tir, myTransform.position, myTransform.rotation);
		fire = false;
	}

	public virtual void  mort ()
	{
		// Deactivating the object stops Update and any pending Attaquer coroutine; the rest of
		// this method still runs.
		Instantiate(Explosion, myTransform.position, myTransform.rotation);
		gameObject.SetActive(false);
		if (gameManagerscript.nombre_de_joueur == 3) {
			// The check keeps BOMBER_J from going below zero, and each counted bomber gives back 5
			// production.
			if (interfacescript.BOMBER_J != 0) {
				interfacescript.production += 5;
				interfacescript.BOMBER_J -= 1;
			}
		}
		else if (gameManagerscript.nombre_de_joueur == 4) {
			if (interfacescript_4P.BOMBER_J != 0) {
				interfacescript_4P.production += 5;
				interfacescript_4P.BOMBER_J -= 1;
			}
		}
	}
	public virtual void Main ()
	{
	}
}
