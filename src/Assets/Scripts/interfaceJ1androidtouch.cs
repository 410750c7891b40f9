/*
 * Runs the green player's touch interface. A coroutine adds production every 0.05 seconds up to
 * 500. Touch releases on ship buttons spend it to spawn ships at the green mothership, and a touch
 * on the mothership spends 100 to launch a nuclear missile. Ship counts, production and mode flags
 * are public statics reset in Start, and checkNbFighter recomputes the ship total from them each
 * frame to enforce max_vaisseaux. Each frame, button alpha shows which ships are affordable, and
 * all of this runs only while Time.timeScale is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class interfaceJ1androidtouch : MonoBehaviour {

	

	public GameObject ship1;
	public GameObject ship2;
	public GameObject ship3;
	public GameObject nuclear_missile;

	/// <summary>
	/// Counts of green ships by type, incremented here on each spawn and summed by checkNbFighter;
	/// CRUISER is not incremented here but still counts toward the total.
	/// </summary>
	[System.NonSerialized]
	public static int FIGHTER;
	[System.NonSerialized]
	public static int BOMBER;
	[System.NonSerialized]
	public static int INTERCEPTOR;
	[System.NonSerialized]
	public static int CRUISER;

	/// <summary>
	/// Production added per 0.05 second tick; at level 1 this gives about 20 per second.
	/// </summary>
	[System.NonSerialized]
	public static int levelMothership;

	[System.NonSerialized]
	public static bool modeDefensif;
	[System.NonSerialized]
	public static bool modeOffensif;

	[System.NonSerialized]
	public static float Vitesse_MV;

	public bool usine;

	public int repair;

	/// <summary>
	/// Green player's spendable resource, starting at 125 and clamped to 500.
	/// </summary>
	[System.NonSerialized]
	public static float production;
	
	
	private GameObject mothership;
	/// <summary>
	/// Lets only one production tick be pending at a time; Production sets it back to true when it
	/// finishes.
	/// </summary>
	private bool augmentation;
	private float prod;
	
	
	[UnityEngine.HideInInspector]
	public GameObject ship1_btnTag;
	[UnityEngine.HideInInspector]
	public GameObject ship2_btnTag;
	[UnityEngine.HideInInspector]
	public GameObject ship3_btnTag;
	[UnityEngine.HideInInspector]
	public GameObject skill1_btnTag;
	[UnityEngine.HideInInspector]
	public GameObject skill2_btnTag;
	
	
	private Vector3 textHealth;
	private Vector3 textShield;
	private Vector3 textProd;
	
	
	private GameObject cameraInterface;
	private GameObject MainCamera;

	private bool mothershipfocused;
	
	/// <summary>
	/// Limit on green ships, checked before each ship purchase but not before the missile.
	/// </summary>
	public int max_vaisseaux;
	private int nb_vaisseaux_vert;
	
	private GameObject infosbouclier;


	private TextMesh popVerte;
	private TextMesh prod_Vert;
	
	private Transform mothershipTransform;
	
	private DeplacementMothershipScript mothershipmovescript;
	
	/// <summary>
	/// Statics are reset here so a reloaded scene starts from the same totals; the lookups below
	/// need these exact object names and tags.
	/// </summary>
	void Start () {
		
		FIGHTER = 0;
		BOMBER = 0;
		INTERCEPTOR = 0;

		CRUISER = 0;

		nb_vaisseaux_vert = 0;
		
		Vitesse_MV = 40;
		
		mothershipfocused = false;
		
		usine = true;
		
		levelMothership = 1;
		production = 125;
		
		modeDefensif = true;
		modeOffensif = false;
		
		augmentation = true;
		
		MainCamera = GameObject.Find("MainCamera");
		
		textHealth = MainCamera.camera.WorldToScreenPoint(GameObject.Find("MothershipVert/Jauges/Health").transform.position);
		textShield = MainCamera.camera.WorldToScreenPoint(GameObject.Find("MothershipVert/Jauges/Shield").transform.position);
		textProd = MainCamera.camera.WorldToScreenPoint(GameObject.Find("InterfaceJ1/Prod").transform.position);
		
		mothership = GameObject.Find("MothershipVert");
		mothershipTransform = mothership.transform;
		
		infosbouclier = GameObject.Find("Text_Vert_1");
		
		popVerte = GameObject.Find("Population_Verte").GetComponent(typeof(TextMesh)) as TextMesh;
		
		prod_Vert = GameObject.Find("Prod_j1").GetComponent(typeof(TextMesh)) as TextMesh;
		

		ship1_btnTag = GameObject.FindWithTag("ship1");
		ship2_btnTag = GameObject.FindWithTag("ship2");
		ship3_btnTag = GameObject.FindWithTag("ship3");
		skill1_btnTag = GameObject.FindWithTag("skill1");
		skill2_btnTag = GameObject.FindWithTag("skill2");
		
		mothershipmovescript = GameObject.Find("PlateauJeu1v1").GetComponent(typeof(DeplacementMothershipScript)) as DeplacementMothershipScript;
		
		
	}
	
	void Update () {
		
		
		if(Time.timeScale == 1){
			
			// Refreshes the total before touches so the cap checks below use the current counts.
			checkNbFighter();
			
			
			
			if(augmentation == true){
				augmentation = false;
				StartCoroutine(Production());
			}
			
			for(var i = 0; i < Input.touchCount; i++) {


				
				Ray ray = MainCamera.camera.ScreenPointToRay(Input.GetTouch(i).position); // on convertit la position 2D du doigt en une position dans le monde par exemple 
				RaycastHit hit = new RaycastHit();
				
				// Purchases happen on touch release, and the ray has no distance limit.
				if (Input.GetTouch(i).phase == TouchPhase.Ended && Physics.Raycast(ray,out hit, Mathf.Infinity)){
					
					var estActive = infosbouclier.renderer.enabled;
					
					
					
					if(hit.collider.tag == "ship1"){  
						
						// Example: with production 120 and 9 of 10 ships, a fighter is bought and
						// 70 remains; with 10 of 10 nothing happens and nothing is spent.
						if(production >= 50 && nb_vaisseaux_vert < max_vaisseaux){
							
							
							// Hides the shield info text on the first purchase after it was shown.
							if(estActive == true)infosbouclier.renderer.enabled = false;
							production -= 50;
							
							StartCoroutine(whiteBtns(hit.collider.gameObject, 50));
							
							Instantiate(ship1,mothershipTransform.position,ship1.transform.rotation);
							FIGHTER++;
							
							Statistiques.FIGHTER_DONE +=1;
						}
					}
					else if(hit.collider.tag == "ship2"){
						
						if(production >= 100 && nb_vaisseaux_vert < max_vaisseaux){
							
							if(estActive == true)infosbouclier.renderer.enabled = false;
							production -= 100;
							
							StartCoroutine(whiteBtns(hit.collider.gameObject, 100));
							
							Instantiate(ship2,mothershipTransform.position,ship2.transform.rotation);
							INTERCEPTOR++;
							
							Statistiques.INTERCEPTOR_DONE +=1;
						}
					}else if(hit.collider.tag == "ship3"){
						
						if(production >= 150 && nb_vaisseaux_vert < max_vaisseaux){
							
							if(estActive == true)infosbouclier.renderer.enabled = false;
							production -= 150;
							
							StartCoroutine(whiteBtns(hit.collider.gameObject, 150));
							
							Instantiate(ship3,mothershipTransform.position,ship3.transform.rotation);
							BOMBER++;
							
							Statistiques.BOMBER_DONE +=1;
						}
					}else if(hit.collider.tag == "MothershipVert"){
						
						// Clears the focus flag before the cost check, so it is cleared even when
						// production is short.
						mothershipmovescript.mothershipvertfocused=false;
						
						if(production >= 100){
							
							production -= 100;
							
							Instantiate(nuclear_missile,mothershipTransform.position,mothershipTransform.rotation);
							
						}
						
						
					}
				}
				
				
			}
			
			eclairageBoutons();
			
		}
		
	}
	
	/// <summary>
	/// Each tick adds levelMothership and clamps at 500: at 498 with level 3, 501 is at least 500,
	/// so production becomes 500. It then updates the display and re-arms Update, which starts the
	/// next tick, so ticks come about every 0.05 seconds plus frame delay.
	/// </summary>
	public IEnumerator Production()
	{

		yield return new WaitForSeconds(0.05f);
		
		if(production + levelMothership >= 500) production = 500;
		else production += 1 * levelMothership;
		
		prod_Vert.text =""+production+"";
		augmentation = true;
	}
	
	/// <summary>
	/// Called every frame: each ship button gets alpha 0.2 when production is below its cost (50,
	/// 100, 150) and alpha 1 otherwise, ignoring the ship cap.
	/// </summary>
	public void eclairageBoutons(){
		
		if(production < 50){
			var couleur = ship1_btnTag.renderer.material.color;
			couleur.a = 0.2f;
			ship1_btnTag.renderer.material.color = couleur;
			
			
		}else{
			
			var couleur = ship1_btnTag.renderer.material.color;
			couleur.a = 1;
			ship1_btnTag.renderer.material.color = couleur;
		}
		if(production < 100){
			var couleur = ship2_btnTag.renderer.material.color;
			couleur.a = 0.2f;
			ship2_btnTag.renderer.material.color = couleur;
		}else{
			
			var couleur = ship2_btnTag.renderer.material.color;
			couleur.a = 1;
			ship2_btnTag.renderer.material.color = couleur;
		}
		if(production < 150){
			var couleur = ship3_btnTag.renderer.material.color;
			couleur.a = 0.2f;
			ship3_btnTag.renderer.material.color = couleur;
		}else{
			
			var couleur = ship3_btnTag.renderer.material.color;
			couleur.a = 1;
			ship3_btnTag.renderer.material.color = couleur;
		}
		
	}
	
	
	/// <summary>
	/// Shown as, for example, "SHIPS : 7/10".
	/// </summary>
	public void checkNbFighter(){
		nb_vaisseaux_vert = FIGHTER + INTERCEPTOR + BOMBER + CRUISER;
		popVerte.text = "SHIPS : "+nb_vaisseaux_vert+"/"+max_vaisseaux+"";
	}
	
	
	/// <summary>
	/// cout is the price of the ship just bought and is compared with the production left after
	/// that purchase.
	/// </summary>
	public IEnumerator whiteBtns(GameObject cible, int cout){
		
		
		var couleur = cible.renderer.material.color;
		couleur.a = 0.5f;
		cible.renderer.material.color = couleur;
		cible.renderer.material.color = Color.gray;
		yield return new WaitForSeconds(0.001f);	
		
		if(production >= cout){
			
			var couleur1 = cible.renderer.material.color;
			couleur1.a = 1;
			cible.renderer.material.color = couleur1;
			cible.renderer.material.color = Color.white;
		}else{
			
			var couleur2 = cible.renderer.material.color;
			couleur2.a = 0.2f;
			cible.renderer.material.color = couleur2;
			cible.renderer.material.color = Color.white;
		}
	}
}
