/*
 * Drives one red bomber. Each frame it checks whether it should die, keeps a single delayed shot
 * pending, and steers toward an enemy mothership. Start caches the green, yellow and blue
 * motherships and the red game manager. In 3- or 4-player games it also caches the player-two
 * interface whose colortarget string picks the target. Update reads nombre_de_joueur every frame
 * to choose which interface field and branch to use, so the field matching that count must have
 * been set in Start. The fire flag links Update and Attaquer so only one shot waits at a time, and
 * mort spawns an explosion, deactivates the bomber and refunds production.
 */
using UnityEngine;
using System.Collections;

//Exactement le même script que pour le BomberVert, il se dirige vers le vaisseau mère ciblé afin d'attaquer les ennemis

[System.Serializable]
public class BomberRouge : MonoBehaviour {
	
	public GameObject tir;
	public float speedTir;
	private bool targeted;
	/// <summary>
	/// True while an Attaquer coroutine is waiting; Update starts a new one only when this is
	/// false.
	/// </summary>
	private bool fire;
	public  int defense;
	public int Attaque;
	
	public float speed;
	
	private GameObject mothershipvertTargeted;
	private GameObject mothershipjauneTargeted;
	private GameObject mothershipbleuTargeted;
	public GameObject Explosion;
	/// <summary>
	/// Distance to the target mothership below which the bomber stops closing in and slides
	/// sideways instead.
	/// </summary>
	public int portebomber;
	
	private Transform myTransform;

	[HideInInspector]
	public Interface_J2_3P_Script interfacescript;
	[HideInInspector]
	public Interface_J2_4P_Script interfacescript_4P;
	[HideInInspector]
	public GameManagerRougeScript gameManagerscript;
	
	
	public virtual void Start()
	{
		myTransform = gameObject.transform;
		mothershipvertTargeted = GameObject.Find ("MothershipVert");
		mothershipjauneTargeted = GameObject.Find ("MothershipJaune");
		mothershipbleuTargeted = GameObject.Find ("MothershipBleu");
		gameManagerscript =(GameManagerRougeScript) GameObject.Find ("Game Manager").GetComponent (typeof(GameManagerRougeScript));
		
		// Only the interface matching the player count is looked up. With 1 or 2 players neither
		// field is set, and Update then always targets the green mothership without reading them.
		if (gameManagerscript.nombre_de_joueur == 3) {
			interfacescript =(Interface_J2_3P_Script) GameObject.Find ("InterfaceJ2").GetComponent (typeof(Interface_J2_3P_Script));
		}			
		if (gameManagerscript.nombre_de_joueur == 4) {
			interfacescript_4P =(Interface_J2_4P_Script) GameObject.Find ("InterfaceJ2").GetComponent (typeof(Interface_J2_4P_Script));
			
		}
		targeted = false;
		fire = false;
	}
	
	
	//Mise à jour de l'état du bombardier (on repère les cibles, on teste sa défense)
	public virtual void Update () {
		//Si la défense est épuisée ou si le vaisseau mère rouge est détruit on applique la fonction mort()
		if (defense <= 0 || gameManagerscript.gameManagerscript.mothership_rouge_dead == true) {
			mort();
			// Returning keeps the steering code from moving the bomber on the frame it is
			// deactivated.
			return;
		}
		
		
		//On fait apparaître un projectile toutes les cinq secondes (avec la coroutine Attaquer)
		if (fire == false) {
			// The flag is set before the coroutine starts so later frames see a shot already
			// pending, and Attaquer clears it after firing. Example: a bomber active from t = 0
			// fires at about t = 5, 10, 15.
			fire = true;
			StartCoroutine (Attaquer());	
		}
		
		
		//On gère la gestion de la cible en fonction du nombre de joueurs (pour laisser le choix au joueur 2)
		if (gameManagerscript.nombre_de_joueur == 4) {
			if( interfacescript_4P.colortarget == "green")
			{
				
				// LookAt makes local +z point at the target. Beyond portebomber the bomber
				// advances along +z; inside it, it slides along local +x while re-aiming each
				// frame, so it circles the mothership. Example: with portebomber 30, a distance of
				// 50 moves it closer, while a distance of 20 moves it sideways at speed units per
				// second.
				myTransform.LookAt (mothershipvertTargeted.transform);
				float distance = Vector3.Distance (mothershipvertTargeted.transform.position, myTransform.position );
				if (distance >= portebomber) {
					myTransform.Translate (new Vector3(0,0,1) * Time.deltaTime * speed,Space.Self);
				} else {
					myTransform.Translate (new Vector3(1,0,0) * Time.deltaTime * speed,Space.Self);
				}
			}													
			else if( interfacescript_4P.colortarget == "yellow")
			{
				myTransform.LookAt (mothershipjauneTargeted.transform);
				float distance = Vector3.Distance (mothershipjauneTargeted.transform.position, myTransform.position );
				if (distance >= portebomber) {
					myTransform.Translate (new Vector3(0,0,1) * Time.deltaTime * speed,Space.Self);
				} else {
					myTransform.Translate (new Vector3(1,0,0) * Time.deltaTime * speed,Space.Self);
				}
			}
			else if( interfacescript_4P.colortarget == "blue")
			{
				myTransform.LookAt (mothershipbleuTargeted.transform);
				float distance = Vector3.Distance (mothershipbleuTargeted.transform.position, myTransform.position );
				if (distance >= portebomber) {
					myTransform.Translate (new Vector3(0,0,1) * Time.deltaTime * speed,Space.Self);
				} else {
					myTransform.Translate (new Vector3(1,0,0) * Time.deltaTime * speed,Space.Self);
				}
			}
		} else if (gameManagerscript.nombre_de_joueur == 3) {
			// In 3-player games only green and yellow are recognised; any other colortarget leaves
			// the bomber still for that frame.
			if( interfacescript.colortarget == "green")
			{
				
				myTransform.LookAt (mothershipvertTargeted.transform);
				float distance = Vector3.Distance (mothershipvertTargeted.transform.position, myTransform.position );
				if (distance >= portebomber) {
					myTransform.Translate (new Vector3(0,0,1) * Time.deltaTime * speed,Space.Self);
				} else {
					myTransform.Translate (new Vector3(1,0,0) * Time.deltaTime * speed,Space.Self);
				}
			}													
			else if( interfacescript.colortarget == "yellow")
			{
				myTransform.LookAt (mothershipjauneTargeted.transform);
				float distance = Vector3.Distance (mothershipjauneTargeted.transform.position, myTransform.position );
				if (distance >= portebomber) {
					myTransform.Translate (new Vector3(0,0,1) * Time.deltaTime * speed,Space.Self);
				} else {
					myTransform.Translate (new Vector3(1,0,0) * Time.deltaTime * speed,Space.Self);
				}
			}
		} else if (gameManagerscript.nombre_de_joueur == 2 || gameManagerscript.nombre_de_joueur == 1) {
			// With 1 or 2 players there is no target choice, and the green mothership is always
			// the target.
			myTransform.LookAt (mothershipvertTargeted.transform);
			float distance = Vector3.Distance (mothershipvertTargeted.transform.position, myTransform.position );
			if (distance >= portebomber) {
				myTransform.Translate (new Vector3(0,0,1) * Time.deltaTime * speed,Space.Self);
			} else {
				myTransform.Translate (new Vector3(1,0,0) * Time.deltaTime * speed,Space.Self);
			}
		}
		
		
	}
	
