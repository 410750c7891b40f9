using UnityEngine;
using System.Collections;

/// <summary>
/// Touch version of the red-side panel. Its statics are separate from the same-named fields in
/// interfaceJ2, so each class keeps its own production, boosts and modes.
/// </summary>
public class interfaceJ2Touch : MonoBehaviour {

    ///-/-/-----J2-ROUGE-----/-/-/\\\

    // Variables qui révoit les prefab du vaisseau du camp rouge.
    public GameObject ship1;
    public GameObject ship2;
    public GameObject ship3;
    public GameObject ship4;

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
    public int boostAtt;
    public int boostDef;

    [System.NonSerialized] public static int boostAttaque;
    [System.NonSerialized] public static int boostDefense;
    [System.NonSerialized] public static int levelMothership;

    // Modes de jeu
    [System.NonSerialized] public static bool modeDefensif;
    [System.NonSerialized] public static bool modeOffensif;
    /// <summary>
    /// Spendable points. Purchases subtract only when the balance covers the cost, and Production
    /// clamps at 1000.
    /// </summary>
    [System.NonSerialized] public static int production;

    private GameObject mothership;

    private bool augmentation;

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

        // Pour la géstion de la réssource
        augmentation = true;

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
        // Adds levelMothership points after 0.05 s, capped at 1000. Update restarts it only once
        // this resets the flag, so one tick waits at a time.
        yield return new WaitForSeconds(0.05f);
        production = production + (1 * levelMothership);
        
        // Ressource max que l'on peut obtenir
        if(production >= 1000)
        {
            production = 1000;
        }

        augmentation = true;
    }

	// Update is called once per frame
	public virtual void Update () {


        // Vérification de la ship du camp rouge
        mothership = GameObject.Find("MothershipRouge");

        // Augmentation de la ressource
        if (augmentation == true)
        {

            augmentation = false;
            StartCoroutine(Production());

        }

        // Every touch that begins this frame is raycast on its own, so several fingers can make
        // several purchases in one frame.
        for(int i = 0; i < Input.touchCount; i++)
        {
            if(Input.GetTouch(i).phase == TouchPhase.Began)
            {
                // Réalisations du clique
                Ray rayon = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                // The ray comes from Camera.main, so a camera tagged MainCamera must exist for
                // taps to register.
                RaycastHit infoTouche;

                if(Physics.Raycast(rayon, out infoTouche))
                {   

                    // Nos déifinitions de type déaction
                    if(infoTouche.collider.tag == "ship1rouge")
                    {
                        // The fighter costs 15 here. No ship counters or statistics are updated in
                        // this class.
                        if(production >= 15)
                        {
                            production -= 15;

                            // Creation de la ship
                            Instantiate(ship1, new Vector3(mothership.transform.position.x, mothership.transform.position.y - 5, mothership.transform.position.z), ship1.transform.rotation);

                        }
                    }
                    else if(infoTouche.collider.tag == "ship2rouge")
                    {
                        if(production >= 100)
                        {
                            production -= 100;

                            // Creation de la ship
                            Instantiate(ship2, new Vector3(mothership.transform.position.x, mothership.transform.position.y - 5, mothership.transform.position.z), ship2.transform.rotation);
                        
                        }
                    }
                    else if(infoTouche.collider.tag == "ship3rouge")
                    {
                        if(production >= 150)
                        {
                            production -= 150;

                            // Creation de la ship
                            Instantiate(ship3, new Vector3(mothership.transform.position.x, mothership.transform.position.y - 5, mothership.transform.position.z), ship3.transform.rotation);

                        }
                    }
                    else if(infoTouche.collider.tag == "ship4rouge")
                    {
                        if(production >= 350)
                        {
                            production -= 350;

                            // Creation de la ship
                            Instantiate(ship4, new Vector3(mothership.transform.position.x, mothership.transform.position.y - 1.5f, mothership.transform.position.z), ship4.transform.rotation);

                        }
                    }
                    else if (infoTouche.collider.tag == "skill1rouge")
                    {

                        if(production >= 75)
                        {

                            production -= 75;

                            // The repair goes to defense, the hit points, with no cap and no
                            // full-health check.
                            MothershipRouge.defense = MothershipRouge.defense + repair;

                        }
                    }
                    else if (infoTouche.collider.tag == "skill2rouge")
                    {

                        if(production >= 100)
                        {

                            production -= 100;

                            // Boost
                            boostAttaque = boostAtt;
                            // Stop-then-start by name restarts the 10-second timer on each
                            // purchase. Both calls need the string form.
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
                            StopCoroutine("TimeBoostDef");
                            StartCoroutine("TimeBoostDef");

                        }

                    }
                    else if (infoTouche.collider.tag == "skill4rouge")
                    {

                        if(production >= 200)
                        {

                            // Each level adds one point per production tick, with no upper limit
                            // here.
                            production -= 200;
                       
                            // Boost sur la Mothership 
                            levelMothership = levelMothership + 1;
                   
                        }

                    }
                    else if (infoTouche.collider.tag == "usine_btnrouge")
                    {

                        // On se met en mode déensif que l'on peut construire les vaisseaux
                        modeDefensif = true;
                        // Set as a pair, so exactly one mode is true after either button.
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
	}

    public virtual void OnGUI()
    {   

        // Fixed pixel positions, not tied to any scene object.
        GUI.Label(new Rect(250, 200, 400, 25), "Ressources : " + production + " pts");
        GUI.Label(new Rect(0, 200, 400, 25), "Mothership : " + MothershipRouge.defense + " PV");
    }

    // Boost pendant 10 secondes
    public virtual IEnumerator TimeBoostAtt()
    {
        yield return new WaitForSeconds(10);
        boostAttaque = 1;     
    }

    public virtual IEnumerator TimeBoostDef()
    {
        yield return new WaitForSeconds(10);
        boostDefense = 1; 
    }
}
