using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random; 

/// <summary>
/// Gère le Mothership de l'IA
/// </summary>
[Serializable]
public class MothershipRouge_IA : MonoBehaviour
{

	public GameObject explosion; // Explosion pour le Mothership
	/// <summary>
	/// Must be exactly "easy", "medium" or "hard". With any other value, Brain never starts,
	/// production never grows, and no scene loads after death.
	/// </summary>
	public string niveau; // Niveau de l'IA (easy, medium, hard)
	[NonSerialized]
	public static float Vitesse; // Vitesse du Mothership
	[NonSerialized]
	public static int defense; // Resistance du Mothership
	[NonSerialized]
	public static float bouclier; // Bouclier du Mothership
	private bool fire = false; // Attribut pour savoir si le Mothership utilise ou non son laser
	private bool dead = false; // Attribut pour savoir si le Mothership est mort ou non
	private GameObject bouclierMR; // GameObject vers le bouclier du Mothership
	private GameObject mothershipMR; // GameObject vers le Mothership
	private GameObject mothership; // GameObject vers le Mothership ennemie
	public GameObject nuke; // Nuke
	private Transform mothershipTransform; // Position du Mothership
	private Transform myTransform; // Position du Mothership
	private bool isAlive; // Attribut pour savoir si le Mothership est en vie
	private float production; // Production du Mothership
	private int levelMothership; // Niveau de production du Mothership
	private bool move_decided; // Attribut pour savoir si le Mothership a son chemin
	private GameObject jauges; // Jauges du Mothership
	private bool augmentation; // Attribut pour savoir si la production du Mothership augmente
	private bool reflexion; // Attribut pour savoir si le Mothership effectue son action
	public float time_to_change; // Temps au bout duquel changer la direction d'avancée du Mothership
	public float speedMax; // Vitesse de déplacement maximale
	[HideInInspector]
	public float speedX; // Vitesse de déplacement sur l'axe X du Mothership
	[HideInInspector]
	public float speedZ; // Vitesse de déplacement sur l'axe Z du Mothership
	[HideInInspector]
	public int dirX; // Direction du Mothership sur l'axe X
	[HideInInspector]
	public int dirZ; // Direction du Mothership sur l'axe Z
	private ShieldBarRougeScript barreBouclier; // Bouclier
	private HealthBarRougeScript barreVie; // Barre de vie
	public GameObject fighter; // Fighter à ajouter dans la liste d'ennemi
	public GameObject bomber; // Bomber à ajouter dans la liste d'ennemi
	public GameObject interceptor; // Interceptor à ajouter dans la liste d'ennemi
	

	/// <summary>
	/// Est appelée au début du jeu.
	/// Gère les composants nécessaire au Mothership rouge
	/// </summary>
	public void Awake(){
		// Cached in Awake so it exists before Start. isAlive gates all of Update.
		myTransform = gameObject.transform;
		isAlive = true;
	}

	/// <summary>
	/// Initialise l'IA
	/// </summary>
	public void Start ()
	{
		bouclier = 100; // Le bouclier est entier
		defense = 1000; // La défense est entière
		fire = false; // Le Mothership ne tire pas
		Vitesse = 140; // Vitesse du Mothership (est utilisé si le Mothership envoit un Nuker)
		dead = false; // Par défaut, le Mothership rouge n'est pas mort

		production = 125; // La production démarre à 125
		levelMothership = 1; // Au départ, le Mothership a le niveau 1 dans sa production
		reflexion = true; // L'IA peut réfléchir
		augmentation = true; // Par défaut, la production augmente

		// Cherche le bouclier du Mothership rouge
		bouclierMR = GameObject.Find ("PlateauJeu1v1/MothershipRouge/Bouclier");

        // Cherche le Mothership rouge
		mothershipMR = GameObject.Find ("PlateauJeu1v1/MothershipRouge");

        // Cherche le Mothership vert
		mothership = GameObject.Find ("PlateauJeu1v1/MothershipVert");
		mothershipTransform = mothership.transform;

        // Cherche les barres de vie du Mothership rouge
		barreBouclier = (ShieldBarRougeScript)GameObject.Find ("MothershipRouge/Jauges/Shield").GetComponent ("ShieldBarRougeScript");
		barreVie = (HealthBarRougeScript)GameObject.Find ("MothershipRouge/Jauges/Health").GetComponent ("HealthBarRougeScript");

		// Cherche les jauges du Mothership rouge
		jauges = GameObject.Find ("MothershipRouge/Jauges");

		// Le Mothership a un chemin (défini par la coroutine ci-dessous)
		move_decided = true; 

		// Coroutine qui change sa direction tous les X temps temps
		StartCoroutine (ChangeDirection (time_to_change));
	}

