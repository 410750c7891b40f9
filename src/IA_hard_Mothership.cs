using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random; 
/// <summary>
/// Intelligence artificielle du Mothership de l'équipe rouge.
/// IA "hard" : Augmente la production de plus en plus vite.
/// Envoit souvent un interceptor et peu de fighters.
/// Peut exploser.
/// </summary>

[Serializable]
public class IA_hard_Mothership : MonoBehaviour
{

	public GameObject explosion; // Explosion du mothership
	public int Attaque; // Attaque du Mothership
	[NonSerialized]
	public static float Vitesse; // Vitesse du Mothership
	[NonSerialized]
	public static float production; // Production du Mothership
	[NonSerialized]
	public static int defense; // Résistance du Mothership
	[NonSerialized]
	public static float bouclier; // Bouclier du Mothership
	private bool fire = false; // Attribut pour savoir si le Mothership utilise ou non son laser
	private bool dead = false; // Attribut pour savoir si le Mothership est mort ou non
	private bool augmentation; // Attribut pour savoir si la production du Mothership augmente
	private bool action; // Attribut pour savoir si le Mothership peut agir
	/// <summary>
	/// Counts this side's red fighters and interceptors by tag. IAaction refreshes it and only
	/// spawns while it is below 10.
	/// </summary>
	private int nb_fighter_ennemy = 0; // Attribut pour savoir le nombre de fighter du Mothership ennemi
	public GameObject fighterRouge; // Fighter rouge
	public GameObject interceptorRouge; // Interceptor rouge


	/// <summary>
	/// Utilisé pour initialiser l'IA.
	/// </summary>
	public void Start ()
	{
		nb_fighter_ennemy = 0; // Le Mothership rouge n'a pas de fighters
		bouclier = 100; // Le bouclier est entier
		defense = 1000; // La défense est entière
		fire = false; // Le Mothership ne tire pas
		Vitesse = 140; // Vitesse du Mothership (est utilisé si le Mothership envoit un Nuker)
		dead = false; // Par défaut, le Mothership rouge n'est pas mort
		production = 125; // Le Mothership a déjà pas mal de production au départ

		augmentation = true; // Par défaut, la production augmente
		action = true; // Par défaut, le Mothership agit
        
        // Déplacement du Mothership rouge (en pingpong sur un Path défini par iTweenPath)
        iTween.MoveTo(gameObject,
			          new Hashtable() {
				          { "path", iTweenPath.GetPath("PathMothershipRouge") },
				          { "axis", "y" },
				          { "movetopath", true },
				          { "EaseType", "linear" },
				          { "looptype", "pingpong" },
				          { "time", 100}
			          });
	}

	/// <summary>
	/// Est appelée à chaque frame.
	/// Gère la production, le bouclier, la défense, le look at du mothership et effectue les actions.
	/// </summary>
	public void Update () {

		// Récupère le bouclier (pour le désactiver quand le Mothership n'a plus de défense)
		GameObject bouclierMR = GameObject.Find ("MothershipRouge/Bouclier"); 
        
		// Récupère le Mothership (pour changer son sphereCollider quand il se fait tirer dessus)
		GameObject parent = GameObject.Find ("MothershipRouge"); 

        // Appel la coroutine pour augmenter la production si elle peut s'exécuter
		if (augmentation == true) {
			// The flag is cleared before the coroutine starts and set back at its end, so exactly
			// one Production loop runs at a time.
			augmentation = false;
			StartCoroutine(Production());
		}

        // Appel la coroutine pour effectuer une action si elle peut s'exécuter
		if (action == true) {
			action = false;
			// The same pattern gives at most one decision every 2 s.
			StartCoroutine(IAaction());
		}


		// Si le Mothership n'a plus de bouclier, le rendre invisible et agrandir son collider
		if (bouclier == 0) {
			// Only an exact 0 counts as having no shield; the collider then shrinks from 5.2 to 4.
			bouclierMR.renderer.enabled = false;
			((parent.collider as SphereCollider)).radius = 4f;		
		} else {// Sinon le rendre visible et changer son collider pour le collider par défaut
			bouclierMR.renderer.enabled = true;
			((parent.collider as SphereCollider)).radius = 5.2f;
		}


		// Si le Mothership n'a plus de défense, appeler la coroutine mort.
		if (defense <= 0 && dead == false) {
			// Set before starting mort so it starts once, even though defense stays at or below 0
			// on later frames.
			dead = true;
			StartCoroutine(mort());
		}

        // Faire regarder le Mothership de l'équipe Rouge vers le Mothership de l'équipe Vert
		transform.LookAt (GameObject.Find ("MothershipVert").transform);
	}


