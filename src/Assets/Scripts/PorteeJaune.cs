/*
 * Fires volleys of yellow heavy shots when an enemy unit enters this trigger. OnTriggerEnter
 * starts Attaquer only while no volley is running, and the fire flag covers the whole volley.
 * Attaquer launches up to nombreDeTir shots 0.1 s apart. Each shot reuses the first of 300 pool
 * slots whose etat_tir_lourd_jaune flag is false and marks it used. When every slot is busy, a new
 * shot is instantiated from Resources and turned 90 degrees.
 */
using UnityEngine;
using System.Collections;

public class PorteeJaune : MonoBehaviour {
	
	public int nombreDeTir;

	[HideInInspector] public bool fire;
	[HideInInspector] public GameObject GamePool;

	public Transform myTransform;
	
	void Awake() {
		GamePool = GameObject.Find("Game Pool");
		myTransform = gameObject.transform;
		fire = false;
	}
	
	public IEnumerator Attaquer(int nombre)
    {
		fire = true;
		int id = 0;
		int missile = 0;
		for (int i=0; i < nombre; i += 1) {
			if (missile >= nombreDeTir) {
				break;
			} else {
				int compteur = 0;
				for (int k=0; k < 300; k += 1) {
					if (GamePool.GetComponent<GamePoolScript>().etat_tir_lourd_jaune[k] == false) {
						compteur += 1;
						id = k;
						break;
					}
				}
				if (compteur > 0) {
					GamePool.GetComponent<GamePoolScript>().pool_tir_lourd_jaune[id].SetActive(true);
					GamePool.GetComponent<GamePoolScript>().pool_tir_lourd_jaune[id].transform.position = myTransform.position;
					GamePool.GetComponent<GamePoolScript>().etat_tir_lourd_jaune[id] = true;
				} else if (compteur == 0) {
					GameObject tirLourd = (GameObject)Instantiate(Resources.Load("FX_Pack/TirLourd_Jaune"), myTransform.position, myTransform.rotation);
					tirLourd.transform.Rotate(0,90,0);
					tirLourd.transform.position = myTransform.position;
				}
				yield return new WaitForSeconds(0.1f);
				missile += 1;
			}
		}
		
		fire = false;
    }

	void OnTriggerEnter(Collider other) {
		// Accepts tags starting with Fighter, Interceptor, Bomber or Mothership that do not end in
		// Jaune, so yellow units never trigger a volley.
		if (!fire && (other.tag.StartsWith("Fighter") || other.tag.StartsWith("Interceptor") || other.tag.StartsWith("Bomber") || other.tag.StartsWith("Mothership")) && !other.tag.EndsWith("Jaune"))
			StartCoroutine(Attaquer(nombreDeTir));
	}
}