	/// <summary>
	/// Est appelée à chaque frame.
	/// Gère la production, le bouclier, la défense, le look at du mothership, la direction du Mothership et effectue les actions.
	/// </summary>
	public void Update () {

		if (isAlive) {

			if (!move_decided) { // Si le Mothership n'a pas de chemin
				move_decided = true; // Il en a un
				StartCoroutine(ChangeDirection(time_to_change)); // Appel la coroutine
			}

			if (augmentation == true) {
				augmentation = false;
				StartCoroutine(Production(0.05f)); // Appel la coroutine de production
			}

			// On met à jour les barres de vie
			barreBouclier.newVertices [2] = new Vector3(bouclier/2, 0, -10);
			barreBouclier.newVertices [3] = new Vector3(bouclier/2, 0, -5);
			barreBouclier.mesh.vertices = barreBouclier.newVertices;

			// defense/20 is integer division: 1000 gives 50 and 999 gives 49, so the bar moves in
			// steps of 20 defense.
			barreVie.newVertices [2] = new Vector3(defense/20, 0, -10);
			barreVie.newVertices [3] = new Vector3(defense/20, 0, -5);
			barreVie.mesh.vertices = barreVie.newVertices;


            // Si le bouclier est supérieur à 0, on montre le bouclier et augmente le collider du Mothership
			if (bouclier > 0 && defense > 0) {
				// Only an exact 0 hides the shield. The collider radius is 0.53 with the shield
				// and 0.3 without it.
				bouclierMR.renderer.enabled = true;
				((mothershipMR.collider as SphereCollider)).radius = 0.53f;		
            } else if (bouclier == 0 && defense > 0) { // Sinon, on cache le bouclier et diminue le collider du Mothership
				bouclierMR.renderer.enabled = false;
				((mothershipMR.collider as SphereCollider)).radius = 0.3f;
            } else if (defense <= 0 && !dead) { // Sinon, on appele la coroutine mort, on met le collider à 0 et on rend le Mothership mort
				// dead ensures mort starts once. mort then clears isAlive, which stops this whole
				// block.
				dead = true;
				((mothershipMR.collider as SphereCollider)).radius = 0f;
				StartCoroutine(mort());
			}

			// Look at pour le Mothership et déplacement en fonction des axes X et Z du Mothership
			myTransform.LookAt (mothershipTransform);
			// Records the position before the move. A limit flips direction only if this step went
			// further out, so a ship already past the limit and returning is not flipped back
			// every frame.
			Vector3 avant = myTransform.localPosition;
			// Translate defaults to Space.Self, so after LookAt the X and Z speeds are relative to
			// the facing, while the limits test localPosition.
			myTransform.Translate (new Vector3(dirX * speedX, 0f, dirZ * speedZ) * Time.deltaTime);

			if (myTransform.localPosition.x >= 160 && myTransform.localPosition.x > avant.x) { // Si le Mothership atteint la limite pour l'axe X (160), on inverse la direction
				// If dirX is 0, the flip has no effect. The real heading follows the sign of dirX
				// * speedX.
				dirX *= -1;
			}

			if (myTransform.localPosition.x <= -100 && myTransform.localPosition.x < avant.x) { // Si le Mothership atteint la limite pour l'axe X (-100), on inverse la direction
				dirX *= -1;
			}

			if (myTransform.localPosition.z >= 290 && myTransform.localPosition.z > avant.z) { // Si le Mothership atteint la limite pour l'axe Z (290), on inverse la direction
				dirZ *= -1;
			}

			if (myTransform.localPosition.z <= 110 && myTransform.localPosition.z < avant.z) { // Si le Mothership atteint la limite pour l'axe Z (110), on inverse la direction
				dirZ *= -1;
			}


			// Coroutine pour déterminer l'action du Mothership en fonction du niveau de l'IA (facteur aléatoire encore plus important avec l'IA easy)
			if (reflexion == true) {
				reflexion = false;

				if(niveau == "easy"){
					// Integer Random.Range excludes its max, so easy waits 5 to 9 s, medium 5 or 6
					// s, and hard always 4 s. Brain splits this wait, half before acting and half
					// after.
					StartCoroutine (Brain(Random.Range(5, 10)));
				}else if(niveau == "medium"){
					StartCoroutine (Brain(Random.Range(5, 7)));

				}else if(niveau == "hard"){
					StartCoroutine (Brain(Random.Range(4, 5)));
				}
			}
		}
	}


