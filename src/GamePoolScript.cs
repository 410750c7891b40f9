using System;
using UnityEngine;


/// <summary>
/// Script qui gère le pools des shoots et Explosions
/// </summary>
[Serializable]
public class GamePoolScript : MonoBehaviour
{
	public GameObject[] pool_shoot; // Pool des shoots verts
	public GameObject[] pool_shoot_rouge; // Pool des shoots rouges
	public GameObject[] pool_shoot_jaune; // Pool des shoots jaunes
	public GameObject[] pool_shoot_bleu; // Pool des shoots bleus

	public GameObject[] pool_shoot_interceptor; // Pool des shoots d'interceptors verts
	public GameObject[] pool_shoot_interceptor_rouge; // Pool des shoots d'interceptors rouges
	public GameObject[] pool_shoot_interceptor_jaune; // Pool des shoots d'interceptors jaunes
	public GameObject[] pool_shoot_interceptor_bleu; // Pool des shoots d'interceptors bleus

	public GameObject[] pool_explosion; // Pool des explosions vertes
	public GameObject[] pool_explosion_rouge; // Pool des explosions rouges
	public GameObject[] pool_explosion_jaune; // Pool des explosions jaune
	public GameObject[] pool_explosion_bleu; // Pool des explosions bleu

	public GameObject shoot; // Shoot vert
	public GameObject shoot_rouge; // Shoot rouge
	public GameObject shoot_jaune; // Shoot jaune
	public GameObject shoot_bleu; // Shoot bleu

	public GameObject shootInterceptor; // Shoot d'interceptor vert
	public GameObject shootInterceptor_rouge; // Shoot d'interceptor rouge
	public GameObject shootInterceptor_jaune; // Shoot d'interceptor jaune
	public GameObject shootInterceptor_bleu; // Shoot d'interceptor bleu
	
	public GameObject explosion; // Explosion verte
	public GameObject explosion_rouge; // Explosion rouge
	public GameObject explosion_jaune; // Explosion jaune
	public GameObject explosion_bleu; // Explosion bleue

	public bool[] etat_tir_lourd_jaune;
	public GameObject[] pool_tir_lourd_jaune;


