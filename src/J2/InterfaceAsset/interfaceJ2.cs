/*
 * Runs the red player's mouse-driven command panel: it builds up a resource pool, spends it on
 * ships spawned below the red mothership or on skills, and shows the results as digit textures and
 * GUI labels. Start must run before Update, because it finds the interface camera and projects the
 * text anchors that the raycast and OnGUI rely on. Update starts a new Production coroutine each
 * time the previous one finishes, so income arrives one tick at a time. Each left click becomes a
 * raycast whose hit collider tag chooses the purchase. Most state sits in public static fields, so
 * every instance shares it and other scripts can see it.
 */
using UnityEngine;
using System.Collections;

public class interfaceJ2 : MonoBehaviour {

    // Mes images spéciales que j'assigne dans le menu unity.
    public Texture texture_0;
    public Texture texture_1;
    public Texture texture_2;
    public Texture texture_3;
    public Texture texture_4;
    public Texture texture_5;
    public Texture texture_6;
    public Texture texture_7;
    public Texture texture_8;
    public Texture texture_9;

    //Variables qui révoit les prefab du vaisseau du camp rouge.
    public GameObject ship1;
    public GameObject ship2;
    public GameObject ship3;
    public GameObject ship4;

    // Mes variables pour les trois modes
    [System.NonSerialized] public static int FIGHTER_R;
    /// <summary>
    /// The four static ship counters go up by one for each ship bought in Update, and
    /// checkNbFighter displays them. Start never resets them, so they keep their values for as long
    /// as the static fields live.
    /// </summary>
    [System.NonSerialized] public static int BOMBER_R;
    [System.NonSerialized] public static int INTERCEPTOR_R;
    [System.NonSerialized] public static int CRUISER_R;

    // Vérifier si on peut construire les vaisseaux
    public bool usine;

    // Savoir le nom du boutton sur lequel on clique
    public object ship1_btnTag;
    public object ship2_btnTag;
    public object ship3_btnTag;
    public object ship4_btnTag;

    public object skill1_btnTag;
    public object skill2_btnTag;
    public object skill3_btnTag;
    public object skill4_btnTag;

    // Variables pour les skills
    public int repair;
    /// <summary>
    /// These inspector values are copied into boostAttaque and boostDefense while the matching
    /// skill is active. repair is the shield amount the first skill adds.
    /// </summary>
    public int boostAtt;
    public int boostDef;

    /// <summary>
    /// These multipliers stay at 1 except during a boost window. Start sets them to 1, and the
    /// timer coroutines set them back to 1 ten seconds after the last purchase.
    /// </summary>
    [System.NonSerialized] public static int boostAttaque;
    [System.NonSerialized] public static int boostDefense;
    [System.NonSerialized] public static int levelMothership;

    // Modes de jeu
    [System.NonSerialized] public static bool modeDefensif;
    [System.NonSerialized] public static bool modeOffensif;
    /// <summary>
    /// production starts at 250 and grows in Production up to 1000. Every purchase checks first
    /// that production covers the cost, so this class never drives it below 0 or above 1000.
    /// </summary>
    [System.NonSerialized] public static int production;

    /// <summary>
    /// The mothership is looked up by name on every frame, so ships spawn at its current position.
    /// </summary>
    private GameObject mothership;

    /// <summary>
    /// This flag is true when no Production coroutine is pending. Update clears it before starting
    /// one and Production sets it back, so at most one income tick is waiting at any time.
    /// </summary>
    private bool augmentation;

    // Position de la vie & du boost pour l'afficher avec l'interface
    private Vector3 textHealth;
    private Vector3 textShield;
    private Vector3 textProd;
    /// <summary>
    /// This camera projects the text anchors in Start and casts rays from mouse clicks in Update.
    /// </summary>
    private GameObject cameraInterface;

	// Initialisation de notre code
	public virtual void Start () {

        // On peut construire le bandeau d'accès (usine) par défault
        usine = true;

        // On déimplique les constructeurs par défault
        boostAttaque = 1;
        boostDefense = 1;
        levelMothership = 1;

        // Les ressources que l'on commence par 250
        production = 250;
        
        // On met le mode défensif par défault
        modeDefensif = true;
        modeOffensif = false;

        // Pour la gestion de la réssource
        augmentation = true;

        // On se sert de la camera de l'interface
        cameraInterface = GameObject.Find("CameraJ2");

        // Position des textes 
        textHealth = cameraInterface.camera.WorldToScreenPoint(GameObject.Find("InterfaceJ2/Health").transform.position);
        // Each anchor's world position is projected only once, here. OnGUI places the labels where
        // the anchors were at start, even if the anchors or the camera move later.
        textShield = cameraInterface.camera.WorldToScreenPoint(GameObject.Find("InterfaceJ2/Shield").transform.position);
        textProd = cameraInterface.camera.WorldToScreenPoint(GameObject.Find("InterfaceJ2/Prod").transform.position);



        //Touche atachement pour les vaisseaux
        ship1_btnTag = GameObject.FindWithTag("ship1");
        ship2_btnTag = GameObject.FindWithTag("ship2");
        ship3_btnTag = GameObject.FindWithTag("ship3");
        ship4_btnTag = GameObject.FindWithTag("ship4");

        //Touche atachement pour les skills
        skill1_btnTag = GameObject.FindWithTag("skill1");
        skill2_btnTag = GameObject.FindWithTag("skill2");
        skill3_btnTag = GameObject.FindWithTag("skill3");
        skill4_btnTag = GameObject.FindWithTag("skill4");

	    
	}
	
