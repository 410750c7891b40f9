using UnityEngine;
using System.Collections;

public class PorteeInterceptorJaune : MonoBehaviour {
	
	public int nombreDeTir;
	
	[HideInInspector] public bool fire;
	[HideInInspector] public GameObject GamePool;
	
	private Transform myTransform;
	
	void Awake() {
		GamePool = GameObject.Find("Game Pool");
		myTransform = gameObject.transform;
		fire = false;
	}
	
	/// <summary>
	/// Fires nombre shots 0.1 seconds apart, each placing the first inactive pooled object at this
	/// transform's position and rotation; if every object is active, that shot is skipped. fire
	/// stays true for the whole volley.
	/// </summary>
	public IEnumerator Attaquer(int nombre)
    {
		fire = true;
		for (int i=0; i < nombre; i += 1) {
			GameObject[] pool = GamePool.GetComponent<GamePoolScript>().pool_shoot_interceptor_jaune;
			for (int k=0; k < pool.Length; k += 1) {
				if (pool[k].activeSelf == false) {
					pool[k].SetActive(true);
					pool[k].transform.position = myTransform.position;
					pool[k].transform.rotation = myTransform.rotation;
					break;
				}
			}
			yield return new WaitForSeconds(0.1f);
		}
		fire = false;
    }

	void OnTriggerEnter(Collider other) {
		// A volley starts only when none is running and the other collider's tag starts with a
		// ship type and does not end in "Jaune".
		if (!fire && (other.tag.StartsWith("Fighter") || other.tag.StartsWith("Interceptor") || other.tag.StartsWith("Bomber") || other.tag.StartsWith("Mothership")) && !other.tag.EndsWith("Jaune"))
			StartCoroutine(Attaquer(nombreDeTir));
	}
}