	public virtual IEnumerator Attaquer() {
		// The shot spawns after the wait, so every cycle delays five seconds before firing. The
		// projectile copies the bomber's position and facing.
		yield return new WaitForSeconds(5);
		Instantiate (tir, myTransform.position, myTransform.rotation);
		fire = false;
	}
	
	//Le bombardier est détruit, nous activons une petite explosion, on désactive son gameobject et on rend la production au joueur
	public virtual void mort () {
		// Deactivating rather than destroying stops Update and any pending Attaquer coroutine; the
		// rest of this method still runs after SetActive.
		Instantiate (Explosion, myTransform.position, myTransform.rotation);
		gameObject.SetActive(false);
		
		if (gameManagerscript.nombre_de_joueur == 2) {
			// The counter is checked against 0 so a death never drives it negative. Each counted
			// death refunds 5 production to the matching interface's static totals, and player
			// counts other than 2, 3 or 4 refund nothing.
			if (Interface_J2_Script.BOMBER_R != 0) {
				Interface_J2_Script.production += 5;
				Interface_J2_Script.BOMBER_R -= 1;
			}			
		} else if (gameManagerscript.nombre_de_joueur == 3) {
			if (Interface_J2_3P_Script.BOMBER_R != 0) {
				Interface_J2_3P_Script.production += 5;
				Interface_J2_3P_Script.BOMBER_R -= 1;
			}			
		}
		
		else if (gameManagerscript.nombre_de_joueur == 4) {
			if (Interface_J2_4P_Script.BOMBER_R != 0) {
				Interface_J2_4P_Script.production += 5;
				Interface_J2_4P_Script.BOMBER_R -= 1;
			}
		}
		
		
		
	}
	
	public virtual void Main () {}
}
