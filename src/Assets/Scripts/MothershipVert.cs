/*
 * Controls the green mothership. Start sets its shield, defense and speed values and finds the
 * scene objects it needs by path. FixedUpdate then redraws the shield and health bars, switches
 * the shield visuals and collider size, bounces the ship off the screen edges and turns it toward
 * the enemy mothership named in the player-one interface. When that enemy is dead it rewrites the
 * interface's colortarget, the same field the green fighters and interceptors read to pick
 * targets. Once defense reaches zero, mort runs once, hides the interface, updates the Game
 * Manager's counters and, in 1- or 2-player games, loads another scene.
 */
using System;
using UnityEngine;
using System.Collections;
[System.Serializable]
public class MothershipVert : MonoBehaviour
{
	//
	// Scrpit de controle du Mothership Vert
	// processus de mort : leve le bouclier pour mettre les colliders du bouclier visible...
	// ...dans l'inspecteur sur off.
	// Rotation du mothership par rapport au target position.
	//
	public GameObject explosion;
	[HideInInspector]
	public float Vitesse_MV;
	[HideInInspector]
	public int defense;
	[HideInInspector]
	public float bouclier;
	private bool fire;
	/// <summary>
	/// dead makes sure mort is started only once.
	/// </summary>
	private bool dead;
	private GameObject bouclierMV;
	private GameObject mothershipMV;
	private GameObject infosbouclier;
	private GameObject mothershiprouge;
	private Transform mothershipRougeTransform;
	private GameObject mothershipjaune;
	private Transform mothershipJauneTransform;
	private GameObject mothershipbleu;
	private Transform mothershipBleuTransform;
	private Transform myTransform;
	private ShieldBarScript barreBouclier;
	private HealthBarScript barreVie;
	[HideInInspector]
	public bool isAlive;
	private GameObject jauges;
	[HideInInspector]
	public Interface_J1_3P_Script interfacescript = null;
	[HideInInspector]
	public Interface_J1_4P_Script interfacescript_4P = null;
	[HideInInspector]
	public GameManagerScript gameManagerscript = null;
	public virtual void  Awake()
	{
		myTransform = transform;
		isAlive = true;
	}

