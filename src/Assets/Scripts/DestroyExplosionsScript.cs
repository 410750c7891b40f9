using UnityEngine;

public class DestroyExplosionsScript : MonoBehaviour {
	
	public  void Update () {
		if (!(particleSystem.IsAlive())) {
			((ParticleSystem)GetComponent(typeof(ParticleSystem))).particleSystem.Stop();
			gameObject.SetActive(false);
		}
	}
}