	/// <summary>
	/// Est appelée quand le Mothership est mort.
	/// Gère l'explosion et la fin de jeu.
	/// Détruit l'IA.
	/// </summary>
	/// <returns>The mort.</returns>
	public IEnumerator mort(){
		// Rend le mothership invisible
		Color newColor = gameObject.renderer.material.color;
		newColor.a = 0; 
		gameObject.renderer.material.color = newColor;

        // Instantie une explosion
		GameObject instExpl = (GameObject)Instantiate(explosion, new Vector3(transform.position.x, transform.position.y - 2, transform.position.z), transform.rotation);
        
		// Destroying this object also stops its coroutines, so the 4 s wait never resumes. The
		// explosion is a separate object and remains.
		Destroy (gameObject); // Détruit cet objet
		yield return new WaitForSeconds (4f);
	}


	/// <summary>
	/// Augmente la production de +1 toutes les 0.05 secondes.
	/// </summary>
	public IEnumerator Production(){
		// Production gains about +20 per second, bound to frame rate. From 125, reaching the 2000
		// cap takes 1875 ticks, about 94 s with no spending.
		yield return new WaitForSeconds (0.05f);
		production += 1;

		if (production >= 2000) { // Si la production dépasse 2000, on la redéfini à 2000
			production = 2000;
		}

		augmentation = true;
	}


	/// <summary>
	/// Effectue une action.
	/// </summary>
	public IEnumerator IAaction(){
		yield return new WaitForSeconds (2f);
		// The count is refreshed before deciding so that destroyed ships free their slots.
		nb_fighter_ennemy = GameObject.FindGameObjectsWithTag ("FighterRouge").Length + GameObject.FindGameObjectsWithTag ("InterceptorRouge").Length; // Les vaisseaux détruits ne comptent plus

		if (production >= 50) {
            // 15 % de chance de produire un fighter
			if (Random.value * 100 >= 85 && defense > 500 && bouclier > 50 && nb_fighter_ennemy < 10) { 
                MakeFighter(1); // En produit un
            } else if (Random.value * 100 >= 50 && nb_fighter_ennemy < 10 && production >= 150) { // 50 % de chance de produire un interceptor et si on a la production suffisante.
				MakeInterceptor(1); // En produit un
			} else if (bouclier == 0 && Random.value * 100 >= 0.6f) { // 40 % de chance de produire un bouclier (seulement si le bouclier est détruit)
				production -= 50;
				bouclier += 25;
			}
		}
		action = true;
	}


	/// <summary>
	/// Créé des fighters rouges.
	/// </summary>
	/// <param name="how">Combien de fighters.</param>
	public void MakeFighter (int how)
	{
		for (int i = 0; i < how; i++) {
			// There is no funds check here. IAaction only calls this with production at least 50,
			// so a single fighter cannot take production below 0.
			production -= 50; 
			// Spawns at the object named MothershipRouge, which is looked up by name twice per
			// ship.
			Instantiate (fighterRouge, GameObject.Find ("MothershipRouge").transform.position, GameObject.Find ("MothershipRouge").transform.rotation);
			nb_fighter_ennemy++;
		}
	}

	/// <summary>
	/// Créé des interceptors rouges.
	/// </summary>
	/// <param name="how">Combien d'interceptors.</param>
	public void MakeInterceptor (int how)
	{
		for (int i = 0; i < how; i++) {
			// Likewise, the caller requires at least 150 before buying an interceptor.
			production -= 150; 
			Instantiate (interceptorRouge, GameObject.Find ("MothershipRouge").transform.position, GameObject.Find ("MothershipRouge").transform.rotation);
			nb_fighter_ennemy++;
		}
	}
}