	// Use this for initialization
	public virtual void  Start()
	{
		// Starting values: shield 100 and defense 1000 both draw as bars 50 units wide in
		// FixedUpdate.
		Vitesse_MV = 140;
		bouclier = 100;
		defense = 1000;
		fire = false;
		dead = false;
		gameManagerscript = (GameManagerScript) GameObject.Find("Game Manager").GetComponent(typeof(GameManagerScript));
		// Objects are found by full hierarchy path, so renaming or moving them in the scene breaks
		// these lookups.
		bouclierMV = GameObject.Find("PlateauJeu1v1/MothershipVert/Bouclier");
		mothershipMV = GameObject.Find("PlateauJeu1v1/MothershipVert");
		infosbouclier = GameObject.Find("InterfaceJ1/Messages/Text_Vert_2");
		mothershiprouge = GameObject.Find("PlateauJeu1v1/MothershipRouge");
		barreBouclier = (ShieldBarScript) GameObject.Find("MothershipVert/Jauges/Shield").GetComponent("ShieldBarScript");
		barreVie = (HealthBarScript) GameObject.Find("MothershipVert/Jauges/Health").GetComponent("HealthBarScript");
		jauges = GameObject.Find("MothershipVert/Jauges");
		mothershipRougeTransform = mothershiprouge.transform;
		// The yellow mothership, and with four players the blue one, plus the matching interface
		// script are looked up only when that many players are in play. The references that go
		// unused stay null.
		if (gameManagerscript.nombre_de_joueur == 3)
		{
			mothershipjaune = GameObject.Find("PlateauJeu1v1/MothershipJaune");
			mothershipJauneTransform = mothershipjaune.transform;
			interfacescript = (Interface_J1_3P_Script) GameObject.Find("InterfaceJ1").GetComponent(typeof(Interface_J1_3P_Script));
		}
		else
		{
			if (gameManagerscript.nombre_de_joueur == 4)
			{
				mothershipjaune = GameObject.Find("PlateauJeu1v1/MothershipJaune");
				mothershipJauneTransform = mothershipjaune.transform;
				mothershipbleu = GameObject.Find("PlateauJeu1v1/MothershipBleu");
				mothershipBleuTransform = mothershipbleu.transform;
				interfacescript_4P = (Interface_J1_4P_Script) GameObject.Find("InterfaceJ1").GetComponent(typeof(Interface_J1_4P_Script));
			}
		}
	}
	public virtual void  FixedUpdate()
	{

		if (isAlive)
		{
			// Each bar is a mesh whose vertices 2 and 3 move with the value. The shield width is
			// bouclier/2, so 100 gives 50.
			barreBouclier.newVertices[2] = new Vector3(bouclier / 2,0,-10);
			barreBouclier.newVertices[3] = new Vector3(bouclier / 2,0,-5);
			barreBouclier.mesh.vertices = barreBouclier.newVertices;
			// defense / 20 is integer division done before conversion to float: 1000 gives 50, 999
			// gives 49 and 19 gives 0.
			barreVie.newVertices[2] = new Vector3(defense / 20,0,-10);
			barreVie.newVertices[3] = new Vector3(defense / 20,0,-5);
			barreVie.mesh.vertices = barreVie.newVertices;
			// Shield up: the shield mesh is shown, the shield-down message is hidden and the
			// collider is widened to 0.53.
			if (bouclier > 0 && defense > 0)
			{
				bouclierMV.renderer.enabled = true;
				infosbouclier.renderer.enabled = false;
				((SphereCollider) mothershipMV.collider).radius = 0.53f;
			}
			else
			{
				// The shield-down state needs bouclier at exactly 0 while defense is still
				// positive. The collider then shrinks to 0.3 and the message appears.
				if (bouclier == 0 && defense > 0)
				{
					bouclierMV.renderer.enabled = false;
					infosbouclier.renderer.enabled = true;
					((SphereCollider) mothershipMV.collider).radius = 0.3f;
				}
				else
				{
					if (defense <= 0)
					{
						defense = 0;
						if (!dead)
						{
							dead = true;
							((SphereCollider) mothershipMV.collider).radius = 0;
							StartCoroutine(mort());
						}
					}
				}
			}
			// Edge handling reflects the rigidbody velocity instead of rotating the ship. Left and
			// right edges negate its x component, bottom and top edges negate z, and the position
			// is clamped back onto the edge.
			Vector3 screenPos = Camera.main.WorldToScreenPoint(myTransform.position);
			if (screenPos.x>Camera.main.pixelWidth) {
				rigidbody.velocity = new Vector3(rigidbody.velocity.x*-1, rigidbody.velocity.y, rigidbody.velocity.z);
				screenPos.x = Camera.main.pixelWidth;
				myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
			}
			else if (screenPos.x<0) {
				rigidbody.velocity = new Vector3(rigidbody.velocity.x*-1, rigidbody.velocity.y, rigidbody.velocity.z);
				screenPos.x = 0;
				myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
			}
			else if (screenPos.y<0) {
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y, rigidbody.velocity.z*-1);
				screenPos.y = 0;
				myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
			}
			else if (screenPos.y>Camera.main.pixelHeight) {
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y, rigidbody.velocity.z*-1);
				screenPos.y = Camera.main.pixelHeight;
				myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
			}
			//
			// Le mothership vert essaye d'orienter son canon en fonction du target...
			// ...si le target a ete detruit, il vise automatiquement l'autre mothership.
			//
			if (gameManagerscript.nombre_de_joueur == 3)
			{
				//
				// On verifie si les mothership ennemis sont morts.
				// Le mothership vert vise le mothership rouge puis revise la cible automatiquement.
				//
				if (gameManagerscript.mothership_rouge_dead == false && interfacescript.colortarget == "red")
				{
					Quaternion targetMSRouge = Quaternion.LookRotation((mothershipRougeTransform.position - myTransform.position));
					// Slerp with Time.deltaTime*3 closes a fraction of the remaining angle each
					// step. Inside FixedUpdate Time.deltaTime is the fixed step, so at 0.02 s that
					// is 6 percent per step.
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation,targetMSRouge,Time.deltaTime*3);
				}
				else
				{
					// If red is dead and yellow alive, the aim switches to yellow, and the yellow
					// block below can start turning in the same step.
					if (gameManagerscript.mothership_rouge_dead == true && interfacescript.colortarget == "red" && (gameManagerscript.mothership_jaune_dead == false))
					{
						interfacescript.colortarget = "yellow";
					}
				}
				if (gameManagerscript.mothership_jaune_dead == false && interfacescript.colortarget == "yellow")
				{
					Quaternion targetMSJaune = Quaternion.LookRotation((mothershipJauneTransform.position - myTransform.position));
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation,targetMSJaune,Time.deltaTime*3);
				}
				else
				{
					// The same retarget in the other direction. If both enemies are dead,
					// colortarget stays as it is and no turning happens.
					if (gameManagerscript.mothership_jaune_dead == true && interfacescript.colortarget == "yellow" && (gameManagerscript.mothership_rouge_dead == false))
					{
						interfacescript.colortarget = "red";
					}
				}
			}
			else
			{
				if (gameManagerscript.nombre_de_joueur == 4)
				{
					//
					// On verifie si les mothership ennemis sont morts.
					// Le mothership vert vise le mothership rouge puis revise la cible automatiquement.
					//
					if (gameManagerscript.mothership_rouge_dead == false && interfacescript_4P.colortarget == "red")
					{
						Quaternion targetMSRouge = Quaternion.LookRotation((mothershipRougeTransform.position - myTransform.position));
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation,targetMSRouge,Time.deltaTime*3);
					}
					else
					{
						// Four players: a dead target is replaced by the first living enemy in a
						// fixed order. Red falls back to yellow, then blue.
						if (gameManagerscript.mothership_rouge_dead == true && interfacescript_4P.colortarget == "red")
						{
							if (gameManagerscript.mothership_jaune_dead == false)
							{
								interfacescript_4P.colortarget = "yellow";
							}
							else
							{
								if (gameManagerscript.mothership_bleu_dead == false)
								{
									interfacescript_4P.colortarget = "blue";
								}
							}
						}
					}
					if (gameManagerscript.mothership_jaune_dead == false && interfacescript_4P.colortarget == "yellow")
					{
						Quaternion targetMSJaune = Quaternion.LookRotation((mothershipJauneTransform.position - myTransform.position));
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation,targetMSJaune,Time.deltaTime*3);
					}
					else
					{
						// Yellow falls back to red, then blue.
						if (gameManagerscript.mothership_jaune_dead == true && interfacescript_4P.colortarget == "yellow")
						{
							if (gameManagerscript.mothership_rouge_dead == false)
							{
								interfacescript_4P.colortarget = "red";
							}
							else
							{
								if (gameManagerscript.mothership_bleu_dead == false)
								{
									interfacescript_4P.colortarget = "blue";
								}
							}
						}
					}
					if (gameManagerscript.mothership_bleu_dead == false && interfacescript_4P.colortarget == "blue")
					{
						Quaternion targetMSBleu = Quaternion.LookRotation((mothershipBleuTransform.position - myTransform.position));
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation,targetMSBleu,Time.deltaTime*3);
					}
					else
					{
						// Blue falls back to red, then yellow. Checks run red, yellow, blue, so a
						// switch to a later colour is aimed at in the same step, while a switch
						// back to an earlier one waits for the next step.
						if (gameManagerscript.mothership_bleu_dead == true && interfacescript_4P.colortarget == "blue")
						{
							if (gameManagerscript.mothership_rouge_dead == false)
							{
								interfacescript_4P.colortarget = "red";
							}
							else
							{
								if (gameManagerscript.mothership_jaune_dead == false)
								{
									interfacescript_4P.colortarget = "yellow";
								}
							}
						}
					}
				}
				else
				{
					if (gameManagerscript.nombre_de_joueur == 2 || gameManagerscript.nombre_de_joueur == 1)
					{
						// With one or two players red is the only enemy, and LookAt snaps to it
						// without smoothing.
						myTransform.LookAt(mothershipRougeTransform);
					}
				}
			}
		}
	}

	public virtual IEnumerator  mort()
	{
		// StartCoroutine runs this body up to the first yield at once, so isAlive is already false
		// when FixedUpdate returns.
		isAlive = false;
		jauges.SetActive(false);
		GameObject.Find("MothershipVert/Nuke_Icon").SetActive(false);
		//
		// Deplace le Game Interface pour le cacher
		//
		Vector3 positionInterface = GameObject.Find("Position_Interface_J1").transform.localPosition;
		// The player-one interface is pushed 1000 units down in local y to hide it.
		positionInterface.y = -1000;
		GameObject.Find("Position_Interface_J1").transform.localPosition = positionInterface;
		// Game Manager bookkeeping: green is marked dead, res_partie goes up by one and the count
		// of living motherships drops by one.
		gameManagerscript.mothership_vert_dead = true;
		gameManagerscript.res_partie = gameManagerscript.res_partie + 1;
		gameManagerscript.nombre_mothership_alive = gameManagerscript.nombre_mothership_alive - 1;
		// Color is a struct, so the alpha change takes effect only once the modified copy is
		// assigned back to the material.
		Color couleur = gameObject.renderer.material.color;
		couleur.a = 0;
		gameObject.renderer.material.color = couleur;
		//
		// Creation de l'explosion
		//
		UnityEngine.Object.Instantiate(explosion,myTransform.position,myTransform.rotation);

		// Only 1- and 2-player games change scene here. After 4 seconds, two players load build
		// index 4 and one player loads the solo game-over scene. With 3 or 4 players no scene is
		// loaded.
		if (gameManagerscript.nombre_de_joueur == 2)
		{
			yield return new WaitForSeconds(4);
			Application.LoadLevel(4);
		}
		else
		{
			if (gameManagerscript.nombre_de_joueur == 1)
			{
				yield return new WaitForSeconds(4);
				Application.LoadLevel("scene_end_solo_gameover");
			}
		}


	}
}
