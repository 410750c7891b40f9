/*
 * Drives a green-side interceptor that picks one enemy unit at spawn, faces it and then flies
 * straight ahead, bouncing off the screen edges. It uses the fighter's scheme with its own target
 * priority and a wider speed spread. The enemy colour comes from the player-one interface script
 * with 3 or 4 players, or is red with 1 or 2, and becomes the tag suffix FindTarget searches by.
 * Game Manager and InterfaceJ1 are looked up by name in Start, so both must be in the scene.
 */
using System;
using UnityEngine;
[System.Serializable]
public class InterceptorVert : MonoBehaviour
{
	public int defense = 0;
	public float speedStandard;
	public float redirectionStandard;
	public GameObject explosion;
	[HideInInspector]
	public GameObject target = null;
	[HideInInspector]
	public Transform targetTransform = null;
	[HideInInspector]
	public float speed;
	[HideInInspector]
	public float redirection;
	[HideInInspector]
	public bool modChasse;
	[HideInInspector]
	public Transform myTransform;
	[HideInInspector]
	public Interface_J1_3P_Script interfacescript = null;
	[HideInInspector]
	public Interface_J1_4P_Script interfacescript_4P = null;
	[HideInInspector]
	public GameManagerScript gameManagerscript = null;
	/// <summary>
	/// Caches the Transform before Start, so every later method works through myTransform.
	/// </summary>
	public virtual void  Awake()
	{
		myTransform = transform;
	}

	// Use this for initialization
	public virtual void  Start()
	{
		modChasse = false;
		gameManagerscript = (GameManagerScript) GameObject.Find("Game Manager").GetComponent(typeof(GameManagerScript));
		// Only the interface script matching the player count is fetched. FindTarget reads the
		// same one, chosen by the same player-count test.
		if (gameManagerscript.nombre_de_joueur == 3)
		{
			interfacescript = (Interface_J1_3P_Script) GameObject.Find("InterfaceJ1").GetComponent(typeof(Interface_J1_3P_Script));
		}
		if (gameManagerscript.nombre_de_joueur == 4)
		{
			interfacescript_4P = (Interface_J1_4P_Script) GameObject.Find("InterfaceJ1").GetComponent(typeof(Interface_J1_4P_Script));
		}
		// FindTarget runs before speed and redirection are set. Its fallback also writes
		// redirection, but the assignment below leaves it at redirectionStandard either way.
		target = FindTarget();
		// Speed ranges from speedStandard to twice that value. With speedStandard 30 it is 30 to
		// 60.
		speed = UnityEngine.Random.value * speedStandard + speedStandard;
		redirection = redirectionStandard;
		// With no target, the LookAt is skipped and the interceptor keeps its spawn heading.
		if (target != null)
		{
			targetTransform = target.transform;
			myTransform.LookAt(targetTransform);
		}
	}

	// Update is called once per frame
	public virtual void  Update()
	{
		// The screen position keeps the camera distance in z. A clamped x or y converted back
		// through ScreenToWorldPoint lands on the edge at the same depth.
		Vector3 screenPos = Camera.main.WorldToScreenPoint(myTransform.position);
		if (screenPos.x>Camera.main.pixelWidth) {
			// A 180-degree turn about local Y reverses the flight direction. The else-if chain
			// handles at most one edge per frame.
			myTransform.Rotate(new Vector3(0,180,0),Space.Self);
			screenPos.x = Camera.main.pixelWidth;
			myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
		}
		else if (screenPos.x<0) {
			myTransform.Rotate(new Vector3(0,180,0),Space.Self);
			screenPos.x = 0;
			myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
		}
		else if (screenPos.y<0) {
			myTransform.Rotate(new Vector3(0,180,0),Space.Self);
			screenPos.y = 0;
			myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
		}
		else if (screenPos.y>Camera.main.pixelHeight) {
			myTransform.Rotate(new Vector3(0,180,0),Space.Self);
			screenPos.y = Camera.main.pixelHeight;
			myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
		}
		// Moves forward along local Z, scaled by frame time so that speed is in units per second.
		myTransform.Translate(new Vector3(0,0,1)*Time.deltaTime*speed,Space.Self);
	}

	public virtual GameObject FindTarget()
	{
		String colortarget = null;
		// English interface colour names become the French tag suffixes Rouge, Vert, Jaune and
		// Bleu.
		if (gameManagerscript.nombre_de_joueur == 4)
		{
			if (interfacescript_4P.colortarget == "red")
			{
				colortarget = "Rouge";
			}
			else
			{
				if (interfacescript_4P.colortarget == "green")
				{
					colortarget = "Vert";
				}
				else
				{
					if (interfacescript_4P.colortarget == "yellow")
					{
						colortarget = "Jaune";
					}
					else
					{
						if (interfacescript_4P.colortarget == "blue")
						{
							colortarget = "Bleu";
						}
					}
				}
			}
		}
		if (gameManagerscript.nombre_de_joueur == 3)
		{
			if (interfacescript.colortarget == "red")
			{
				colortarget = "Rouge";
			}
			else
			{
				if (interfacescript.colortarget == "green")
				{
					colortarget = "Vert";
				}
				else
				{
					if (interfacescript.colortarget == "yellow")
					{
						colortarget = "Jaune";
					}
				}
			}
		}
		if (gameManagerscript.nombre_de_joueur == 2 || gameManagerscript.nombre_de_joueur == 1)
		{
			colortarget = "Rouge";
		}
		//
		// Recherche d'un bomber au hasard
		//
		GameObject[] bomberArray = GameObject.FindGameObjectsWithTag(("Bomber" + colortarget));
		if (bomberArray.Length > 0)
		{
			modChasse = true;
			// The int overload of Random.Range excludes its upper bound, so every index from 0 to
			// Length-1 can be picked.
			GameObject target = bomberArray[UnityEngine.Random.Range(0, bomberArray.Length)];
			return target;
		}
		//
		// Recherche d'un interceptor au hasard
		//
		GameObject[] interceptorArray = GameObject.FindGameObjectsWithTag(("Interceptor" + colortarget));
		if (interceptorArray.Length > 0)
		{
			modChasse = true;
			GameObject target = interceptorArray[UnityEngine.Random.Range(0, interceptorArray.Length)];
			return target;
		}
		else
		{
			//
			// Recherche d'un mothership Joueur au hasard
			//
			GameObject[] mothershipArray = GameObject.FindGameObjectsWithTag(("Mothership" + colortarget));
			if (mothershipArray.Length > 0)
			{
				modChasse = true;
				GameObject target = mothershipArray[UnityEngine.Random.Range(0, mothershipArray.Length)];
				return target;
			}
			else
			{
				//
				// Recherche d'un mothership IA au hasard
				//
				GameObject[] mothershipIAArray = GameObject.FindGameObjectsWithTag((("Mothership" + colortarget) + "_IA"));
				if (mothershipIAArray.Length > 0)
				{
					modChasse = true;
					GameObject target = mothershipIAArray[UnityEngine.Random.Range(0, mothershipIAArray.Length)];
					return target;
				}
				else
				{
					// Reached only when every group is empty. The method then falls through to
					// return null.
					modChasse = false;
					redirection = redirectionStandard;
				}
			}
		}
		return null;
	}
}
