/*
 * Drives a red fighter: on start it picks a random enemy ship of the chosen colour and turns to
 * face it, then each frame it flies straight along its own forward axis and turns round at the
 * screen edges. Start must fetch the game manager and the interface script matching the player
 * count before calling FindTarget, because that method reads the script's colortarget. Aim and
 * speed are set once in Start, and Update never aims again.
 */
using System;
using UnityEngine;

[Serializable]
public class FighterRouge : MonoBehaviour
{
	public int defense;
	public float speedStandard;
	public float redirectionStandard;
	public GameObject Explosion;

	[HideInInspector]
	public GameObject target;
	[HideInInspector]
	public Transform targetTransform;
	[HideInInspector]
	public float speed;
	[HideInInspector]
	public float redirection;
	/// <summary>
	/// True after FindTarget found an enemy, false when it found none.
	/// </summary>
	[HideInInspector]
	public bool modChasse;

	[HideInInspector]
	public Transform myTransform;

	[HideInInspector]
	public Interface_J2_3P_Script interfacescript;
	[HideInInspector]
	public Interface_J2_4P_Script interfacescript_4P;
	[HideInInspector]
	public GameManagerRougeScript gameManagerscript;
	
	public virtual void Awake ()
	{
		myTransform = gameObject.transform;
	}
	public virtual void Start ()
	{
		modChasse = false;
		gameManagerscript = (GameManagerRougeScript)GameObject.Find ("Game Manager").GetComponent (typeof(GameManagerRougeScript));
		
		if (gameManagerscript.nombre_de_joueur == 3) {
			interfacescript = (Interface_J2_3P_Script)GameObject.Find ("InterfaceJ2").GetComponent (typeof(Interface_J2_3P_Script));
		}
		if (gameManagerscript.nombre_de_joueur == 4) {
			interfacescript_4P = (Interface_J2_4P_Script)GameObject.Find ("InterfaceJ2").GetComponent (typeof(Interface_J2_4P_Script));
		}
		
		// Random factor between 1 and about 1.67: with speedStandard 30 and Random.value 0.75,
		// speed is 0.75*30/1.5+30 = 45, and the full range is 30 to 50.
		speed = UnityEngine.Random.value * speedStandard / 1.5f + speedStandard;
		redirection = redirectionStandard;
		target = this.FindTarget ();
		if (target != null) {
			targetTransform = target.transform;
			// This is the only aiming step, so with no target the ship keeps its spawn rotation.
			myTransform.LookAt (targetTransform);
		}
	}
	
	public virtual void Update ()
	{
		Vector3 screenPos = Camera.main.WorldToScreenPoint (myTransform.position);
		
		//Si Vaisseau sort de l'écran => Rebondi
		if (screenPos.x > Camera.main.pixelWidth) {
			// Turning 180 degrees about local Y reverses the forward direction used by Translate,
			// and the else-if chain handles only one edge per frame.
			myTransform.Rotate (new Vector3 (0, 180, 0), Space.Self); 
			// Clamping the ship back onto the edge keeps it from being seen outside next frame and
			// flipping again, and the z depth from WorldToScreenPoint keeps its distance to the
			// camera.
			screenPos.x = Camera.main.pixelWidth;
			myTransform.position = Camera.main.ScreenToWorldPoint (screenPos);
		} else if (screenPos.x < 0) {
			myTransform.Rotate (new Vector3 (0, 180, 0), Space.Self); 
			screenPos.x = 0;
			myTransform.position = Camera.main.ScreenToWorldPoint (screenPos);
		} else if (screenPos.y < 0) {
			myTransform.Rotate (new Vector3 (0, 180, 0), Space.Self); 
			screenPos.y = 0;
			myTransform.position = Camera.main.ScreenToWorldPoint (screenPos);
		} else if (screenPos.y > Camera.main.pixelHeight) {
			myTransform.Rotate (new Vector3 (0, 180, 0), Space.Self);
			screenPos.y = Camera.main.pixelHeight;
			myTransform.position = Camera.main.ScreenToWorldPoint (screenPos);
		}
		

		myTransform.Translate (new Vector3 (0, 0, 1) * Time.deltaTime * speed, Space.Self);
	}

	public virtual GameObject FindTarget ()
	{
		string playertarget = null;
		
		// Maps the English colortarget to the French tag suffix, so "green" becomes "Vert"; with
		// one or two players the suffix is always "Vert".
		if (gameManagerscript.nombre_de_joueur == 4) {
			//si le nombre de joueur = 4, alors l'ia visa ce qui a été choisi dans l'interface
			if (interfacescript_4P.colortarget == "red") {
				playertarget = "Rouge";	
			}
			
			if (interfacescript_4P.colortarget == "green") {
				playertarget = "Vert";	
			}
			
			if (interfacescript_4P.colortarget == "yellow") {
				playertarget = "Jaune";	
			}
			
			if (interfacescript_4P.colortarget == "blue") {
				playertarget = "Bleu";	
			}
		}
		else if (gameManagerscript.nombre_de_joueur == 3) {
			//si le nombre de joueur = 3, alors l'ia visa ce qui a été choisi dans l'interface
			if (interfacescript.colortarget == "red") {
				playertarget = "Rouge";	
			}
			
			if (interfacescript.colortarget == "green") {
				playertarget = "Vert";	
			}
			
			if (interfacescript.colortarget == "yellow") {
				playertarget = "Jaune";	
			}
		
		} else if (gameManagerscript.nombre_de_joueur == 2 || gameManagerscript.nombre_de_joueur == 1) {
			//sinon par defaut elle visera le vert
			playertarget = "Vert";
		}

		// Tags are the ship type plus the suffix, searched as Fighter, Interceptor, Bomber, then
		// Mothership, so a mothership is chosen only when none of the other three remain; for
		// example, no "FighterVert" and three "InterceptorVert" picks one of the three.
		GameObject[] enemiesF = GameObject.FindGameObjectsWithTag ("Fighter" + playertarget);
		GameObject returnValue;
		
		if (enemiesF.Length > 0) {
			modChasse = true;
			// Integer Random.Range excludes its upper bound, so every index from 0 to Length-1 is
			// equally likely.
			returnValue = enemiesF [UnityEngine.Random.Range (0, enemiesF.Length)];
		} else {
			GameObject[] enemiesI = GameObject.FindGameObjectsWithTag ("Interceptor" + playertarget);
			if (enemiesI.Length > 0) {
				modChasse = true;
				returnValue = enemiesI [UnityEngine.Random.Range (0, enemiesI.Length)];
			} else {
				GameObject[] enemiesB = GameObject.FindGameObjectsWithTag ("Bomber" + playertarget);
				if (enemiesB.Length > 0) {
					modChasse = true;
					returnValue = enemiesB [UnityEngine.Random.Range (0, enemiesB.Length)];
				} else {
					GameObject[] enemiesM = GameObject.FindGameObjectsWithTag ("Mothership" + playertarget);
					if (enemiesM.Length > 0) {
						modChasse = true;
						returnValue = enemiesM [UnityEngine.Random.Range (0, enemiesM.Length)];
					} else {
						modChasse = false;
						redirection = redirectionStandard;
						returnValue = null;
					}
				}
			}
		}
		
		return returnValue;
	}
	
	public virtual void Main ()
	{
	}
}
