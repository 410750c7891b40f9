/*
 * Blue interceptor that chooses one enemy at spawn, faces it and then flies straight, turning back
 * at the edges of the main camera's view. Start fetches the game manager and, in four-player
 * games, the interface script, then calls FindTarget, which reads both. FindTarget tries bombers
 * first, then interceptors, then motherships of the chosen color, picking at random within the
 * first non-empty group. Enemy fighters are never chosen. Update keeps the heading set at spawn
 * and only reverses it at screen edges.
 */
using UnityEngine;

[System.Serializable]
public class InterceptorBleu : MonoBehaviour {
			//Variables
	public int defense;
	public float speedStandard;
	public float redirectionStandard;
	public GameObject explosion;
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
	public Interface_J4_4P_Script interfacescript;
	[HideInInspector]
	public GameManagerBleuScript gameManagerscript;
	
    public virtual void Awake()
    {
        // Cached in Awake so Start can call LookAt on it.
        myTransform = gameObject.transform;
    }
    public virtual void Start()
    {
        this.modChasse = false;
        gameManagerscript = (GameManagerBleuScript)GameObject.Find("Game Manager").GetComponent(typeof(GameManagerBleuScript));
        if (gameManagerscript.nombre_de_joueur == 4)
            interfacescript = (Interface_J4_4P_Script)GameObject.Find("InterfaceJ4").GetComponent(typeof(Interface_J4_4P_Script));
        // Called after both script references are fetched, since FindTarget reads the player count
        // and colortarget.
        target = FindTarget();
        // Speed lies between speedStandard and twice that. For example, a speedStandard of 40
        // gives 40 to 80.
        speed = Random.value * speedStandard + speedStandard;
        redirection = redirectionStandard;
        if (target != null)
        {
            targetTransform = target.transform;
            myTransform.LookAt(targetTransform);
        }
    }
    public virtual void Update()
    {
        // Only the first out-of-view edge found in this else-if chain is handled each frame.
        Vector3 screenPos = Camera.main.WorldToScreenPoint(myTransform.position);
        if (screenPos.x > Camera.main.pixelWidth)
        {
            // The interceptor reverses about world Y, then is pinned to the crossed edge at its
            // current depth.
            myTransform.Rotate(new Vector3(0f, 180f, 0f), Space.World);
            screenPos.x = Camera.main.pixelWidth;
            myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);

        }
        else if (screenPos.x < 0)
        {
            myTransform.Rotate(new Vector3(0f, 180f, 0f), Space.World);
            screenPos.x = 0;
            myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
        }
        else if (screenPos.y < 0)
        {
            myTransform.Rotate(new Vector3(0f, 180f, 0f), Space.World);
            screenPos.y = 0;
            myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
        }
        else if (screenPos.y > Camera.main.pixelHeight)
        {
            myTransform.Rotate(new Vector3(0f, 180f, 0f), Space.World);
            screenPos.y = Camera.main.pixelHeight;
            myTransform.position = Camera.main.ScreenToWorldPoint(screenPos);
        }
        // Forward motion in local space at a constant speed.
        myTransform.Translate(new Vector3(0, 0, 1) * UnityEngine.Time.deltaTime * speed, Space.Self);
    }

    public virtual GameObject FindTarget()
    {
        /* chercher la target de couleur différente */
        string cible = null;
        // cible stays null outside four-player games or for an unknown color, leaving bare tags
        // such as "Bomber".
        if (gameManagerscript.nombre_de_joueur == 4)
        {
            if (interfacescript.colortarget == "red")
                cible = "Rouge";
            else if (interfacescript.colortarget == "green")
                cible = "Vert";
            else if (interfacescript.colortarget == "yellow")
                cible = "Jaune";
            else if (interfacescript.colortarget == "blue")
                cible = "Bleu";
        }

        /* chercher la target de couleur différente */
        GameObject[] targetsBombers = GameObject.FindGameObjectsWithTag("Bomber" + cible);
        // Each later group is searched only when the earlier ones are empty.
        if (targetsBombers.Length > 0)
        {
            modChasse = true;
            // The int Random.Range excludes Length, so every element can be drawn.
            return targetsBombers[Random.Range(0, targetsBombers.Length)];
        }
        else
        {
            GameObject[] targetsInterceptors = GameObject.FindGameObjectsWithTag("Interceptor" + cible);
            if (targetsInterceptors.Length > 0)
            {
                modChasse = true;
                return targetsInterceptors[Random.Range(0, targetsInterceptors.Length)];
            }
            else
            {
                GameObject[] targetsMothership = GameObject.FindGameObjectsWithTag("Mothership" + cible);
                if (targetsMothership.Length > 0)
                {
                    modChasse = true;
                    return targetsMothership[Random.Range(0, targetsMothership.Length)];

                }
                else
                {
                    // Nothing found: modChasse false, redirection back to redirectionStandard,
                    // null returned.
                    modChasse = false;
                    redirection = redirectionStandard;
                    return null;
                }
            }
        }
    }
}
