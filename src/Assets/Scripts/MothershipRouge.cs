/*
 * Runs the red mothership. Each physics step it draws its shield and health bars from the static
 * bouclier and defense values, switches the shield visuals and collider size from those values,
 * bounces its rigidbody off the screen edges and steers toward the enemy mothership chosen in the
 * interface. When defense reaches zero, mort runs once as a coroutine: it clears isAlive so
 * FixedUpdate does nothing more, and it updates the game manager's death flags and counters. Start
 * finds every scene object by path, and it sets the yellow and blue references only for three or
 * four players.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MothershipRouge : MonoBehaviour
{
	
	public GameObject explosion;
	
	/// <summary>
	/// These three values are static, so every MothershipRouge shares them and other code can reach
	/// them without an instance; Start resets them.
	/// </summary>
	[NonSerialized]
	public static float Vitesse;
	
	[NonSerialized]
	public static int defense;
	
	[NonSerialized]
	public static float bouclier;
	private bool fire;
	/// <summary>
	/// Guards mort so the coroutine starts only once, even though defense stays at zero on later
	/// steps.
	/// </summary>
	private bool dead;

	private GameObject bouclierMR;
	private GameObject mothershipMR;
	private GameObject infosbouclier;
	
	private GameObject mothershipvert;
	private Transform mothershipVertTransform;
	private GameObject mothershipjaune;
	private Transform mothershipJauneTransform;
	private GameObject mothershipbleu;
	private Transform mothershipBleuTransform;
	
	private Transform myTransform;

	//	Indique que la mothershipRouge est toujours vivant
	[HideInInspector]
	public bool isAlive;

	private ShieldBarRougeScript barreBouclier;
	private HealthBarRougeScript barreVie;
	private GameObject jauges;

	[HideInInspector]
	public Interface_J2_3P_Script interfacescript;
	[HideInInspector]
	public Interface_J2_4P_Script interfacescript_4P;
	[HideInInspector]
	public GameManagerScript gameManagerscript;
	
	public virtual void Awake ()
	{
		myTransform = gameObject.transform;
		isAlive = true;
	}
	
	public virtual void Start ()
	{
		// Both start values fill their bars to the same length, since 100/2 and 1000/20 both give
		// 50.
		bouclier = 100;
		defense = 1000;
		fire = false;
		Vitesse = 140f;
		dead = false;
		
		gameManagerscript = (GameManagerScript)GameObject.Find ("Game Manager").GetComponent (typeof(GameManagerScript));
		
		bouclierMR = GameObject.Find ("PlateauJeu1v1/MothershipRouge/Bouclier");
		mothershipMR = GameObject.Find ("PlateauJeu1v1/MothershipRouge");
		infosbouclier = GameObject.Find ("InterfaceJ2/Messages/Text_Rouge_2");
		
		mothershipvert = GameObject.Find ("PlateauJeu1v1/MothershipVert");
		barreBouclier = (ShieldBarRougeScript)GameObject.Find ("MothershipRouge/Jauges/Shield").GetComponent ("ShieldBarRougeScript");
		barreVie = (HealthBarRougeScript)GameObject.Find ("MothershipRouge/Jauges/Health").GetComponent ("HealthBarRougeScript");
		jauges = GameObject.Find ("MothershipRouge/Jauges");
		mothershipVertTransform = mothershipvert.transform;
		
		// The yellow, blue and interface references are set only here, and the targeting code in
		// FixedUpdate reads them under the same player-count tests.
		if (gameManagerscript.nombre_de_joueur == 3) {
			mothershipjaune = GameObject.Find ("PlateauJeu1v1/MothershipJaune");
			mothershipJauneTransform = mothershipjaune.transform;
			interfacescript = (Interface_J2_3P_Script)GameObject.Find ("InterfaceJ2").GetComponent (typeof(Interface_J2_3P_Script));
			
		} else if (gameManagerscript.nombre_de_joueur == 4) {
			mothershipjaune = GameObject.Find ("PlateauJeu1v1/MothershipJaune");
			mothershipJauneTransform = mothershipjaune.transform;
			mothershipbleu = GameObject.Find ("PlateauJeu1v1/MothershipBleu");
			mothershipBleuTransform = mothershipbleu.transform;
			interfacescript_4P = (Interface_J2_4P_Script)GameObject.Find ("InterfaceJ2").GetComponent (typeof(Interface_J2_4P_Script));		
		
		}
	}
	
	public virtual void FixedUpdate ()
	{
		Vector3 screenPos;
		Quaternion rotation;
		
		if (isAlive == true) {			
			// Moves the bar's right-hand vertices, so a shield of 60 puts them at x = 30.
			barreBouclier.newVertices [2] = new Vector3 (bouclier / 2, 0, -10);
			barreBouclier.newVertices [3] = new Vector3 (bouclier / 2, 0, -5);
			barreBouclier.mesh.vertices = barreBouclier.newVertices;
			
			// defense is an int, so defense / 20 is integer division: 999 gives 49, not 49.95.
			barreVie.newVertices [2] = new Vector3 (defense / 20, 0, -10);
			barreVie.newVertices [3] = new Vector3 (defense / 20, 0, -5);
			barreVie.mesh.vertices = barreVie.newVertices;
			
			// A full shield shows the shield mesh, hides the message and uses the large collider
			// radius. A shield of exactly 0 hides the mesh, shows the message and shrinks the
			// radius to 0.3. A negative shield with defense left matches no branch and keeps the
			// last state.
			if (bouclier > 0 && defense > 0) {
				bouclierMR.renderer.enabled = true;
				infosbouclier.renderer.enabled = false;
				(mothershipMR.collider as SphereCollider).radius = 0.53f;
			} else if (bouclier == 0 && defense > 0) {
				bouclierMR.renderer.enabled = false;
				infosbouclier.renderer.enabled = true;
				(mothershipMR.collider as SphereCollider).radius = 0.3f;
			} else if (defense <= 0) {
				// Clamped so later reads of the static value see 0 rather than a negative number.
				defense = 0;
				if (dead == false) {
					dead = true;
					(mothershipMR.collider as SphereCollider).radius = 0f;
					StartCoroutine (mort ());
				}
			}
			
			
			//Si Vaisseau sort de l'écran => Rebondi
			screenPos = Camera.main.WorldToScreenPoint (myTransform.position);
			// At the right or left edge the velocity's z component is reversed, and at the bottom
			// or top its x component; the position is pulled back onto the edge so the flip
			// happens only once.
			if (screenPos.x > Camera.main.pixelWidth) {
				Vector3 v = rigidbody.velocity;
				v.z = rigidbody.velocity.z * -1;
				rigidbody.velocity = v;
				screenPos.x = Camera.main.pixelWidth;
				myTransform.position = Camera.main.ScreenToWorldPoint (screenPos);
			} else if (screenPos.x < 0) {
				Vector3 v2 = rigidbody.velocity;
				v2.z = rigidbody.velocity.z * -1;
				rigidbody.velocity = v2;
				screenPos.x = 0;
				myTransform.position = Camera.main.ScreenToWorldPoint (screenPos);
			} else if (screenPos.y < 0) {
				Vector3 v3 = rigidbody.velocity;
				v3.x = rigidbody.velocity.x * -1;
				rigidbody.velocity = v3;
				screenPos.y = 0;
				myTransform.position = Camera.main.ScreenToWorldPoint (screenPos);
			} else if (screenPos.y > Camera.main.pixelHeight) {
				Vector3 v4 = rigidbody.velocity;
				v4.x = rigidbody.velocity.x * -1;
				rigidbody.velocity = v4;
				screenPos.y = Camera.main.pixelHeight;
				myTransform.position = Camera.main.ScreenToWorldPoint (screenPos);
			}
			
			if (gameManagerscript.nombre_de_joueur == 3) {
				//Rotation du Vaisseau vers la mothership de couleur qu'il a sélectionné à l'aide du bouton
				//dans l'interface principale
				if (gameManagerscript.mothership_vert_dead == false && interfacescript.colortarget == "green") {
					rotation = Quaternion.LookRotation (mothershipVertTransform.position - myTransform.position);
					// Slerp with Time.deltaTime*3 turns a fraction of the remaining angle each
					// step: in FixedUpdate deltaTime is the fixed step, so a step of 0.02 closes 6
					// percent.
					myTransform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, Time.deltaTime * 3);
				} else if (gameManagerscript.mothership_vert_dead == true && interfacescript.colortarget == "green" && gameManagerscript.mothership_jaune_dead == false) {
					// The chosen green is already destroyed, so the interface choice moves to
					// yellow, and the yellow test just below can steer toward it in the same step.
					interfacescript.colortarget = "yellow";
				}
				
				if (gameManagerscript.mothership_jaune_dead == false && interfacescript.colortarget == "yellow") {
					rotation = Quaternion.LookRotation (mothershipJauneTransform.position - myTransform.position);
					myTransform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, Time.deltaTime * 3);
				} else if (gameManagerscript.mothership_jaune_dead == true && interfacescript.colortarget == "yellow" && gameManagerscript.mothership_vert_dead == false) {
					interfacescript.colortarget = "green";
				}
			
			} else if (gameManagerscript.nombre_de_joueur == 4) {
				// Each colour block steers if that mothership lives and otherwise moves the choice
				// to a living one: green falls back to yellow then blue, yellow to green then
				// blue, and blue to green then yellow. With all three dead the choice stays
				// unchanged.
				if (gameManagerscript.mothership_vert_dead == false && interfacescript_4P.colortarget == "green") {
					rotation = Quaternion.LookRotation (mothershipVertTransform.position - myTransform.position);
					myTransform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, Time.deltaTime * 3);
				} else if (gameManagerscript.mothership_vert_dead == true && interfacescript_4P.colortarget == "green") {
					if (gameManagerscript.mothership_jaune_dead == false) {
						interfacescript_4P.colortarget = "yellow";
					} else if (gameManagerscript.mothership_bleu_dead == false) {
						interfacescript_4P.colortarget = "blue";
					}
				}
				
				if (gameManagerscript.mothership_jaune_dead == false && interfacescript_4P.colortarget == "yellow") {
					rotation = Quaternion.LookRotation (mothershipJauneTransform.position - myTransform.position);
					myTransform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, Time.deltaTime * 3);
				} else if (gameManagerscript.mothership_jaune_dead == true && interfacescript_4P.colortarget == "yellow") {
					if (gameManagerscript.mothership_vert_dead == false) {
						interfacescript_4P.colortarget = "green";
					} else if (gameManagerscript.mothership_bleu_dead == false) {
						interfacescript_4P.colortarget = "blue";
					}
				}
				
				if (gameManagerscript.mothership_bleu_dead == false && interfacescript_4P.colortarget == "blue") {
					rotation = Quaternion.LookRotation (mothershipBleuTransform.position - myTransform.position);
					myTransform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, Time.deltaTime * 3);
				} else if (gameManagerscript.mothership_bleu_dead == true && interfacescript_4P.colortarget == "blue") {
					if (gameManagerscript.mothership_vert_dead == false) {
						interfacescript_4P.colortarget = "green";
					} else if (gameManagerscript.mothership_jaune_dead == false) {
						interfacescript_4P.colortarget = "yellow";
					}
				}
				
						
			} else if (gameManagerscript.nombre_de_joueur == 2 || gameManagerscript.nombre_de_joueur == 1) {
				// With one or two players the ship always faces green directly, without smoothing.
				myTransform.LookAt (mothershipVertTransform);
			}
		}
	}
	
	public virtual IEnumerator mort ()
	{
		// Cleared first so FixedUpdate stops updating the bars, the bounce and the steering for
		// this ship.
		isAlive = false;
		this.jauges.SetActive (false);	
		GameObject.Find ("MothershipRouge/Nuke_Icon").SetActive (false);	
	
		
		GameObject.Find ("Position_Interface_J2").transform.localPosition = new Vector3 (GameObject.Find ("Position_Interface_J2").transform.localPosition.x, 
			-1000f, GameObject.Find ("Position_Interface_J2").transform.localPosition.z);
		
		gameManagerscript.mothership_rouge_dead = true;
		// res_partie grows by 2 and the count of living motherships drops by one.
		gameManagerscript.res_partie = gameManagerscript.res_partie + 2;
		gameManagerscript.nombre_mothership_alive = gameManagerscript.nombre_mothership_alive - 1;
		
		// Alpha 0 keeps the material's colour but makes it fully transparent, if its shader uses
		// alpha.
		gameObject.renderer.material.color = new Color (gameObject.renderer.material.color.r, gameObject.renderer.material.color.g, gameObject.renderer.material.color.b, 0F);
		
		Instantiate (explosion, myTransform.position, myTransform.rotation);

		if (gameManagerscript.nombre_de_joueur == 2) {
			//Fin pour la victoire de l'IA en mode 1 Joueur
			
			yield return new WaitForSeconds (4.0f);
			// Only in the two-player setting does this load scene 5 after a 4 second delay;
			// otherwise the coroutine ends after the explosion.
			Application.LoadLevel (5);
		}
	}
	
	public virtual void Main ()
	{
	}
}
