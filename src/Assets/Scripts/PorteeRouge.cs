/*
 * Turns a trigger collider into a range detector for a red ship: an enemy ship entering starts a
 * burst of nombreDeTir shots taken from the Game Pool's pool_shoot_rouge. Each shot is placed at
 * this object's position and facing, and fire blocks overlapping bursts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PorteeRouge : MonoBehaviour {

	public int nombreDeTir;
	[HideInInspector]
	public bool fire;
	[HideInInspector]
	public GameObject GamePool;
	public Transform myTransform;
	 
	
	
	public virtual void Awake() {
		GamePool = GameObject.Find("Game Pool");
		myTransform = gameObject.transform;
		fire = false;
	}
	
	//Coroutine permettant de faire apparaître les projectiles en fonction du nombreDeTir (est appliquable à tous les vaisseaux verts, pour en changer la valeur)
	public virtual IEnumerator Attaquer( int nombre) {
		fire = true;
		var i = 0;
		yield return new WaitForSeconds(1);
		while (i < nombre) {
			GameObject[] pool = GamePool.GetComponent<GamePoolScript>().pool_shoot_rouge;
			// A shot is skipped, but still counted, when no pooled projectile is inactive; with
			// nombre 2 the burst fires at 1.0 and 1.6 s.
			for (int k = 0; k < pool.Length; k++) {
				if (!pool[k].activeSelf) {
					pool[k].transform.position = myTransform.position;
					pool[k].transform.rotation = myTransform.rotation;
					pool[k].SetActive(true);
					break;
				}
			}
			yield return new WaitForSeconds(0.6f);
			i = i + 1;
		}
		fire = false;
	}
	
	public virtual void OnTriggerEnter(Collider other) {
		// MothershipRouge_IA does not end with Rouge, so it is excluded by name to keep the
		// detector off that ship.
		if (!fire && (other.tag.StartsWith("Fighter") || other.tag.StartsWith("Interceptor") || other.tag.StartsWith("Bomber") || other.tag.StartsWith("Mothership")) && !other.tag.EndsWith("Rouge") && other.tag != "MothershipRouge_IA")
			StartCoroutine(Attaquer(nombreDeTir));
	}
	
	
	
	public virtual void Main () {}
}
