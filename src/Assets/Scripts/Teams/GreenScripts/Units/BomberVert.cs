using UnityEngine;
using System.Collections;

/// <summary>
/// Green bomber. It flies toward the mothership chosen on the player's interface, shoots every 5
/// seconds, and on death refunds production to that interface.
/// </summary>
public class BomberVert : MonoBehaviour
{
		public GameObject tir;
		public float speedTir;
		public int defense;
		public int Attaque;
		public float speed;
		public GameObject Explosion;
		private bool targeted;
		private bool fire;
		private GameObject mothershiprougeTargeted;
		private GameObject mothershipjauneTargeted;
		private GameObject mothershipbleuTargeted;
		public int portebomber;
		private Transform myTransform;

		//script, au cas où, pour intéragir avec interface

		[HideInInspector]
		public Interface_J1_3P_Script interfacescript;
		[HideInInspector]
		public Interface_J1_4P_Script interfacescript_4P;
		[HideInInspector]
		public GameManagerScript gameManagerscript;

		public void Start ()
		{
		
		
				myTransform = gameObject.transform;


				// The motherships are found by name once here, so they must already be in the
				// scene when the bomber starts.
				mothershiprougeTargeted = GameObject.Find ("MothershipRouge");
				mothershipjauneTargeted = GameObject.Find ("MothershipJaune");
				mothershipbleuTargeted = GameObject.Find ("MothershipBleu");

		
				gameManagerscript = (GameManagerScript)GameObject.Find ("Game Manager").GetComponent (typeof(GameManagerScript));
				// Only the interface matching the player count is set, and Update reads just that
				// one. For 1 or 2 players neither is set, and red is always the target.
				if (gameManagerscript.nombre_de_joueur == 3) {
						interfacescript = (Interface_J1_3P_Script)GameObject.Find ("InterfaceJ1").GetComponent (typeof(Interface_J1_3P_Script));
				}
				if (gameManagerscript.nombre_de_joueur == 4) {
						interfacescript_4P = (Interface_J1_4P_Script)GameObject.Find ("InterfaceJ1").GetComponent (typeof(Interface_J1_4P_Script));
				}




				targeted = false;
				fire = false;
		}

