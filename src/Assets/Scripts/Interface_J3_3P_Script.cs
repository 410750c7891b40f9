/*
 * Runs player three's yellow HUD. While timeScale is 1, a self-restarting coroutine refills a
 * production pool, an upgrade panel slides in and out, and touches become actions. A touch ending
 * on a ship button spends production to spawn a ship at the mothership. A finger that began on the
 * mothership can drag it, fire a nuke when lifted on it, or pick a red or green target when lifted
 * on enemy objects. Upgrades raise the shield, the drag speed, the shared nuke stats or the
 * production rate. Button alpha tracks what the player can afford.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Interface_J3_3P_Script : MonoBehaviour {
	
	public GameObject ship1;
	public GameObject ship2;
	public GameObject ship3;
	public GameObject nuclear_missile;
	
	[HideInInspector]
	public GameObject ship1_btnTag;
	[HideInInspector]
	public GameObject ship2_btnTag;
	[HideInInspector]
	public GameObject ship3_btnTag;
	
	[HideInInspector]
	public int FIGHTER_J;
	[HideInInspector]
	public int BOMBER_J;
	[HideInInspector]
	public int INTERCEPTOR_J;
	
	[HideInInspector]
	public int levelMothership;
	
	[HideInInspector]
	public float Vitesse;
	
	[HideInInspector]
	public float production;
	[HideInInspector]
	public GameObject nuke_btn;
	
	private GameObject mothership;
	/// <summary>
	/// Stays false while a Production coroutine is pending, so only one refill runs at a time.
	/// </summary>
	private bool augmentation;
	private float prod;
	
	public bool usine;
	public int repair;
	public int max_vaisseaux;
	
	private GameObject cameraInterface;
	private GameObject MainCamera;
	
	private bool mothershipfocused;
	
	private int nb_vaisseaux_jaune;
	private GameObject infosbouclier;
	
	private TextMesh popJaune;
	private TextMesh prod_Jaune;
	
	private Transform mothershipTransform;
	
	/// <summary>
	/// Together these three flags form the panel state: upgradeUp false slides the panel in,
	/// upgradeDown false slides it out, and upgradewait blocks another slide-in until
	/// MaskUpgradePanel clears it.
	/// </summary>
	private bool upgradeUp;
	private bool upgradeDown;
	private bool upgradewait;
	private GameObject upgradepanel;
	
	private float Vitesse_Mothership;
	
	/// <summary>
	/// This flag and idtouchjaune tie the drag, nuke and retarget actions to the finger that began
	/// on the mothership.
	/// </summary>
	private bool mothershipjaunefocused;
	private int idtouchjaune;
	
	private ProdBarScript prodBarScript;
	
	private bool breakmove;
	private Vector3 mothershipStartpos;
	
	[HideInInspector]
	public string colortarget;
	private int error_num;
	private bool dir_deleted;
	
	private Vector3 vect_touch;
	
	public void Start () {
		breakmove = false;
		dir_deleted = true;
		colortarget = "green";
		
		GameObject.Find("InterfaceJ3/Target_buttons/Target_Vert").transform.localScale = new Vector3(31,0,31);
		GameObject.Find("InterfaceJ3/Target_buttons/Target_Rouge").transform.localScale = new Vector3(20,0,20);
		
		FIGHTER_J = 0;
		BOMBER_J= 0;
		INTERCEPTOR_J = 0;
		nb_vaisseaux_jaune = 0;
		Vitesse = 40f;
		mothershipfocused = false;
		usine = true;
		levelMothership = 1;
		production = 125;
		augmentation = true;
		
		MainCamera = GameObject.Find("MainCamera");
		
		mothership = GameObject.Find("MothershipJaune");
		mothershipTransform = mothership.transform;
		
		infosbouclier = GameObject.Find("Messages/Text_Jaune_1");
		popJaune = (TextMesh)GameObject.Find("Population_Jaune").GetComponent(typeof(TextMesh));
	  	prod_Jaune = (TextMesh)GameObject.Find("Prod_j3").GetComponent(typeof(TextMesh));
		prodBarScript = (ProdBarScript)GameObject.Find("InterfaceJ3/Prod").GetComponent(typeof(ProdBarScript));
	  	
		ship1_btnTag = GameObject.FindWithTag("ship1jaune");
	    ship2_btnTag = GameObject.FindWithTag("ship2jaune");
	    ship3_btnTag = GameObject.FindWithTag("ship3jaune");
	  	nuke_btn = GameObject.Find("MothershipJaune/Nuke_Icon");
	  	
		upgradeUp = true;
		upgradeDown = true;
		upgradewait = false;
		upgradepanel = GameObject.Find("InterfaceJ3/Upgrades");
		
		idtouchjaune = 0;
		mothershipjaunefocused = false;
		Vitesse_Mothership = 0.1f;
		
		mothershipStartpos = new Vector3(0,0,0);
		
		GameObject.Find("FeedbackDeplacement_Jaune").GetComponent<LineRenderer>().enabled = false;
		
		GameObject.Find("InterfaceJ3/Upgrades/mothershipBoost").GetComponent<SphereCollider>().enabled = false;
		GameObject.Find("InterfaceJ3/Upgrades/nukeBoost").GetComponent<SphereCollider>().enabled = false;
		GameObject.Find("InterfaceJ3/Upgrades/prodBoost").GetComponent<SphereCollider>().enabled = false;
		
	}
	
	public void Update () {
		// All HUD logic, refills included, pauses whenever timeScale is anything other than 1, for
		// example 0.
		if (Time.timeScale == 1){
			// Nombre de vaisseaux de la faction
		    checkNbFighter();
			
			// Draw direction line
			GameObject.Find("FeedbackDeplacement_Jaune").GetComponent<LineRenderer>().SetPosition(0, new Vector3(mothership.transform.position.x, mothership.transform.position.y - 20, mothership.transform.position.z));
			
			// Production re-arms this flag after its 0.05 s wait, so each tick adds
			// levelMothership roughly every 0.05 s plus one frame.
			if(augmentation == true){
				augmentation = false;
				StartCoroutine(Production());
			}
			
			///////////////////////////
			//Deplacement des boutons//
			///////////////////////////
			if(upgradeUp == false){
			   if(upgradepanel.transform.localPosition.x <= 2){
				   upgradeUp = true;
				  //collider des soutons devient actif
				  	GameObject.Find("InterfaceJ3/Upgrades/mothershipBoost").GetComponent<SphereCollider>().enabled = true;
				  	GameObject.Find("InterfaceJ3/Upgrades/nukeBoost").GetComponent<SphereCollider>().enabled = true;
					GameObject.Find("InterfaceJ3/Upgrades/prodBoost").GetComponent<SphereCollider>().enabled = true;
			   } else {
					upgradepanel.transform.Translate(Vector3.left * 100 * Time.deltaTime);
			   }
			} else if (upgradewait == false){
				// A slide-in starts only while the panel is at rest. upgradewait keeps a value
				// that stays at 1 from restarting the slide-in every frame.
				if(ChronoUpgradeScript.tempsUpgrade == 1){
					upgradewait = true;
					upgradeDown = true;
					upgradeUp = false;
				}
			}
			if(upgradeDown == false){
			   if(upgradepanel.transform.localPosition.x >= 15){
				   upgradeDown = true;
			   } else {
					upgradepanel.transform.Translate(Vector3.right * 100 * Time.deltaTime);
			   }
			}
			
			// ! MOBILE -----------------------------------------------------------------------
			for(int i = 0; i < Input.touchCount; i++) {
				Ray ray = MainCamera.camera.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit hit = new RaycastHit();
				
				// Détection du doigt qui touche l'écran
				if(Input.GetTouch(i).phase == TouchPhase.Began){
					if(Physics.Raycast(ray, out hit, Mathf.Infinity)){
						if(hit.collider.tag == "MothershipJaune"){
							breakmove = true;
							mothershipStartpos = mothershipTransform.position;
							mothershipjaunefocused = true;
							idtouchjaune = Input.GetTouch(i).fingerId;
						}
					}
				}
				// Doigt qui lâche l'écran
				if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled){
					// On release, one action is chosen by the hit tag in else-if order, so a
					// single touch triggers at most one purchase, upgrade or retarget.
					if(Physics.Raycast(ray, out hit, Mathf.Infinity)){
						// Tableau de bord joueur
						bool vis = infosbouclier.activeSelf;
					  	// ship 1
						if (hit.collider.tag == "ship1jaune"){
							// A purchase needs both the cost and a free slot. For example,
							// production 120 with 3 of 10 ships allows a fighter and leaves 70.
							if(production >= 50 && nb_vaisseaux_jaune < max_vaisseaux){
								// Son
								Camera.main.audio.Play();
								// Cache le message d'alerte
								if(vis == true){
									infosbouclier.SetActive(false);
								}
								production = production - 50;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 50));
								Instantiate(ship1, mothershipTransform.position, ship1.transform.rotation);
								FIGHTER_J++;
							}
						
						// ship 2
						} else if (hit.collider.tag == "ship2jaune"){
							if(production >= 100 && nb_vaisseaux_jaune < max_vaisseaux){
								// Son
								Camera.main.audio.Play();
								// Cache le message d'alerte
								if(vis == true){
									infosbouclier.SetActive(false);
								}
								production = production - 100;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 100));
								Instantiate(ship2, mothershipTransform.position, ship2.transform.rotation);
								INTERCEPTOR_J++;
							}
						
						// ship 3
						} else if (hit.collider.tag == "ship3jaune"){
							if(production >= 150 && nb_vaisseaux_jaune < max_vaisseaux){
								// Son
								Camera.main.audio.Play();
								// Cache le message d'alerte
								if(vis == true){
									infosbouclier.SetActive(false);
								}
								production = production - 150;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 150));
								Instantiate(ship3, mothershipTransform.position, mothershipTransform.transform.rotation);
								BOMBER_J++;
							}
						
						// Mother ship 1
						} else if (hit.collider.tag == "MothershipJaune"){	
							// The nuke fires only when the lifted finger is the one that began on
							// the mothership and focus is still set. It costs 100 and ignores the
							// ship cap.
							if(Input.GetTouch(i).fingerId == idtouchjaune && (mothershipjaunefocused)) {
								if(production >= 100){
									// Son
									Camera.main.audio.Play();
									// Production
									production = production - 100;
									Instantiate(nuclear_missile, mothershipTransform.position, mothershipTransform.rotation);
								}
							}
						
						// Upgrade 1 : mothership boost
						} else if (hit.collider.tag == "mothershipBoost_J" && upgradeDown == true && upgradeUp == true){		
							// Son
							Camera.main.audio.Play();
							
							//collider des soutons devient inactif
							GameObject.Find("InterfaceJ3/Upgrades/mothershipBoost").GetComponent<SphereCollider>().enabled = false;
							GameObject.Find("InterfaceJ3/Upgrades/nukeBoost").GetComponent<SphereCollider>().enabled = false;
							GameObject.Find("InterfaceJ3/Upgrades/prodBoost").GetComponent<SphereCollider>().enabled = false;
							
							mothership.GetComponent<MothershipJaune>().bouclier = (mothership.GetComponent<MothershipJaune>().bouclier) + 50;
							if(mothership.GetComponent<MothershipJaune>().bouclier >= 100){
								mothership.GetComponent<MothershipJaune>().bouclier = 100;
							}
							Vitesse_Mothership = Vitesse_Mothership + 0.1f;
							
							MaskUpgradePanel();
						
						// Upgrade 2 : Nuke amelioration
						} else if (hit.collider.tag == "nukeBoost_J" && upgradeDown == true && upgradeUp == true){		
							// Son
							Camera.main.audio.Play();
							
							//collider des soutons devient inactif
							GameObject.Find("InterfaceJ3/Upgrades/mothershipBoost").GetComponent<SphereCollider>().enabled = false;
							GameObject.Find("InterfaceJ3/Upgrades/nukeBoost").GetComponent<SphereCollider>().enabled = false;
							GameObject.Find("InterfaceJ3/Upgrades/prodBoost").GetComponent<SphereCollider>().enabled = false;
							
							// These are static fields, so the change reaches every nuke that reads
							// NuclearStaticScript.
							NuclearStaticScript.degats_J = NuclearStaticScript.degats_J + 50;
							NuclearStaticScript.Vitesse_J = NuclearStaticScript.Vitesse_J + 5;
							
							MaskUpgradePanel();
						
						// Upgrade 3 : Prod production
						} else if (hit.collider.tag == "prodBoost_J" && upgradeDown == true && upgradeUp == true){
							// Son
							Camera.main.audio.Play();
							
							//collider des soutons devient inactif
							GameObject.Find("InterfaceJ3/Upgrades/mothershipBoost").GetComponent<SphereCollider>().enabled = false;
							GameObject.Find("InterfaceJ3/Upgrades/nukeBoost").GetComponent<SphereCollider>().enabled = false;
							GameObject.Find("InterfaceJ3/Upgrades/prodBoost").GetComponent<SphereCollider>().enabled = false;
							
							// A higher level raises the per-tick gain in Production: at level 3,
							// each tick adds 3.
							levelMothership++;
							
							MaskUpgradePanel();
						
						// Modification target ==> ROUGE
						} else if((hit.collider.tag == "JaunecontreRouge" || hit.collider.tag == "MothershipRouge") && (Input.GetTouch(i).fingerId == idtouchjaune && (mothershipjaunefocused))){
							// Son
							Camera.main.audio.Play();
							GameObject.Find("InterfaceJ3/Target_buttons/Target_Rouge").transform.localScale = new Vector3(31,0,31);
							GameObject.Find("InterfaceJ3/Target_buttons/Target_Vert").transform.localScale = new Vector3(20,0,20);
							colortarget = "red";
							
						// Modification target ==> VERT
						} else if((hit.collider.tag == "JaunecontreVert" || hit.collider.tag == "MothershipVert") && (Input.GetTouch(i).fingerId == idtouchjaune && (mothershipjaunefocused))){
							// Son
							Camera.main.audio.Play();
							GameObject.Find("InterfaceJ3/Target_buttons/Target_Vert").transform.localScale = new Vector3(31,0,31);
							GameObject.Find("InterfaceJ3/Target_buttons/Target_Rouge").transform.localScale = new Vector3(20,0,20);
							colortarget = "green";
						} 
					} // Raycast detector
					// Mothership stop
					if(Input.GetTouch(i).fingerId == idtouchjaune){
						mothershipjaunefocused = false;
					}
				}
				
				// While dragging, velocity is (finger world point minus mothership) on the XZ
				// plane, times Vitesse_Mothership. With the mothership at (0,0,0), the finger at
				// (50,y,20) and speed 0.1, the velocity is (5,0,2).
				if(Input.GetTouch(i).phase == TouchPhase.Moved){
					// Le doigt est donc sur le Nexus
					if(Input.GetTouch(i).fingerId == idtouchjaune){
						Vector3 a = MainCamera.camera.ScreenToWorldPoint(Input.GetTouch(i).position);
						if(mothershipjaunefocused){
							StopCoroutine("DeleteDirection");
							dir_deleted = true;
							GameObject.Find("FeedbackDeplacement_Jaune").GetComponent<LineRenderer>().enabled = true;
							GameObject.Find("FeedbackDeplacement_Jaune").GetComponent<LineRenderer>().SetPosition(1, new Vector3(a.x, 0f, a.z));
							if(dir_deleted){
								StartCoroutine("DeleteDirection");
							}
							
							mothershipStartpos = mothershipTransform.position;
							
							mothership.rigidbody.velocity = Vector3.zero;
							mothership.rigidbody.velocity = (new Vector3(-mothershipStartpos.x+a.x,0,-mothershipStartpos.z+a.z))*Vitesse_Mothership;
						}
					}
				}
					
			}
			// !---------------------------------------
			
			eclairageBoutons();
		}
	}
	
	/// <summary>
	/// Moves the mothership by Lerp from its current position to endpoint through MoveObject,
	/// unless breakmove was already set.
	/// </summary>
	IEnumerator DeplacementMothership(Vector3 startpoint, Vector3 endpoint)
	{
	   	if(breakmove == false){
            Vector3 pointA = mothershipTransform.position;
	   		yield return StartCoroutine(MoveObject(mothershipTransform, pointA, endpoint , 3.0f));
	    }
    }
	
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0.0f;
		// Rate is Vitesse_Mothership / time. With time 3 and speed 0.1, the rate is about 0.033
		// per second, so the move takes about 30 s. Setting breakmove forces i to 1 and ends the
		// loop wherever the object is.
		float rate = 1.0f/time * Vitesse_Mothership;
		while (i < 1.0f)
		{
			if(breakmove == false){
				i += Time.deltaTime * rate;
				thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			} else {
				i = 1.0f;
			}
			yield return null;
		}
	}
	
	//Production des vaisseaux
	IEnumerator Production(){		
		yield return new WaitForSeconds(.05f);
		if(production + levelMothership >= 500){
			production = 500;
		} else {
			production = production + (1*levelMothership);
		}
		
		////////////
		// BARRES //
		////////////
		prod_Jaune.text = "" + production;
		
		augmentation = true;
		
		prodBarScript.newVertices[2] = new Vector3((production/9), 0, -19);
		prodBarScript.newVertices[3] = new Vector3((production/9), 0, -5);
		prodBarScript.mesh.vertices = prodBarScript.newVertices;
	}
	
	/// <summary>
	/// dir_deleted stays false during the 3 s wait, then the direction line is hidden.
	/// </summary>
	IEnumerator DeleteDirection(){
		dir_deleted = false;
		yield return new WaitForSeconds(3);
		GameObject.Find("FeedbackDeplacement_Jaune").GetComponent<LineRenderer>().enabled = false;
		dir_deleted = true;
	}
	 
	/// <summary>
	/// Sets each button's alpha to 1 when its cost is affordable and 0.2 otherwise, with thresholds
	/// of 50, 100 and 150. The nuke icon shares the 100 threshold and uses 0.5 when dimmed.
	/// </summary>
	public void eclairageBoutons (){
		///////////////
		// VAISSEAUX //
		///////////////
		if (production < 50) {
			// bouton 1
			Color color1 = ship1_btnTag.renderer.material.color;
			color1.a = 0.2f;
			ship1_btnTag.renderer.material.color = color1;
		}else{
			if (production >= 50) {
				// bouton 1
				Color color1 = ship1_btnTag.renderer.material.color;
				color1.a = 1f;
				ship1_btnTag.renderer.material.color = color1;
			}
		}

		if(production < 100){
			// bouton 2
			Color color2 = ship2_btnTag.renderer.material.color;
			color2.a = 0.2f;
			ship2_btnTag.renderer.material.color = color2;

			// Nuclear Missile
			Color color4 = nuke_btn.renderer.material.color;
			color4.a = 0.5f;
			nuke_btn.renderer.material.color = color4;
		}else{
			if(production >= 100){
				// bouton 2
				Color color2 = ship2_btnTag.renderer.material.color;
				color2.a = 1f;
				ship2_btnTag.renderer.material.color = color2;

				// Nuclear Missile
				Color color4 = nuke_btn.renderer.material.color;
				color4.a = 1f;
				nuke_btn.renderer.material.color = color4;
			}
		}

		if (production < 150) {
			// bouton 3
			Color color3 = ship3_btnTag.renderer.material.color;
			color3.a = 0.2f;
			ship3_btnTag.renderer.material.color = color3;
		}else{
			if (production >= 150) {
				// bouton 3
				Color color3 = ship3_btnTag.renderer.material.color;
				color3.a = 1f;
				ship3_btnTag.renderer.material.color = color3;
			}
		}
	}
	
	/// <summary>
	/// Sums the three public counters and shows them as "SHIPS : n/max". Update calls this first,
	/// so the cap check uses this frame's total.
	/// </summary>
	public void checkNbFighter(){
		nb_vaisseaux_jaune = FIGHTER_J + INTERCEPTOR_J + BOMBER_J;
		popJaune.text = "SHIPS : " + nb_vaisseaux_jaune + "/" + max_vaisseaux + "";
	}
	
	/// <summary>
	/// Dims the pressed button to 0.5 for 0.02 s as feedback. It then compares the already reduced
	/// production with cout to choose full or dimmed alpha: 120 minus 50 leaves 70, which is 50 or
	/// more, so the button returns to 1.
	/// </summary>
	IEnumerator whiteBtns(GameObject cible, int cout)
	{
		Color color1 = cible.renderer.material.color;
		color1.a = 0.5f;
		cible.renderer.material.color = color1;
		
		yield return new WaitForSeconds(.02f);
		
		if(production >= cout) {
			color1 = cible.renderer.material.color;
			color1.a = 1f;
			cible.renderer.material.color = color1;
		}else{
			color1 = cible.renderer.material.color;
			color1.a = 0.2f;
			cible.renderer.material.color = color1;
		}
	}
	
	/// <summary>
	/// After temps seconds, sets upgradeUp false so Update starts sliding the panel in.
	/// </summary>
	IEnumerator UpgradePanel(int temps)
	{
		yield return new WaitForSeconds(temps);
		upgradeUp = false;
	}
	
	/// <summary>
	/// Sends the panel sliding out and clears upgradewait, so the next ChronoUpgradeScript signal
	/// can bring it back.
	/// </summary>
	public void MaskUpgradePanel()
	{
		upgradeUp = true;
		upgradeDown = false;
		upgradewait = false;
	}
}