    // Gêre les ressources du joueur
    public virtual IEnumerator Production()
    {
        // Each tick waits at least 0.05 seconds and then adds levelMothership. At level 1 that
        // gives at most about 20 points per second, and each skill4 purchase adds one more point
        // per tick.
        yield return new WaitForSeconds(0.05f);
        production = production + (1 * levelMothership);
        
        // Ressource max que l'on peut obtenir
        if(production >= 1000)
        {
            // Clamp example: at level 3 with 998 points, the tick gives 1001, which is cut to
            // 1000.
            production = 1000;
        }

        // Setting the flag back lets Update start the next tick; without it, income would stop
        // after a single tick.
        augmentation = true;
    }

	// Update is called once per frame (heart of our code)
	public virtual void Update () {

        // The digit displays refresh at the start of each frame, before any purchase made in that
        // frame, so a new ship appears on the counters one frame later.
        checkNbFighter();	

        // Vérification de la ship du camp rouge
        mothership = GameObject.Find("MothershipRouge");

        // Augmentation de la ressource
        if (augmentation == true)
        {

            // The flag is cleared before the coroutine starts, so the frames that follow don't
            // start extra coroutines while this one waits.
            augmentation = false;
            StartCoroutine(Production());

        }

        if(Input.GetMouseButtonDown(0))
        {
            // Réalisations du clique
            Ray rayon = cameraInterface.camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit infoTouche;

            // Only the first collider on the ray counts, and a click that hits nothing does
            // nothing.
            if(Physics.Raycast(rayon, out infoTouche))
            {   
                // Nos déifinitions de type déaction
                if(infoTouche.collider.tag == "ship1rouge")
                {
                    // A ship button spends its cost (50, 100, 150 or 350) only if production
                    // covers it; otherwise the click is silently ignored. Fighters, interceptors
                    // and bombers spawn 5 units below the mothership.
                    if(production >= 50)
                    {
                        production -= 50;

                        // Creation de la ship
                        Instantiate(ship1, new Vector3(mothership.transform.position.x, mothership.transform.position.y - 5, mothership.transform.position.z), ship1.transform.rotation);

                        // Statistique pour la fin du jeu           
                        FIGHTER_R = FIGHTER_R + 1;
                        // As well as the counter shown on the digits, the end-of-game total in
                        // Statistiques is raised.
                        Statistiques.FIGHTER_R_DONE = Statistiques.FIGHTER_R_DONE + 1;

                    }
                }
                else if(infoTouche.collider.tag == "ship2rouge")
                {
                    // This second ship button counts toward INTERCEPTOR_R, while the third one
                    // counts toward BOMBER_R.
                    if(production >= 100)
                    {
                        production -= 100;

                        // Creation de la ship
                        Instantiate(ship2, new Vector3(mothership.transform.position.x, mothership.transform.position.y - 5, mothership.transform.position.z), ship2.transform.rotation);
                        
                        // Statistique pour la fin du jeu
                        INTERCEPTOR_R = INTERCEPTOR_R + 1;
                        Statistiques.INTERCEPTOR_R_DONE = Statistiques.INTERCEPTOR_R_DONE + 1;

                    }
                }
                else if(infoTouche.collider.tag == "ship3rouge")
                {
                    if(production >= 150)
                    {
                        production -= 150;

                        // Creation de la ship
                        Instantiate(ship3, new Vector3(mothership.transform.position.x, mothership.transform.position.y - 5, mothership.transform.position.z), ship3.transform.rotation);
                        
                        // Statistique pour la fin du jeu
                        BOMBER_R = BOMBER_R + 1;
                        Statistiques.BOMBER_R_DONE = Statistiques.BOMBER_R_DONE + 1;

                    }
                }
                else if(infoTouche.collider.tag == "ship4rouge")
                {
                    if(production >= 350)
                    {
                        // The fourth ship spawns only 1.5 units below the mothership instead of 5.
                        production -= 350;

                        // Creation de la ship
                        Instantiate(ship4, new Vector3(mothership.transform.position.x, mothership.transform.position.y - 1.5f, mothership.transform.position.z), ship4.transform.rotation);

                        // Statistique pour la fin du jeu
                        CRUISER_R = CRUISER_R + 1;
                        Statistiques.CRUISER_R_DONE = Statistiques.CRUISER_R_DONE + 1;

                    }
                }
                else if (infoTouche.collider.tag == "skill1rouge")
                {

                    // The repair can only be bought while the shield is below 100. The 75 points
                    // are taken first, then repair is added and the result clamped: for example, a
                    // shield of 90 with a repair of 25 gives 115, which is stored as 100.
                    if(production >= 75 && MothershipRouge.bouclier < 100)
                    {

                        production -= 75;

                        // Vérifi si le bouclier est au maximum
                        if(MothershipRouge.bouclier <= 100) 
                        {

                            // On boost le bouclier
                            MothershipRouge.bouclier = MothershipRouge.bouclier + repair;
                            
                            // Vérification
                            if(MothershipRouge.bouclier >= 100)
                            {
                        
                                MothershipRouge.bouclier = 100;
    
                            }

                        }
                    }
                }
                else if (infoTouche.collider.tag == "skill2rouge")
                {

                    if(production >= 100)
                    {

                        production -= 100;

                        // Boost
                        boostAttaque = boostAtt;
                        // Stopping by name before restarting means a second purchase during a
                        // boost restarts the ten-second window, rather than letting the earlier
                        // timer end the new boost early. Start and stop both use the string form,
                        // which StopCoroutine needs to find a coroutine by name.
                        StopCoroutine("TimeBoostAtt");
                        StartCoroutine("TimeBoostAtt");

                    }

                }
                else if (infoTouche.collider.tag == "skill3rouge")
                {

                    if(production >= 100)
                    {

                        production -= 100;
                        
                        // Boost
                        boostDefense = boostDef;
                        // The defense boost uses the same restart pattern as the attack boost.
                        StopCoroutine("TimeBoostDef");
                        StartCoroutine("TimeBoostDef");

                    }

                }
                else if (infoTouche.collider.tag == "skill4rouge")
                {

                    // This skill costs 200 and raises levelMothership with no upper limit, which
                    // adds one point to every later Production tick.
                    if(production >= 200)
                    {

                        production -= 200;
                       
                        // Boost sur la Mothership 
                        levelMothership = levelMothership + 1;

                    }

                }
                else if (infoTouche.collider.tag == "usine_btnrouge")
                {

                    // On se met en mode déensif que l'on peut construire les vaisseaux
                    modeDefensif = true;
                    // This class sets the two mode flags as a pair, so from Start onward exactly
                    // one of them is true.
                    modeOffensif = false;
    
                }
                else if(infoTouche.collider.tag == "skill_btnrouge")
                {

                    // On se met en mode offensif car on ne peut plus construire les vaissaeaux
                    modeDefensif = false;
                    modeOffensif = true;
                }
            }            
        }
	}