		public void Update ()
		{

				// Checked first so a dead bomber neither fires nor moves. Mort deactivates the
				// object, so Update stops and mort runs once per activation.
				if (defense <= 0 || gameManagerscript.mothership_vert_dead == true) {

						mort ();
						return;
				}

				// Fire stays true while Attaquer waits, so only one shot coroutine runs at a time,
				// giving at most one shot per 5 seconds.
				if (!fire) {
						fire = true;
						StartCoroutine (Attaquer ());
				}

				if (gameManagerscript.nombre_de_joueur == 4) {
						// Within portebomber of the target, the bomber slides along its local x
						// instead of closing in. LookAt has just pointed z at the target, so x is
						// sideways. A colortarget not listed here leaves the bomber in place.
						if (interfacescript_4P.colortarget == "red") {

								//////se tourne vers le motherships
								myTransform.LookAt (mothershiprougeTargeted.transform);
					
								////calcul la distance entre le joueur et la base cible (avec x,y,z)
								float distance = Vector3.Distance (mothershiprougeTargeted.transform.position, myTransform.position);
					
								////deplacement des mothership en avant si la distence est supérieur à 
								if (distance >= portebomber) {
										myTransform.Translate (new Vector3 (0, 0, 1) * Time.deltaTime * speed, Space.Self);
								} else {
										myTransform.Translate (new Vector3 (1, 0, 0) * Time.deltaTime * speed, Space.Self);
								}


						} else if (interfacescript_4P.colortarget == "yellow") {
								/////se tourne vers le motherships
								myTransform.LookAt (mothershipjauneTargeted.transform);
					
								////calcul la distance entre le joueur et la base cible (avec x,y,z)
								float distance = Vector3.Distance (mothershipjauneTargeted.transform.position, myTransform.position);
					
								////deplacement des mothership en avant si la distence est supérieur à 
								if (distance >= portebomber) {
										myTransform.Translate (new Vector3 (0, 0, 1) * Time.deltaTime * speed, Space.Self);
								} else {
										myTransform.Translate (new Vector3 (1, 0, 0) * Time.deltaTime * speed, Space.Self);
								}
						} else if (interfacescript_4P.colortarget == "blue") {
								///se tourne vers le motherships
								myTransform.LookAt (mothershipbleuTargeted.transform);
					
								////calcul la distance entre le joueur et la base cible (avec x,y,z)
								float distance = Vector3.Distance (mothershipbleuTargeted.transform.position, myTransform.position);
					
								////deplacement des mothership en avant si la distence est supérieur à 
								if (distance >= portebomber) {
										myTransform.Translate (new Vector3 (0, 0, 1) * Time.deltaTime * speed, Space.Self);
								} else {
										myTransform.Translate (new Vector3 (1, 0, 0) * Time.deltaTime * speed, Space.Self);
								}
						}
				} else if (gameManagerscript.nombre_de_joueur == 3) {

						// With three players there is no blue target.
						if (interfacescript.colortarget == "red") {
								//////se tourne vers le motherships
								myTransform.LookAt (mothershiprougeTargeted.transform);
					
								////calcul la distance entre le joueur et la base cible (avec x,y,z)
								float distance = Vector3.Distance (mothershiprougeTargeted.transform.position, myTransform.position);
					
								////deplacement des mothership en avant si la distence est supérieur à 
								if (distance >= portebomber) {
										myTransform.Translate (new Vector3 (0, 0, 1) * Time.deltaTime * speed, Space.Self);
								} else {
										myTransform.Translate (new Vector3 (1, 0, 0) * Time.deltaTime * speed, Space.Self);
								}


						} else if (interfacescript.colortarget == "yellow") {
								/////se tourne vers le motherships
								myTransform.LookAt (mothershipjauneTargeted.transform);
					
								////calcul la distance entre le joueur et la base cible (avec x,y,z)
								float distance = Vector3.Distance (mothershipjauneTargeted.transform.position, myTransform.position);
					
								////deplacement des mothership en avant si la distence est supérieur à 
								if (distance >= portebomber) {
										myTransform.Translate (new Vector3 (0, 0, 1) * Time.deltaTime * speed, Space.Self);
								} else {
										myTransform.Translate (new Vector3 (1, 0, 0) * Time.deltaTime * speed, Space.Self);
								}
						}
				} else if (gameManagerscript.nombre_de_joueur == 2 || gameManagerscript.nombre_de_joueur == 1 ) {
						//////se tourne vers le motherships
						myTransform.LookAt (mothershiprougeTargeted.transform);
					
						////calcul la distance entre le joueur et la base cible (avec x,y,z)
						float distance = Vector3.Distance (mothershiprougeTargeted.transform.position, myTransform.position);

						if (distance >= portebomber) {
								myTransform.Translate (new Vector3 (0, 0, 1) * Time.deltaTime * speed, Space.Self);
						} else {
								myTransform.Translate (new Vector3 (1, 0, 0) * Time.deltaTime * speed, Space.Self);
						}
				}




		}

		public IEnumerator Attaquer ()
		{
				// The wait comes before the shot, so a new bomber fires its first shot 5 seconds
				// after spawning. Deactivating the object in mort stops a pending wait.
				yield return new WaitForSeconds (5);
				Instantiate (tir, myTransform.position, myTransform.rotation);
				fire = false;
		}

		public void mort ()
		{
				// The explosion is spawned before deactivation, at the current position.
				Instantiate (Explosion, myTransform.position, myTransform.rotation);
				gameObject.SetActive (false);
				if (gameManagerscript.nombre_de_joueur == 2 || gameManagerscript.nombre_de_joueur == 1) {
						// Refunds 5 production and counts one fewer BOMBER on the static counters
						// of the interface for this player count. A zero counter gets no refund
						// and is never decremented from zero here.
						if (Interface_J1_Script.BOMBER != 0) {
								Interface_J1_Script.production = Interface_J1_Script.production + 5;
								Interface_J1_Script.BOMBER--;
						}
				} else if (gameManagerscript.nombre_de_joueur == 3) {
						if (Interface_J1_3P_Script.BOMBER != 0) {
								Interface_J1_3P_Script.production = Interface_J1_3P_Script.production + 5;
								Interface_J1_3P_Script.BOMBER--;
						}
				} else if (gameManagerscript.nombre_de_joueur == 4) {
						if (Interface_J1_4P_Script.BOMBER != 0) {
								Interface_J1_4P_Script.production = Interface_J1_4P_Script.production + 5;
								Interface_J1_4P_Script.BOMBER--;
						}
				}
		}
}
