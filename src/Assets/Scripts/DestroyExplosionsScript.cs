/*
 * Stops the particle system and hides the object once no particle remains alive.
 */
using UnityEngine;

public class DestroyExplosionsScript : MonoBehaviour {
	
	public  void Update () {
		if (!(particleSystem.IsAlive())) {
			GetComponent(typeof(ParticleSystem)).particleSystem.Stop();
			gameObject.SetActive(false);
		}
	}
}