    /// <summary>
    /// Splits each static counter into tens and units, then passes them to changeTexture together
    /// with the matching pair of display objects, which are found by name on every call. Example:
    /// with FIGHTER_R at 27, integer division gives d = 2 and u = 27 − 20 = 7.
    /// </summary>
    public virtual void checkNbFighter()
    {

        // Compteur de l'unité
        GameObject unite = GameObject.Find("Fighter_R_unite");
        GameObject dizaine = GameObject.Find("Fighter_R_dizaine");

        // The division is integer division and happens before Mathf.Floor, so Floor only turns the
        // result into a float.
        float d = Mathf.Floor(FIGHTER_R / 10);
        float u = FIGHTER_R - (d * 10);
          
        changeTexture((int)d, (int)u, dizaine, unite);

        GameObject unite_I = GameObject.Find("Interceptor_R_unite");
        GameObject dizaine_I = GameObject.Find("Interceptor_R_dizaine");

        float d_I = Mathf.Floor(INTERCEPTOR_R / 10);
        float u_I = INTERCEPTOR_R - (d_I * 10);
          
        changeTexture((int)d_I, (int)u_I, dizaine_I, unite_I);

        GameObject unit_B = GameObject.Find("Bomber_R_unite");
        GameObject dizaine_B = GameObject.Find("Bomber_R_dizaine");

        float d_B = Mathf.Floor(BOMBER_R / 10);
        float u_B = BOMBER_R - (d_B * 10);
          
        changeTexture((int)d_B, (int)u_B, dizaine_B, unit_B);

        GameObject unit_C = GameObject.Find("Cruiser_R_unite");
        GameObject dizaine_C = GameObject.Find("Cruiser_R_dizaine");

        float d_C = Mathf.Floor(CRUISER_R / 10);
        float u_C = CRUISER_R - (d_C * 10);
          
        changeTexture((int)d_C, (int)u_C, dizaine_C, unit_C);
    }