	/// <summary>
	/// Est appelée pour modifier la direction du Mothership pour imiter un déplacement "humain"
	/// </summary>
	/// <returns>Coroutine en cours.</returns>
	/// <param name="temps">Temps au bout duquel changer la direction.</param>
	public IEnumerator ChangeDirection(float temps){
		// Random.value can reach 1, which gives 4. That value matches no branch and keeps the
		// previous directions.
		float randomDirection = Mathf.Floor(Random.value * 4); // Définir (aléatoirement) dans qu'elle sens le Mothership va partir. 

		if (randomDirection == 0) { // SudEst
			dirX = 1;
			dirZ = 1;
		} else if (randomDirection == 1) { // SudOuest
			dirX = 0;
			dirZ = 1;
		} else if (randomDirection == 2) { // NordEst
			dirX = 1;
			dirZ = 0;
		} else if (randomDirection == 3) { // NordOuest
			dirX = -1;
			dirZ = -1;
		}

		// On met les vitesses du Mothership en fonction de l'axe X et Z (vitesses aléatoires)
		speedX = Random.Range (-speedMax, speedMax);
		// The speeds take a random sign, so the compass labels above do not fix the actual
		// heading.
		speedZ = Random.Range (-speedMax, speedMax);

		// With a float argument, Random.Range has both bounds inclusive, giving a wait between 5
		// and time_to_change seconds.
		yield return new WaitForSeconds (Random.Range (5, temps)); // Attend X secondes pour pouvoir activer l'appel de la coroutine une nouvelle fois (On choisi un temps au hasard entre 5 et temps)
		move_decided = false; // On dit que le Mothership peut décider d'un nouveau chemin
	}

