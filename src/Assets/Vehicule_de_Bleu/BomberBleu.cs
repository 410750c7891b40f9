/*
 * Blue bomber that flies toward the enemy mothership of the currently chosen color and fires a
 * shot every five seconds. Start caches the three enemy motherships by object name, the game
 * manager and the four-player interface. Update checks for death, keeps one firing coroutine
 * running and, in four-player games only, steers by interfacescript.colortarget. mort swaps the
 * bomber for an explosion, deactivates it and, in a four-player game, refunds 5 production and
 * decrements BOMBER_B.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class BomberBleu : MonoBehaviour {
	
	//Variables
	public GameObject tir;
	public float speedTir;
	public int defense;
	public int Attaque;
	public float speed;
	public GameObject Explosion;
	/// <summary>
	/// Distance to the targeted mothership under which the bomber stops closing in and moves
	/// sideways instead.
	/// </summary>
	public int portebomber;
	[HideInInspector]
	public Interface_J4_4P_Script interfacescript;
	[HideInInspector]
	public GameManagerBleuScript gameManagerscript;
	bool targeted;
	/// <summary>
	/// True while an Attaquer coroutine is pending, so Update never starts a second one.
	/// </summary>
	bool fire;
	GameObject mothershipvertTargeted;
	GameObject mothershipjauneTargeted;
	GameObject mothershiprougeTargeted;
	Transform myTransform;

    public virtual void Start()
    {
        this.myTransform = gameObject.transform;
        mothershipvertTargeted = GameObject.Find("MothershipVert");
        mothershipjauneTargeted = GameObject.Find("MothershipJaune");
        mothershiprougeTargeted = GameObject.Find("MothershipRouge");
        gameManagerscript = (GameManagerBleuScript)GameObject.Find("Game Manager").GetComponent(typeof(GameManagerBleuScript));
        interfacescript = (Interface_J4_4P_Script)GameObject.Find("InterfaceJ4").GetComponent(typeof(Interface_J4_4P_Script));
        targeted = false;
        fire = false;
    }
    public virtual void Update()
    {
        // The bomber also dies when the blue mothership is flagged dead. mort deactivates the
        // object, so Update does not run it again.
        if (defense <= 0 || (gameManagerscript.gameManagerscript.mothership_bleu_dead == true))
            { mort(); return; }
        if (!fire)
        {
            fire = true;
            StartCoroutine(Attaquer());
        }

        if (gameManagerscript.nombre_de_joueur == 4)
        {
            // At portebomber or farther, the bomber advances along its facing. Closer in, it
            // slides along its local x axis while LookAt keeps it turned to the mothership, so it
            // drifts around it.
            if (interfacescript.colortarget == "green")
            {
                myTransform.LookAt(mothershipvertTargeted.transform);
                float dist = Vector3.Distance(mothershipvertTargeted.transform.position, myTransform.position);
                if (dist >= portebomber)
                    myTransform.Translate(new Vector3(0, 0, 1) * UnityEngine.Time.deltaTime * speed, Space.Self);
                else
                    myTransform.Translate(new Vector3(1, 0, 0) * UnityEngine.Time.deltaTime * speed, Space.Self);
            }
            else if (interfacescript.colortarget == "red")
            {
                myTransform.LookAt(mothershiprougeTargeted.transform);
                float dist = Vector3.Distance(mothershiprougeTargeted.transform.position, myTransform.position);
                if (dist >= portebomber)
                    myTransform.Translate(new Vector3(0, 0, 1) * UnityEngine.Time.deltaTime * speed, Space.Self);
                else
                    myTransform.Translate(new Vector3(1, 0, 0) * UnityEngine.Time.deltaTime * speed, Space.Self);
            }
            else if (interfacescript.colortarget == "yellow")
            {
                myTransform.LookAt(mothershipjauneTargeted.transform);
                float dist = Vector3.Distance(mothershipjauneTargeted.transform.position, myTransform.position);
                if (dist >= portebomber)
                    myTransform.Translate(new Vector3(0, 0, 1) * UnityEngine.Time.deltaTime * speed, Space.Self);
                else
                    myTransform.Translate(new Vector3(1, 0, 0) * UnityEngine.Time.deltaTime * speed, Space.Self);
            }
        }
    }

    public virtual IEnumerator Attaquer()
    {
        // Each coroutine fires one shot after 5 seconds. Clearing fire lets the next Update start
        // another, so shots come about every five seconds.
        yield return new WaitForSeconds(5);
        Instantiate(tir, myTransform.position, myTransform.rotation);
        fire = false;
    }
    public virtual void mort()
    {
        Instantiate(Explosion, myTransform.position, myTransform.rotation);
        // Deactivating the object also stops a pending Attaquer coroutine, so no shot is fired
        // after death.
        gameObject.SetActive(false);
        // No refund and no decrement happen when BOMBER_B is already 0.
        if (gameManagerscript.nombre_de_joueur == 4 && interfacescript.BOMBER_B != 0)
        {
            interfacescript.production += 5;
            interfacescript.BOMBER_B--;
        }
    }
}
