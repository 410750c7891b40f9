/*
 * Clones the assigned scene object at its own position and rotation on start.
 */
using UnityEngine;

public class StartGameScript : MonoBehaviour {

public 	GameObject scene;

public  void Start()
{
	Instantiate( scene, scene.transform.position, scene.transform.rotation);
	
}
}