	/// <summary>
	/// Initialise les listes de shoot et d'explosion.
	/// </summary>
	public void Start ()
	{
		// Boucles qui créées les listes de shoot et d'explosion et active / désactive les objets

		// 300 shoot verts //

		for (var i = 0; i < 300; i++) {
			// The pool arrays are not allocated here. Each must already hold at least 300 slots
			// from the Inspector, or the loop throws and every pool after it stays empty.
			pool_shoot[i] = Instantiate(shoot, Vector3.zero, Quaternion.identity) as GameObject; // Création d'un objet (300 foi l'objet choisi par l'utilisateur)
			// Each copy is created at the origin and deactivated at once, so pooled objects stay
			// hidden and inert until something activates them.
			pool_shoot[i].SetActive(false); // Désactive cet objet
		}

		// 300 shoot rouges //

		for (var i = 0; i < 300; i++) {
			pool_shoot_rouge[i] = Instantiate (shoot_rouge, Vector3.zero, Quaternion.identity) as GameObject; // Création d'un objet (300 foi l'objet choisi par l'utilisateur)
			pool_shoot_rouge[i].SetActive(false); // Désactive cet objet
		}

		// 300 shoot jaunes //

		for (var i = 0; i < 300; i++) {
			pool_shoot_jaune[i] = Instantiate (shoot_jaune, Vector3.zero, Quaternion.identity) as GameObject; // Création d'un objet (300 foi l'objet choisi par l'utilisateur)
			pool_shoot_jaune[i].SetActive(false); // Désactive cet objet
		}

		// 300 shoot bleus //

		for (var i = 0; i < 300; i++) {
			pool_shoot_bleu[i] = Instantiate (shoot_bleu, Vector3.zero, Quaternion.identity) as GameObject; // Création d'un objet (300 foi l'objet choisi par l'utilisateur)
			pool_shoot_bleu[i].SetActive(false); // Désactive cet objet
		}


		// 300 shoot d'interceptor verts //

		for (var i = 0; i < 300; i++) {
			pool_shoot_interceptor[i] = Instantiate (shootInterceptor, Vector3.zero, Quaternion.identity) as GameObject; // Création d'un objet (300 foi l'objet choisi par l'utilisateur)
			pool_shoot_interceptor[i].SetActive(false); // Désactive cet objet
		}

		// 300 shoot d'interceptor rouges //

		for (var i = 0; i < 300; i++) {
			pool_shoot_interceptor_rouge[i] = Instantiate (shootInterceptor_rouge, Vector3.zero, Quaternion.identity) as GameObject; // Création d'un objet (300 foi l'objet choisi par l'utilisateur)
			pool_shoot_interceptor_rouge[i].SetActive(false); // Désactive cet objet
		}

		// 300 shoot d'interceptor jaunes //

		for (var i = 0; i < 300; i++) {
			pool_shoot_interceptor_jaune[i] = Instantiate (shootInterceptor_jaune, Vector3.zero, Quaternion.identity) as GameObject; // Création d'un objet (300 fois l'objet choisi par l'utilisateur)
			pool_shoot_interceptor_jaune[i].SetActive(false); // Désactive cet objet
		}

		// 300 shoot d'interceptor bleus //

		for (var i = 0; i < 300; i++) {
			pool_shoot_interceptor_bleu[i] = Instantiate (shootInterceptor_bleu, Vector3.zero, Quaternion.identity) as GameObject; // Création d'un objet (300 foi l'objet choisi par l'utilisateur)
			pool_shoot_interceptor_bleu[i].SetActive(false); // Désactive cet objet
		}


		// 300 explosions vertes //

		for (var i = 0; i < 300; i++) {
			pool_explosion[i] = Instantiate (explosion, Vector3.zero, Quaternion.identity) as GameObject; // Création d'un objet (300 foi l'objet choisi par l'utilisateur)
			pool_explosion[i].SetActive(false); // Désactive cet objet
		}

		// 300 explosions rouges //

		for (var i = 0; i < 300; i++) {
			pool_explosion_rouge[i] = Instantiate (explosion_rouge, Vector3.zero, Quaternion.identity) as GameObject; // Création d'un objet (300 foi l'objet choisi par l'utilisateur)
			pool_explosion_rouge[i].SetActive(false); // Désactive cet objet
		}

		// 300 explosions jaunes //

		for (var i = 0; i < 300; i++) {
			pool_explosion_jaune[i] = Instantiate (explosion_jaune, Vector3.zero, Quaternion.identity) as GameObject; // Création d'un objet (300 foi l'objet choisi par l'utilisateur)
			pool_explosion_jaune[i].SetActive(false); // Désactive cet objet
		}

		// 300 explosions bleus //

		for (var i = 0; i < 300; i++) {
			pool_explosion_bleu[i] = Instantiate (explosion_bleu, Vector3.zero, Quaternion.identity) as GameObject; // Création d'un objet (300 foi l'objet choisi par l'utilisateur)
			pool_explosion_bleu[i].SetActive(false); // Désactive cet objet
		}

		// 300 tirs lourds jaunes //

		pool_tir_lourd_jaune = new GameObject[300];
		// This array runs parallel to pool_tir_lourd_jaune by index, and every entry starts false.
		etat_tir_lourd_jaune = new bool[300];
		for (var i = 0; i < 300; i++) {
			// Resources.Load runs on each of the 300 passes. The asset must sit under a Resources
			// folder at this path and be a GameObject, otherwise this line or SetActive throws.
			pool_tir_lourd_jaune[i] = Instantiate (Resources.Load ("FX_Pack/TirLourd_Jaune"), Vector3.zero, Quaternion.identity) as GameObject;
			pool_tir_lourd_jaune[i].SetActive(false); // Désactive cet objet
		}
	}
}
