/*
 * Runs the blue mothership each frame: redraws its shield and health gauges, switches between
 * shielded, unshielded and destroyed states, and keeps the ship on screen by reflecting its
 * velocity at the edges. In four-player games it also turns the ship toward the colour held in the
 * interface script's target. Shield, health and speed are static, so projectile scripts change
 * them through the class name, and Start resets them. When health reaches zero the mort coroutine
 * runs once, hides the ship and its interface, and reports the loss to the game manager.
 */
using UnityEngine;
using System.Collections;

public class MothershipBleu : MonoBehaviour {
	
	public static float Vitesse;
	public static int defense;
	/// <summary>
	/// Shield runs from 100 down to 0. Projectile scripts clamp it at 0, which is why Update can
	/// test it with == 0. Health starts at 1000, is lowered directly once the shield is gone, and
	/// is clamped at 0 in Update.
	/// </summary>
	public static float bouclier;
	private bool fire;
	/// <summary>
	/// Ensures mort is started only once.
	/// </summary>
	private bool dead;
	public GameObject explosion;
	[HideInInspector] public GameManagerScript gameManagerscript;
	private GameObject bouclierMB;
	private GameObject mothershipMB;
	private GameObject infosbouclier;
	private GameObject mothershipvert;
	private Transform mothershipVertTransform;
	private GameObject mothershipjaune;
	private Transform mothershipJauneTransform;
	private GameObject mothershiprouge;
	private Transform mothershipRougeTransform;
	private Transform myTransform;
	[HideInInspector] public bool isAlive;
	private ShieldBarScript barreBouclier;
	private HealthBarScript barreVie;
	private GameObject jauges;
	[HideInInspector] public Interface_J4_4P_Script interfacescript;

	void Awake() {
		myTransform = this.gameObject.transform;
		isAlive = true;
	}
	
	/// <summary>
	/// Finds scene objects by path. The yellow and red ships and the four-player interface are
	/// looked up only with four players, so interfacescript stays unset otherwise. Update touches
	/// it only under the same player-count check.
	/// </summary>
	void Start() {
		bouclier = 100;
		defense = 1000;
		fire = false;
		Vitesse = 140;
		dead = false;
		gameManagerscript = (GameManagerScript)GameObject.Find("Game Manager").GetComponent(typeof(GameManagerScript));
		bouclierMB = GameObject.Find("PlateauJeu1v1/MothershipBleu/Bouclier");
		mothershipMB = GameObject.Find("PlateauJeu1v1/MothershipBleu");
		infosbouclier = GameObject.Find("InterfaceJ4/Messages/Text_Bleu_2");
		mothershipvert = GameObject.Find("PlateauJeu1v1/MothershipVert");
		barreBouclier = (ShieldBarScript)GameObject.Find("MothershipBleu/Jauges/Shield").GetComponent("ShieldBarScript"); 
		barreVie = (HealthBarScript)GameObject.Find("MothershipBleu/Jauges/Health").GetComponent("HealthBarScript");  
		jauges = GameObject.Find("MothershipBleu/Jauges");
		mothershipVertTransform = mothershipvert.transform;

		if (gameManagerscript.nombre_de_joueur == 4) {		// si 4 joeurs
			mothershipjaune = GameObject.Find("PlateauJeu1v1/MothershipJaune");
			mothershipJauneTransform = mothershipjaune.transform;
			mothershiprouge = GameObject.Find("PlateauJeu1v1/MothershipRouge");
			mothershipRougeTransform = mothershiprouge.transform;
			interfacescript = (Interface_J4_4P_Script)GameObject.Find("InterfaceJ4").GetComponent(typeof(Interface_J4_4P_Script));
		} 
	}
	
