/*
 * Runs the yellow player's mothership. It draws the shield and health bars, switches the shield
 * sphere and collider radius, and stays inside the camera view by reflecting its rigidbody
 * velocity. It also turns slowly toward the enemy mothership named by the interface's colortarget.
 * When that target is flagged dead in the game manager, it rewrites colortarget to a living one,
 * the same field the yellow bombers, fighters and interceptors read. Once defense reaches zero,
 * mort runs once: it records the death in the game manager, updates the counters and hides the
 * ship and its interface.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[Serializable]
public class MothershipJaune : MonoBehaviour
{
	private float Vitesse;
	public int defense;
	public float bouclier;
	public GameObject explosion;
	private bool fire;
	private bool dead;
	private GameObject bouclierJ;
	private GameObject mothershipvert;
	private Transform mothershipVertTransform;
	private GameObject mothershiprouge;
	private Transform mothershipRougeTransform;
	private GameObject mothershipbleu;
	private Transform mothershipBleuTransform;
	private GameObject infosbouclier;
	private Transform myTransform;
	private ShieldBarScript barreBouclier;
	private HealthBarScript barreVie;
	[HideInInspector]
	public bool isAlive;
	private GameObject jauges;
	[HideInInspector]
	public Interface_J3_3P_Script interfacescript;
	[HideInInspector]
	public Interface_J3_4P_Script interfacescript_4P;
	[HideInInspector]
	public GameManagerScript gameManagerscript;
	public virtual void Awake ()
	{
		myTransform = gameObject.transform;
		isAlive = true;
	}

	public virtual void  Start ()
	{
		Vitesse = 140;
		// These values replace whatever the inspector set: the shield starts at 100 and defense at
		// 1000.
		bouclier = 100;
		defense = 1000;
		fire = false;
		dead = false;
		gameManagerscript = (GameManagerScript)GameObject.Find("Game Manager").GetComponent(typeof(GameManagerScript));
		// Objects are found by scene path. The blue mothership is looked up only in 4-player
		// games, and its transform is read only in the 4-player branch of Update.
		bouclierJ = GameObject.Find("PlateauJeu1v1/MothershipJaune/Bouclier");
		infosbouclier = GameObject.Find("InterfaceJ3/Messages/Text_Jaune_2");
		mothershiprouge = GameObject.Find("PlateauJeu1v1/MothershipRouge");
		mothershipvert = GameObject.Find("PlateauJeu1v1/MothershipVert");
		jauges = GameObject.Find("MothershipJaune/Jauges");
		barreBouclier = (ShieldBarScript)GameObject.Find("MothershipJaune/Jauges/Shield").GetComponent("ShieldBarScript");
		barreVie = (HealthBarScript)GameObject.Find("MothershipJaune/Jauges/Health").GetComponent("HealthBarScript");
		mothershipRougeTransform = mothershiprouge.transform;
		mothershipVertTransform = mothershipvert.transform;
		if (gameManagerscript.nombre_de_joueur == 3)
			interfacescript = (Interface_J3_3P_Script)GameObject.Find("InterfaceJ3").GetComponent(typeof(Interface_J3_3P_Script));
		else if (gameManagerscript.nombre_de_joueur == 4) {
			mothershipbleu = GameObject.Find("PlateauJeu1v1/MothershipBleu");
			mothershipBleuTransform = mothershipbleu.transform;
			interfacescript_4P = (Interface_J3_4P_Script)GameObject.Find("InterfaceJ3").GetComponent(typeof(Interface_J3_4P_Script));
		}
	}

	public virtual void  Update ()
	{
		if (isAlive) {
			//Affichage vie et bouclier
			barreBouclier.newVertices[2] = new Vector3(bouclier / 2, 0, - 10);
			barreBouclier.newVertices[3] = new Vector3(bouclier / 2, 0, - 5);
			barreBouclier.mesh.vertices = barreBouclier.newVertices;
			barreVie.newVertices[2] = new Vector3(defense / 20, 0, - 10);
			barreVie.newVertices[3] = new Vector3(defense / 20, 0, - 5);
			barreVie.mesh.vertices = barreVie.newVertices;
			//Affichage du bouclier
			if (bouclier > 0 && defense > 0) {
				bouclierJ.renderer.enabled = true;
				infosbouclier.renderer.enabled = false;
				((SphereCollider)this.gameObject.collider).radius = 0.53f;
			}
			else if (bouclier == 0 && defense > 0) {
				bouclierJ.renderer.enabled = false;
				infosbouclier.renderer.enabled = true;
				((SphereCollider)this.gameObject.collider).radius = 0.3f;
			}
			else if (defense <= 0) {
				defense = 0;
				// The dead flag makes sure mort starts only once, and the collider radius is set
				// to zero at the same moment.
				if (! dead) {
					dead = true;
					((SphereCollider)this.gameObject.collider).radius = 0;
					StartCoroutine(mort());
				}
			}
			//Limitation des déplacements pour la mothership
			Vector3 screenPos = Camera.main.WorldToScreenPoint(myTransform.position);
			// Crossing a screen x edge flips the z velocity, and crossing a screen y edge flips
			// the x velocity. The position is then clamped back onto that edge at the same depth,
			// one edge per frame.
			if (screenPos.x > Camera.main.pixelWidth) {
				Vector3 v = rigidbody.velocity;
				v.z = rigidbody.velocity.z * - 1;
				rigidbody.velocity = v;
				screenPos.x = Camera.main.pixelWidth;
				myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
			}
			else if (screenPos.x < 0) {
				Vector3 v = rigidbody.velocity;
				v.z = rigidbody.velocity.z * - 1;
				rigidbody.velocity = v;
				screenPos.x = 0;
				myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
			}
			else if (screenPos.y < 0) {
				Vector3 v = rigidbody.velocity;
				v.x = rigidbody.velocity.x * - 1;
				rigidbody.velocity = v;
				screenPos.y = 0;
				myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
			}
			else if (screenPos.y > Camera.main.pixelHeight) {
				Vector3 v = rigidbody.velocity;
				v.x = rigidbody.velocity.x * - 1;
				rigidbody.velocity = v;
				screenPos.y = Camera.main.pixelHeight;
				myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
			}
			// While the target is alive, the ship slerps toward it by Time.deltaTime * 3 of the
			// remaining angle each frame, about 5% at 60 fps. If the target is dead and the other
			// mothership lives, colortarget switches. Because the red block runs after the green
			// one, a green to red switch turns the ship in the same frame, while red to green
			// waits a frame.
			if (gameManagerscript.nombre_de_joueur == 3) {
				if (! gameManagerscript.mothership_vert_dead && interfacescript.colortarget == "green") {
					Quaternion rotationgreen = Quaternion.LookRotation(mothershipVertTransform.position - myTransform.position);
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotationgreen, Time.deltaTime * 3);
				}
				else if (gameManagerscript.mothership_vert_dead == true && interfacescript.colortarget == "green" && ! gameManagerscript.mothership_rouge_dead)
					interfacescript.colortarget = "red";
				if (! gameManagerscript.mothership_rouge_dead && interfacescript.colortarget == "red") {
					Quaternion rotationred = Quaternion.LookRotation(mothershipRougeTransform.position - myTransform.position);
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotationred, Time.deltaTime * 3);
				}
				else if (gameManagerscript.mothership_rouge_dead == true && interfacescript.colortarget == "red" && ! gameManagerscript.mothership_vert_dead)
					interfacescript.colortarget = "green";
			}
			else if (gameManagerscript.nombre_de_joueur == 4) {
				// Fallbacks are green to blue then red, blue to green then red, and red to green
				// then blue. If every alternative is dead, colortarget is left as it is. The
				// blocks run in the order green, blue, red, so a switch to a later colour is acted
				// on in the same frame.
				if (! gameManagerscript.mothership_vert_dead && interfacescript_4P.colortarget == "green") {
					Quaternion rotationgreen = Quaternion.LookRotation(mothershipVertTransform.position - myTransform.position);
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotationgreen, Time.deltaTime * 3);
				}
				else if (gameManagerscript.mothership_vert_dead == true && interfacescript_4P.colortarget == "green") {
					if (! gameManagerscript.mothership_bleu_dead)
						interfacescript_4P.colortarget = "blue";
					else if (! gameManagerscript.mothership_rouge_dead)
						interfacescript_4P.colortarget = "red";
				}
				if (! gameManagerscript.mothership_bleu_dead && interfacescript_4P.colortarget == "blue") {
					Quaternion rotationblue = Quaternion.LookRotation(mothershipBleuTransform.position - myTransform.position);
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotationblue, Time.deltaTime * 3);
				}
				else if (gameManagerscript.mothership_bleu_dead == true && interfacescript_4P.colortarget == "blue") {
					if (! gameManagerscript.mothership_vert_dead)
						interfacescript_4P.colortarget = "green";
					else if (! gameManagerscript.mothership_rouge_dead)
						interfacescript_4P.colortarget = "red";
				}
				if (! gameManagerscript.mothership_rouge_dead && interfacescript_4P.colortarget == "red") {
					Quaternion rotationred = Quaternion.LookRotation(mothershipRougeTransform.position - myTransform.position);
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotationred, Time.deltaTime * 3);
				}
				else if (gameManagerscript.mothership_rouge_dead == true && interfacescript_4P.colortarget == "red") {
					if (! gameManagerscript.mothership_vert_dead)
						interfacescript_4P.colortarget = "green";
					else if (! gameManagerscript.mothership_bleu_dead)
						interfacescript_4P.colortarget = "blue";
				}
			}
		}
	}

	public virtual IEnumerator mort ()
	{
		// Clearing isAlive skips all of Update from now on, so the bars, bounce and turning stop.
		isAlive = false;
		jauges.SetActive(false);
		GameObject.Find("MothershipJaune/Nuke_Icon").SetActive(false);
		Vector3 v;
		v = GameObject.Find("Position_Interface_J3").transform.localPosition;
		// The yellow interface anchor is pushed down to local y -1000.
		v.y = -1000;
		GameObject.Find("Position_Interface_J3").transform.localPosition = v;
		// Game-wide bookkeeping: the death flag is set, res_partie rises by 3 and the count of
		// living motherships drops by one.
		gameManagerscript.mothership_jaune_dead = true;
		gameManagerscript.res_partie += 3;
		gameManagerscript.nombre_mothership_alive --;
		Color color = gameObject.renderer.material.color;
		// Alpha 0 hides the hull through its material colour while the object stays active.
		color.a = 0;
		gameObject.renderer.material.color = color;
		Instantiate(explosion, myTransform.position, myTransform.rotation);
		yield return new WaitForSeconds(0.1f);
	}

	public virtual void Main ()
	{
	}
}
