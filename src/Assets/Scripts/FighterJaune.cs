/*
 * Drives one yellow fighter. At spawn it picks a random enemy unit of the colour set in the
 * interface's colortarget, turns to face it once, and then flies straight ahead at a randomized
 * speed. Update never steers toward the target again; it only bounces the fighter back inside the
 * camera view. FindTarget maps the English colortarget to the French tag suffix and searches
 * fighters, interceptors, bombers and motherships in that order.
 */
using System;
using UnityEngine;
[Serializable]
public class FighterJaune : MonoBehaviour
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
	[HideInInspector]
	public bool modChasse;
	[HideInInspector]
	public Transform myTransform;
	[HideInInspector]
	public Interface_J3_3P_Script interfacescript;
	[HideInInspector]
	public Interface_J3_4P_Script interfacescript_4P;
	[HideInInspector]
	public GameManagerJauneScript gameManagerscript;

	public virtual void  Awake ()
	{
		myTransform = gameObject.transform;
	}

	public virtual void  Start ()
	{
		modChasse = false;
		gameManagerscript = (GameManagerJauneScript)GameObject.Find("Game Manager").GetComponent(typeof(GameManagerJauneScript));
		if (gameManagerscript.nombre_de_joueur == 3)
			interfacescript = (Interface_J3_3P_Script)GameObject.Find("InterfaceJ3").GetComponent(typeof(Interface_J3_3P_Script));
		if (gameManagerscript.nombre_de_joueur == 4)
			interfacescript_4P = (Interface_J3_4P_Script)GameObject.Find("InterfaceJ3").GetComponent(typeof(Interface_J3_4P_Script));
		// Speed lies between speedStandard and about 1.67 times it; for example, speedStandard 6
		// gives a value from 6 to 10.
		speed = UnityEngine.Random.value * speedStandard / 1.5f + speedStandard;
		redirection = redirectionStandard;
		// FindTarget reads gameManagerscript and the interface field assigned just above, so it
		// has to come after them.
		target = FindTarget();
		if (target != null) {
			targetTransform = target.transform;
			// Only the starting heading is set here; with a null target the fighter keeps the
			// rotation it spawned with.
			myTransform.LookAt(targetTransform);
		}
	}

	public virtual void  Update ()
	{
		//Limitation des déplacements pour les fighters
		Vector3 screenPos = Camera.main.WorldToScreenPoint(myTransform.position);
		// When the fighter crosses a screen edge, it turns 180 degrees about its local y axis and
		// is placed back on that edge, keeping its depth in screenPos.z. The else-if chain handles
		// at most one edge per frame.
		if (screenPos.x > Camera.main.pixelWidth) {
			myTransform.Rotate(new Vector3(0, 180, 0), Space.Self);
			screenPos.x = Camera.main.pixelWidth;
			myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
		}
		else if (screenPos.x < 0) {
			myTransform.Rotate(new Vector3(0, 180, 0), Space.Self);
			screenPos.x = 0;
			myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
		}
		else if (screenPos.y < 0) {
			myTransform.Rotate(new Vector3(0, 180, 0), Space.Self);
			screenPos.y = 0;
			myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
		}
		else if (screenPos.y > Camera.main.pixelHeight) {
			myTransform.Rotate(new Vector3(0, 180, 0), Space.Self);
			screenPos.y = Camera.main.pixelHeight;
			myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
		}
		myTransform.Translate(new Vector3(0, 0, 1) * Time.deltaTime * speed, Space.Self);
	}
	public virtual GameObject FindTarget ()
	{
		// Two players always map to Vert. If no branch matches, as with blue in a 3-player game,
		// color stays null and each tag searched is just the bare prefix, such as "Fighter".
		string color = null;
		if (gameManagerscript.nombre_de_joueur == 4) {
			if (interfacescript_4P.colortarget == "red")
				color = "Rouge";
			else if (interfacescript_4P.colortarget == "green")
				color = "Vert";
			else if (interfacescript_4P.colortarget == "yellow")
				color = "Jaune";
			else if (interfacescript_4P.colortarget == "blue")
				color = "Bleu";
		}
		else if(gameManagerscript.nombre_de_joueur == 3) {
			if (interfacescript.colortarget == "red")
				color = "Rouge";
			else if (interfacescript.colortarget == "green")
				color = "Vert";
			else if (interfacescript.colortarget == "yellow")
				color = "Jaune";
		}
		else if(gameManagerscript.nombre_de_joueur == 2) {
			color = "Vert";
		}
		GameObject[] enemiesF = GameObject.FindGameObjectsWithTag("Fighter" + color);
		GameObject go;
		// A tier is searched only if the one before it is empty, and the target is drawn uniformly
		// from the tier found. The integer Random.Range excludes its upper bound, so the index
		// stays within the array.
		if (enemiesF.Length > 0) {
			modChasse = true;
			go = enemiesF[UnityEngine.Random.Range(0, enemiesF.Length)];
		}
		else {
			GameObject[] enemiesI = GameObject.FindGameObjectsWithTag("Interceptor" + color);
			if (enemiesI.Length > 0) {
				modChasse = true;
				go = enemiesI[UnityEngine.Random.Range(0, enemiesI.Length)];
			}
			else {
				GameObject[] enemiesB = GameObject.FindGameObjectsWithTag("Bomber" + color);
				if (enemiesB.Length > 0) {
					modChasse = true;
					go = enemiesB[UnityEngine.Random.Range(0, enemiesB.Length)];
				}
				else {
					GameObject[] enemiesM = GameObject.FindGameObjectsWithTag("Mothership" + color);
					if (enemiesM.Length > 0) {
						modChasse = true;
						go = enemiesM[UnityEngine.Random.Range(0, enemiesM.Length)];
					}
					else {
						// No candidate in any tier: hunt mode is cleared, redirection is reset and
						// null is returned.
						modChasse = false;
						redirection = redirectionStandard;
						go = null;
                    }
                }
            }
        }
        return go;
	}
	public virtual void Main ()
	{
	}
}