	void Update () {
		
		if (isAlive == true) {
			// Gauge length follows the value. A full shield of 100 gives x = 50, and health 1000
			// gives 1000 / 20 = 50 by integer division, so both bars start equally long.
			barreBouclier.newVertices[2] = new Vector3(bouclier/2,0,-10);
			barreBouclier.newVertices[3] = new Vector3(bouclier/2,0,-5);
			barreBouclier.mesh.vertices = barreBouclier.newVertices;
			barreVie.newVertices[2] = new Vector3(defense/20,0,-10);
			barreVie.newVertices[3] = new Vector3(defense/20,0,-5);
			barreVie.mesh.vertices = barreVie.newVertices;
			// While the shield holds, the shield mesh shows and the collider has the larger
			// radius. At 0 shield the message text shows and the collider shrinks to 0.30.
			if (bouclier > 0 && defense > 0) {
				bouclierMB.renderer.enabled = true;
				infosbouclier.renderer.enabled = false;
				((SphereCollider)(mothershipMB.collider)).radius = 0.53f;
			} else if (bouclier == 0 && defense > 0) {
				bouclierMB.renderer.enabled = false;
				infosbouclier.renderer.enabled = true;
				((SphereCollider)(mothershipMB.collider)).radius = 0.30f;
			} else if (defense <= 0) {
				defense = 0;
				if (dead == false) {
					dead = true;
					((SphereCollider)(mothershipMB.collider)).radius = 0;
					StartCoroutine(mort());	
				}
			}
			// Only one edge is handled per frame because of the else-if chain. Past the left or
			// right screen edge the z velocity is reversed; past the bottom or top the x velocity
			// is. The ship is then moved back onto that edge.
			Vector3 screenCoordinates = Camera.main.WorldToScreenPoint(myTransform.position);
			if (screenCoordinates.x > Camera.main.pixelWidth) {
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y, rigidbody.velocity.z *-1);
				screenCoordinates.x = Camera.main.pixelWidth;
				myTransform.position = Camera.main.ScreenToWorldPoint(screenCoordinates);
			}
			else if (screenCoordinates.x < 0) {
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y, rigidbody.velocity.z *-1);
				screenCoordinates.x = 0;
				myTransform.position = Camera.main.ScreenToWorldPoint(screenCoordinates);
			}
			else if (screenCoordinates.y < 0) {
				rigidbody.velocity = new Vector3(rigidbody.velocity.x *-1, rigidbody.velocity.y, rigidbody.velocity.z);
				screenCoordinates.y = 0;
				myTransform.position = Camera.main.ScreenToWorldPoint(screenCoordinates);
			}
			else if (screenCoordinates.y > Camera.main.pixelHeight) {
				rigidbody.velocity = new Vector3(rigidbody.velocity.x *-1, rigidbody.velocity.y, rigidbody.velocity.z);
				screenCoordinates.y = Camera.main.pixelHeight;
				myTransform.position = Camera.main.ScreenToWorldPoint(screenCoordinates);
			}
			// The three blocks run in order, so a retarget in one can act in the same frame. With
			// target "green" and green dead but yellow alive, the first block sets "yellow" and
			// the second block then turns toward the yellow ship. If the other two are also dead,
			// the target is left unchanged.
			if (gameManagerscript.nombre_de_joueur == 4) {
				if (gameManagerscript.mothership_vert_dead == false && interfacescript.colortarget == "green") {
					Quaternion nextRotation = Quaternion.LookRotation(mothershipVertTransform.position - myTransform.position); 
					// Slerp with t = deltaTime * 3 closes a fraction of the remaining angle each
					// frame, about 6% at 50 frames per second, so the turn eases in.
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, nextRotation, Time.deltaTime * 3);
				} else if (gameManagerscript.mothership_vert_dead == true && interfacescript.colortarget == "green") {
					if (gameManagerscript.mothership_jaune_dead == false) {
						interfacescript.colortarget = "yellow";
					} else if (gameManagerscript.mothership_rouge_dead == false) {
						interfacescript.colortarget = "red";
					}
				}
				if (gameManagerscript.mothership_jaune_dead == false && interfacescript.colortarget == "yellow") {
					Quaternion nextRotation = Quaternion.LookRotation(mothershipJauneTransform.position - myTransform.position); 
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, nextRotation, Time.deltaTime * 3);
				} else if (gameManagerscript.mothership_jaune_dead == true && interfacescript.colortarget == "yellow") {
					if (gameManagerscript.mothership_vert_dead == false) {
						interfacescript.colortarget = "green";
					} else if (gameManagerscript.mothership_rouge_dead == false) {
						interfacescript.colortarget = "red";
					}
				}
				if (gameManagerscript.mothership_rouge_dead == false && interfacescript.colortarget == "red") {
					Quaternion nextRotation = Quaternion.LookRotation(mothershipRougeTransform.position - myTransform.position); 
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, nextRotation, Time.deltaTime * 3);
				} else if (gameManagerscript.mothership_rouge_dead == true && interfacescript.colortarget == "red") {
					if (gameManagerscript.mothership_vert_dead == false) {
						interfacescript.colortarget = "green";
					} else if (gameManagerscript.mothership_jaune_dead == false) {
						interfacescript.colortarget = "yellow";
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets isAlive false first so Update stops. It hides the gauges, nuke icon and player
	/// interface (moved to y = -1000), flags the ship dead on the game manager, adds 4 to
	/// res_partie, decrements the living count, makes the hull transparent and spawns the
	/// explosion.
	/// </summary>
	public IEnumerator mort() {
		isAlive = false;
		jauges.SetActive(false);
		GameObject.Find("MothershipBleu/Nuke_Icon").SetActive(false);
		Vector3 interfacePosition = GameObject.Find("Position_Interface_J4").transform.localPosition;
		interfacePosition.y = -1000;
		GameObject.Find("Position_Interface_J4").transform.localPosition = interfacePosition;
		gameManagerscript.mothership_bleu_dead = true;
		gameManagerscript.res_partie = gameManagerscript.res_partie + 4;  						// on ajoute en ressource le cout du vaisseau détruit par le joueur adverse
		gameManagerscript.nombre_mothership_alive = gameManagerscript.nombre_mothership_alive -1;  	// on diminue le nombre de vaisseaux existant
		Color diffuse = this.gameObject.renderer.material.color;
		diffuse.a = 0;
		this.gameObject.renderer.material.color = diffuse;
		Instantiate(explosion, myTransform.position, myTransform.rotation);
		yield return new WaitForSeconds(0.1f);
	}
}
