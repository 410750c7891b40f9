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
        myTransform = gameObject.transform;
    }
    public virtual void Start()
    {
        this.modChasse = false;
        gameManagerscript = (GameManagerBleuScript)GameObject.Find("Game Manager").GetComponent(typeof(GameManagerBleuScript));
        if (gameManagerscript.nombre_de_joueur == 4)
            interfacescript = (Interface_J4_4P_Script)GameObject.Find("InterfaceJ4").GetComponent(typeof(Interface_J4_4P_Script));
        target = FindTarget();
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
        Vector3 wayPointPos = Camera.main.WorldToScreenPoint(myTransform.position);
        if (wayPointPos.x > Camera.main.pixelWidth)
        {
            myTransform.Rotate(new Vector3(0f, 180f, 0f), Space.World);
            wayPointPos.x = Camera.main.pixelWidth;
            myTransform.position = Camera.main.ScreenToWorldPoint(wayPointPos);

        }
        else if (wayPointPos.x < 0)
        {
            myTransform.Rotate(new Vector3(0f, 180f, 0f), Space.World);
            wayPointPos.x = 0;
            myTransform.position = Camera.main.ScreenToWorldPoint(wayPointPos);
        }
        else if (wayPointPos.y < 0)
        {
            myTransform.Rotate(new Vector3(0f, 180f, 0f), Space.World);
            wayPointPos.y = 0;
            myTransform.position = Camera.main.ScreenToWorldPoint(wayPointPos);
        }
        else if (wayPointPos.y > Camera.main.pixelHeight)
        {
            myTransform.Rotate(new Vector3(0f, 180f, 0f), Space.World);
            wayPointPos.y = Camera.main.pixelHeight;
            myTransform.position = Camera.main.ScreenToWorldPoint(wayPointPos);
        }
        myTransform.Translate(new Vector3(0, 0, 1) * UnityEngine.Time.deltaTime * speed, Space.Self);
    }

    public virtual GameObject FindTarget()
    {
        /* chercher la target de couleur différente */
        string cible = null;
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
        GameObject[] allTarget1 = GameObject.FindGameObjectsWithTag("Bomber" + cible);
        if (allTarget1.Length > 0)
        {
            modChasse = true;
            return allTarget1[Mathf.FloorToInt(Random.value * allTarget1.Length)];
        }
        else
        {
            GameObject[] allTarget = GameObject.FindGameObjectsWithTag("Interceptor" + cible);
            if (allTarget.Length > 0)
            {
                modChasse = true;
                return allTarget[Mathf.FloorToInt(Random.value * allTarget.Length)];
            }
            else
            {
                GameObject[] allTarget2 = GameObject.FindGameObjectsWithTag("Mothership" + cible);
                if (allTarget2.Length > 0)
                {
                    modChasse = true;
                    return allTarget2[Mathf.FloorToInt(Random.value * allTarget2.Length)];

                }
                else
                {
                    modChasse = false;
                    redirection = redirectionStandard;
                    return null;
                }
            }
        }
    }
}