    /// <summary>
    /// Sets the main texture of each display object to the texture field whose suffix equals the
    /// digit. A value outside 0 to 9, such as a tens digit of 10 once a counter reaches 100,
    /// matches no case and leaves that object's texture unchanged.
    /// </summary>
    public virtual void changeTexture(int dizaine, int unite, GameObject go_dizaine, GameObject go_unite)
    {

        switch(dizaine)
        {
            case 0:
                go_dizaine.renderer.material.SetTexture("_MainTex", texture_0);
                break;
            case 1:
                go_dizaine.renderer.material.SetTexture("_MainTex", texture_1);
                break;
            case 2:
                go_dizaine.renderer.material.SetTexture("_MainTex", texture_2);
                break;
            case 3:
                go_dizaine.renderer.material.SetTexture("_MainTex", texture_3);
                break;
            case 4:
                go_dizaine.renderer.material.SetTexture("_MainTex", texture_4);
                break;
            case 5:
                go_dizaine.renderer.material.SetTexture("_MainTex", texture_5);
                break;
            case 6:
                go_dizaine.renderer.material.SetTexture("_MainTex", texture_6);
                break;
            case 7:
                go_dizaine.renderer.material.SetTexture("_MainTex", texture_7);
                break;
            case 8:
                go_dizaine.renderer.material.SetTexture("_MainTex", texture_8);
                break;
            case 9:
                go_dizaine.renderer.material.SetTexture("_MainTex", texture_9);
                break;
        }

        switch(unite)
        {
            case 0:
                go_unite.renderer.material.SetTexture("_MainTex", texture_0);
                break;
            case 1:
                go_unite.renderer.material.SetTexture("_MainTex", texture_1);
                break;
            case 2:
                go_unite.renderer.material.SetTexture("_MainTex", texture_2);
                break;
            case 3:
                go_unite.renderer.material.SetTexture("_MainTex", texture_3);
                break;
            case 4:
                go_unite.renderer.material.SetTexture("_MainTex", texture_4);
                break;
            case 5:
                go_unite.renderer.material.SetTexture("_MainTex", texture_5);
                break;
            case 6:
                go_unite.renderer.material.SetTexture("_MainTex", texture_6);
                break;
            case 7:
                go_unite.renderer.material.SetTexture("_MainTex", texture_7);
                break;
            case 8:
                go_unite.renderer.material.SetTexture("_MainTex", texture_8);
                break;
            case 9:
                go_unite.renderer.material.SetTexture("_MainTex", texture_9);
                break;
        }

    }

    // Nos textes étant tourné de 90 degré sur l'axe Y, nous devons le tourner en sens inverse
    public virtual void OnGUI()
    {          
        // The anchors are screen points whose y grows upward, while GUI coordinates grow downward,
        // which is why each position uses Screen.height minus y.
        GUI.color = Color.white;
        
        // Saving the matrix lets each label turn 90 degrees about its own anchor. Restoring it
        // before the next rotation keeps the rotations from adding up.
        Matrix4x4 backup = GUI.matrix;

        GUIUtility.RotateAroundPivot(90, new Vector2(textProd.x, Screen.height - textProd.y));
        // The production label sits 10 pixels above its anchor, while the health and shield labels
        // sit 25 pixels above theirs.
        GUI.Label(new Rect(textProd.x, (Screen.height - textProd.y) - 10, 400, 25), "Prod : " + production + " pts");
        
        GUI.matrix = backup;
        GUIUtility.RotateAroundPivot(90, new Vector2(textHealth.x, Screen.height - textHealth.y));
        GUI.Label(new Rect(textHealth.x, (Screen.height - textHealth.y) - 25, 400, 25), "Health : " + MothershipRouge.defense + " PV");
        
        GUI.matrix = backup;
        GUIUtility.RotateAroundPivot(90, new Vector2(textShield.x, Screen.height - textShield.y));
        GUI.Label(new Rect(textShield.x, (Screen.height - textShield.y) - 25, 400, 25), "Shield : " + MothershipRouge.bouclier + " %");
    }

    // Boost pendant 10 secondes
    public virtual IEnumerator TimeBoostAtt()
    {
        // Waits ten seconds and then resets the multiplier. If a newer purchase stops this
        // coroutine, its reset never runs, and the restarted coroutine resets it instead.
        yield return new WaitForSeconds(10);
        boostAttaque = 1;     
    }

    public virtual IEnumerator TimeBoostDef()
    {
        // Works the same way as TimeBoostAtt, but for boostDefense.
        yield return new WaitForSeconds(10);
        boostDefense = 1; 
    }
}
