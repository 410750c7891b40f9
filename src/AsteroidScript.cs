using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Asteroid.
/// Il bouge en diagonal planant en rotant sur lui-même.
/// S'autodétruit s'il sort de la zone de jeu
/// </summary>

[Serializable]
public class AsteroidScript : MonoBehaviour
{
	public float vitRot; // Vitesse de rotation (choisi par l'utilisateur)
	public float vitDir; // Vitesse de d'avancée de l'objet (choisi par l'utilisateur)
	private float rotX; // Rotation pour l'axe X
	private float rotZ; // Rotation pour l'axe Z

	private float dirX; // Direction pour l'axe X
	private float dirZ; // Direction pour l'axe Z


	/// <summary>
	/// Initialise la direction et rotation de l'objet (en random)
	/// </summary>
	public void Start ()
	{
		// Random.value lies between 0 and 1, so every component is non-negative: the asteroid only
		// drifts toward +X and +Z unless vitDir is negative.
		rotX = Random.value;
		rotZ = Random.value;
		dirX = Random.value;
		dirZ = Random.value;
	}


	/// <summary>
	/// Déplace l'objet.
	/// S'il sort de la zone de jeu, il se s'autodétruit
	/// </summary>
	public void Update ()
	{
		transform.Rotate (new Vector3 (rotX, 0f, rotZ) * vitRot * Time.deltaTime); 
		transform.Translate (new Vector3 (dirX, 0f, dirZ) * vitDir * Time.deltaTime, Space.World);

		// These are world-space bounds. Leaving X between -260 and 320, or Z between -140 and 290,
		// destroys the asteroid.
		if (transform.position.x >= 320 || transform.position.x <= - 260 || transform.position.z <= - 140 || transform.position.z >= 290) {
			Destroy(this.gameObject);
		}
	}
}