	/// <summary>
	/// Gère l'action du Mothership (temps d'attente, fenêtre d'exécution) en fonction du niveau de difficulté de l'IA
	/// </summary>
	/// <param name="temps">Temps d'attente avant chaque action.</param>
	public IEnumerator Brain(float temps){
		yield return new WaitForSeconds (temps/2); // Attend X secondes avant d'effectuer une action

		float rand = 0; // Random en fonction des pourcentages de chance de produire chaque action

		// The purchases below run in order on a shared budget, so earlier ones can starve later
		// ones. At 300, a level-up leaves 100, which skips the bomber but still allows an
		// interceptor or a nuke.
		if (production >= 200) { // On teste si le Mothership a une production suffisante pour augmenter son niveau
			rand = Mathf.Floor(Random.value * 100); // On obtient un nombre aléatoire
			// rand lies in 0..100, so values 51..100 pass, which is about 50%.
			if(rand > 50){ // On a 50% de chance d'augmenter son niveau
				production -= 200; // Le 200 est payé
				levelMothership++; // On augmente le niveau de 1
			}
		}

	
		if (production >= 150) { // On teste si le Mothership a une production suffisante pour produire un bomber
			rand = Mathf.Floor(Random.value * 100); // On obtient un nombre aléatoire
			if(rand > 70){ // On a 30% de chance de produire un bomber
				production -= 150; // Le 150 est payé
                // Utilisation d'un classe prédéfinie dans Unity - Instantiate() = Produire un objet

				Instantiate(bomber, myTransform.position, bomber.transform.rotation); // On créé le bomber
			}
		}

		
		if (production >= 100) { // On teste si le Mothership a une production suffisante pour produire un interceptor et un nuker
			rand = Mathf.Floor(Random.value * 100); // On obtient un nombre aléatoire
			if(rand > 50){ // On a 50% de chance de produire un interceptor
				production -= 100; // Le 100 est payé
				Instantiate(interceptor, myTransform.position, interceptor.transform.rotation); // On créé l'interceptor
            }
			// This uses the same rand as the interceptor test, and 2 fails rand > 50. A nuke and
			// an interceptor are therefore never bought on the same pass, and the nuke still finds
			// production at or above 100.
			if(rand == 2){ // On a 1% de chance de produire un nuker
				production -= 100; // Le 100 est payé
				// Unlike the other spawns, the nuke takes this object's rotation rather than the
				// prefab's.
				Instantiate(nuke, myTransform.position, transform.rotation); // On créé le nuke
			}
		}


		if (production >= 75) { // On teste si le Mothership a une production suffisante pour produire un bouclier
			// The shield is only bought at 75 or less, so one +25 cannot lift it past 100.
			if(bouclier <= 75){
				rand = Mathf.Floor(Random.value * 100); // On obtient un nombre aléatoire
				if(rand > 50){ // On a 50% de chance de produire un bouclier
					production -= 75; // Le 75 est payé
					bouclier += 25; // On ajoute 25 au bouclier
				}
			}
		}


		if (production >= 50) { // On teste si le Mothership a une production suffisante pour produire un fighter
			rand = Mathf.Floor(Random.value * 100); // On obtient un nombre aléatoire
			if(rand > 20){ // On a 80% de chance de produire un fighter
				production -= 50; // Le 50 est payé
				Instantiate(fighter, myTransform.position, fighter.transform.rotation); // On créé le fighter
            }
		}

		yield return new WaitForSeconds (temps/2); // On attend un peu avant que le Mothership puisse de nouveau réfléchir
		reflexion = true; // Le Mothership peut de nouveau réfléchir
	}


	/// <summary>
	/// Augmenter la production du Mothership (en fonction du niveau de production et du niveau de l'IA)
	/// </summary>
	/// <param name="temps">Temps avant exécution de la coroutine</param>
	public IEnumerator Production(float temps){
		yield return new WaitForSeconds (temps);

		// Each tick adds level × 1, 5 or 10 depending on difficulty. At 500, the gain is skipped.
		if (production >= 500) { // On ne peut pas dépasser 500 de production
			production = 500;
		} else if(niveau == "easy"){ // Si l'IA est easy, on gere le temps nécessaire pour augmenter la production en fonction du niveau de production
			production += 1*levelMothership;
		}else if(niveau == "medium"){
			production += 5*levelMothership;
		}else if(niveau == "hard"){
			production += 10*levelMothership;
		}
		// Catches overshoot. For example, hard at level 2 from 495 gives 515, which is clamped to
		// 500.
		if (production > 500) {
			production = 500;
		}

		augmentation = true;
	}

	/// <summary>
	/// Coroutine quand le Mothership est mort
	/// </summary>
	/// <returns>Coroutine en cours.</returns>
	public IEnumerator mort(){ 

		// Cleared first so that Update stops refreshing the bars and starting coroutines while the
		// death plays out.
		isAlive = false; 
		jauges.SetActive (false); // Cache les jauges
		GameObject.Find ("MothershipRouge/Nuke_Icon").SetActive (false); // Cache la nuke

		// Rend le mothership invisible
		Color newColor = gameObject.renderer.material.color;
		newColor.a = 0; 
		gameObject.renderer.material.color = newColor;
		
		Instantiate(explosion, myTransform.position, myTransform.rotation); // Gère l'explosion du Mothership
		yield return new WaitForSeconds (4f);

		// Change d'écran en fonction du niveau de difficulté de l'IA
		if (niveau == "easy") { 
			// Scenes are picked by build index. An unknown niveau stays on the current scene.
			Application.LoadLevel(14);
		} else if (niveau == "medium") {
			Application.LoadLevel(17);		
		} else if(niveau == "hard"){
			Application.LoadLevel(18);
		}
	}
	
}
