using UnityEngine;
using System.Collections;

[System.Serializable]
public class PorteeInterceptorRouge : MonoBehaviour {

	public int nombreDeTir;
	[HideInInspector]
	public bool fire;
	[HideInInspector]
	public GameObject GamePool;
	Transform myTransform;
	 
	
	
	public virtual void Awake() {
		GamePool = GameObject.Find("Game Pool");
		myTransform = gameObject.transform;
		fire = false;
	}
	
	//Coroutine permettant de faire apparaître les projectiles en fonction du nombreDeTir (est appliquable à tous les vaisseaux verts, pour en changer la valeur)
	public virtual IEnumerator Attaquer( int nombre) {
		var i = 0;
		yield return new WaitForSeconds(1);
		while (i < nombre) {
			Debug.Log ("loosing instantiate");
			yield return new WaitForSeconds(0.6f);
			i = i + 1;
		}
	}
	
	public virtual void Main () {}
}
