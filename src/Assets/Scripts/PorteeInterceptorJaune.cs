using UnityEngine;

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
}
