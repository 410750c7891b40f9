/*
 * Runs the blue player's touch interface: a production resource grows over time and is spent on
 * spawning three ship types or a nuclear missile from the blue mothership, a finger can drag the
 * mothership, taps choose an enemy colour to target, and a timed upgrade panel offers three
 * boosts. Start caches scene objects by name and tag. Update, on each unpaused frame while the
 * blue mothership lives, recounts ships, keeps one Production coroutine pending, animates the
 * panel and handles every touch by phase. The flags upgradeUp, upgradeDown and upgradewait drive
 * the panel's slide in and out.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class Interface_J4_4P_Script : MonoBehaviour
{
	public GameObject ship1;
	public GameObject ship2;
	public GameObject ship3;
	public GameObject nuclear_missile;
	public bool usine;
	public int repair;
	/// <summary>
	/// Cap on FIGHTER_B + INTERCEPTOR_B + BOMBER_B; no ship spawns while the sum has reached it.
	/// </summary>
	public int max_vaisseaux;
	[HideInInspector]
	public GameObject ship1_btnTag;
	[HideInInspector]
	public GameObject ship2_btnTag;
	[HideInInspector]
	public GameObject ship3_btnTag;
	[HideInInspector]
	public int FIGHTER_B;
	[HideInInspector]
	public int BOMBER_B;
	[HideInInspector]
	public int INTERCEPTOR_B;
	[HideInInspector]
	public int levelMothership;
	[HideInInspector]
	public float Vitesse;
	[HideInInspector]
	public float production;
	[HideInInspector]
	public GameObject nuke_btn;
	[HideInInspector]
    public string colortarget;
	
	/// <summary>
	/// True when no DeleteDirection timer is pending.
	/// </summary>
	private bool dir_deleted;
	private int waitingtime;
	private GameObject mothership;
	/// <summary>
	/// True when no Production coroutine is pending, so Update starts at most one at a time.
	/// </summary>
	private bool augmentation;
	private float prod;
	private GameObject cameraInterface;
	private GameObject MainCamera;
	private bool mothershipfocused;
	private int nb_vaisseaux_bleu;
	private GameObject infosbouclier;
	private TextMesh popBleu;
	private TextMesh prod_Bleu;
	private Transform mothershipTransform;
	/// <summary>
	/// upgradeUp false means the panel is sliding in; upgradeDown false means it is sliding out;
	/// upgradewait blocks a new slide-in until an upgrade is picked.
	/// </summary>
	private bool upgradeUp;
	private bool upgradeDown;
	private bool upgradewait;
	private GameObject upgradepanel;
	/// <summary>
	/// Multiplier turning the finger-to-mothership offset into a velocity; each mothershipBoost
	/// adds 0.1.
	/// </summary>
	private float Vitesse_Mothership;
	private bool mothershipbleufocused;
	/// <summary>
	/// Finger id of the touch that began on the blue mothership; drag and nuke release only react
	/// to this finger.
	/// </summary>
	private int idtouchbleu;
	private ProdBarScript prodBarScript;
	private Vector3 mothershipStartpos;

	public void Start()
	{
		waitingtime = 30;
		dir_deleted = true;
		// colors buttons
        colortarget = "yellow";
        // The selected target button is scaled to 31 and the others to 20; yellow is the starting
        // target.
        GameObject.Find("InterfaceJ4/Target_buttons/Target_Jaune").transform.localScale = new Vector3(31, 0, 31);
        GameObject.Find("InterfaceJ4/Target_buttons/Target_Rouge").transform.localScale = new Vector3(20, 0, 20);
        GameObject.Find("InterfaceJ4/Target_buttons/Target_Vert").transform.localScale = new Vector3(20, 0, 20);
		
		FIGHTER_B = 0;
		BOMBER_B = 0;
		INTERCEPTOR_B = 0;
		nb_vaisseaux_bleu = 0;
		Vitesse = 40;
		mothershipfocused = false;
		usine = true;
		levelMothership = 1;
		production = 125;
		augmentation = true;
		MainCamera = GameObject.Find("MainCamera");
		
		// finding bleu mothership
		mothership = GameObject.Find("MothershipBleu");
		mothershipTransform = mothership.transform;
		
		infosbouclier = GameObject.Find("Messages/Text_Bleu_1");
        popBleu = (TextMesh)GameObject.Find("Population_Bleu").GetComponent(typeof(TextMesh));
        prod_Bleu = (TextMesh)GameObject.Find("Prod_j4").GetComponent(typeof(TextMesh));
		prodBarScript = (ProdBarScript)GameObject.Find("InterfaceJ4/Prod").GetComponent(typeof(ProdBarScript));
		
		// buttons tags
		ship1_btnTag = GameObject.FindWithTag("ship1bleu");
		ship2_btnTag = GameObject.FindWithTag("ship2bleu");
		ship3_btnTag = GameObject.FindWithTag("ship3bleu");
		
		nuke_btn = GameObject.Find("MothershipBleu/Nuke_Icon");
		
		// panel upgrades mgmt
		upgradeUp = true;
		upgradeDown = true;
		upgradewait = false;
		upgradepanel = GameObject.Find("InterfaceJ4/Upgrades");
		
		idtouchbleu = 0;
		mothershipbleufocused = false;
		
		Vitesse_Mothership = 0.1f;
		
		// The drag feedback line stays hidden until the mothership is dragged.
		GameObject.Find("FeedbackDeplacement_Bleu").GetComponent<LineRenderer>().enabled = false;
		// Upgrade colliders stay off so nothing can be picked until the panel has finished sliding
		// in.
		GameObject.Find("InterfaceJ4/Upgrades/mothershipBoost").GetComponent<SphereCollider>().enabled = false;
		GameObject.Find("InterfaceJ4/Upgrades/nukeBoost").GetComponent<SphereCollider>().enabled = false;
		GameObject.Find("InterfaceJ4/Upgrades/prodBoost").GetComponent<SphereCollider>().enabled = false;
	}
	
	// Any code in this function is executed once a frame
	public void Update()
	{
		// When paused or when the blue mothership is dead, the whole frame is skipped, touches
		// included.
		if (Time.timeScale == 1 && mothership.GetComponent<MothershipBleu>().isAlive == true)
		{
			// Runs before the touches, so the ship cap uses totals from the previous frame;
			// several spawns in one frame are all checked against the same count.
			checkNbFighter();
			
			// The line's start follows the mothership every frame; its end is set only while
			// dragging.
			GameObject.Find("FeedbackDeplacement_Bleu").GetComponent<LineRenderer>().SetPosition(0, new Vector3(mothership.transform.position.x, -20, mothership.transform.position.z));
			
			if (augmentation == true)
			{
				augmentation = false;
				StartCoroutine(Production());
			}
			
			// bouger le panel d'upgrade
			if (!upgradeUp)
			{	
				// Slides left at 100 units per second until local x reaches 2, then enables the
				// three upgrade colliders.
				if (upgradepanel.transform.localPosition.x > 2)
				{
					upgradepanel.transform.Translate(Vector3.left * 100 * Time.deltaTime, Space.Self);
				}
				else
				{
					upgradeUp = true;
					
					GameObject.Find("InterfaceJ4/Upgrades/mothershipBoost").GetComponent<SphereCollider>().enabled = true;
					GameObject.Find("InterfaceJ4/Upgrades/nukeBoost").GetComponent<SphereCollider>().enabled = true;
					GameObject.Find("InterfaceJ4/Upgrades/prodBoost").GetComponent<SphereCollider>().enabled = true;
				}
			}
			else
			{
				// Opens the panel when the upgrade chrono reads 1; upgradewait stops it from
				// reopening every frame while that value holds.
				if (upgradewait == false && ChronoUpgradeScript.tempsUpgrade == 1)
				{
					upgradewait = true;
					upgradeDown = true;
					upgradeUp = false;
				}
			}
			// ranger le panel d'upgrade
			if (!upgradeDown)
			{
				// Slides right until local x reaches 15 after an upgrade has been picked.
				if (upgradepanel.transform.localPosition.x < 15)
				{
					upgradepanel.transform.Translate(Vector3.right * 100 * Time.deltaTime, Space.Self);
				}
				else
				{
					upgradeDown = true;
				}
			}
			
			for (int i = 0 ; i < Input.touchCount ; i++)
			{
				Vector3 touchWorldPos;
				Ray ray = MainCamera.camera.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit hit = new RaycastHit();
				
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					// Bind the mothership
					if (Physics.Raycast(ray, out hit, float.PositiveInfinity) && hit.collider.tag == "MothershipBleu")
					{
						// A touch beginning on the blue mothership grabs it for dragging or for a
						// nuke release.
						mothershipStartpos = mothershipTransform.position;
						mothershipbleufocused = true;
						idtouchbleu = Input.GetTouch(i).fingerId;
					}
				}
				else if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
				{
					// if the dude dropped something on the floor
					if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
					{
						// Captured once per release; a successful ship purchase hides the shield
						// message.
						var infosbouclierActif = infosbouclier.activeSelf;
						
						// assigning the combat to ship 1
						if (hit.collider.tag == "ship1bleu")
						{
							// Fighter costs 50, interceptor 100, bomber 150; each needs both
							// enough production and room under the ship cap.
							if (production>=50 && nb_vaisseaux_bleu < max_vaisseaux)
							{
								Camera.main.audio.Play();
								if (infosbouclierActif == true) infosbouclier.SetActive(false);
								
								production -= 50;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 50));
								// instantiating the combat ship
								Instantiate(ship1, mothershipTransform.position, ship1.transform.rotation);
								FIGHTER_B++;
							}
						}
						// assigning the combat to ship 2
						else if (hit.collider.tag == "ship2bleu")
						{
							if (production>=100 && nb_vaisseaux_bleu < max_vaisseaux)
							{
								
								Camera.main.audio.Play();
								if (infosbouclierActif == true) infosbouclier.SetActive(false);
								
								production -= 100;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 100));
								// instantiating the missile ship
								Instantiate(ship2, mothershipTransform.position, ship2.transform.rotation);
								INTERCEPTOR_B++;
							}
						}
						// assigning the combat to ship 3
						else if (hit.collider.tag == "ship3bleu")
						{
							if (production>=150 && nb_vaisseaux_bleu < max_vaisseaux)
							{
								Camera.main.audio.Play();
								if (infosbouclierActif == true) infosbouclier.SetActive(false);
								
								production -= 150;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 150));
								// instantiating the bomb ship
								Instantiate(ship3, mothershipTransform.position, mothershipTransform.rotation);
								BOMBER_B++;
							}
						}
						else
						{
							// The nuke fires only when the grabbing finger is released over the
							// mothership itself and 100 production is left.
							if (mothershipbleufocused && hit.collider.tag == "MothershipBleu")
							{
								if (Input.GetTouch(i).fingerId == idtouchbleu)
								{
									mothershipbleufocused = false;
									
									// instantiating nuclear bomb
									if (production>=100)
									{
										Camera.main.audio.Play();
										production -= 100;
										Instantiate(nuclear_missile, mothershipTransform.position, mothershipTransform.rotation);
									}
								}
							}
							else if (hit.collider.tag == "mothershipBoost_B"
								&& upgradeDown == true
								&& upgradeUp == true)
							{
								Camera.main.audio.Play();
								
								// Colliders are turned off at once so that no second upgrade can
								// be picked before the panel reopens.
								GameObject.Find("InterfaceJ4/Upgrades/mothershipBoost").GetComponent<SphereCollider>().enabled = false;
								GameObject.Find("InterfaceJ4/Upgrades/nukeBoost").GetComponent<SphereCollider>().enabled = false;
								GameObject.Find("InterfaceJ4/Upgrades/prodBoost").GetComponent<SphereCollider>().enabled = false;
								
								// Shield gains 50 but is capped at 100, e.g. 80 becomes 100.
								MothershipBleu.bouclier += 50;
								if (MothershipBleu.bouclier >= 100) MothershipBleu.bouclier = 100;
								Vitesse_Mothership += 0.1f;
								
								MaskUpgradePanel();
							}
							else if (hit.collider.tag == "nukeBoost_B"
								&& upgradeDown == true
								&& upgradeUp == true)
							{
								Camera.main.audio.Play();
								
								GameObject.Find("InterfaceJ4/Upgrades/mothershipBoost").GetComponent<SphereCollider>().enabled = false;
								GameObject.Find("InterfaceJ4/Upgrades/nukeBoost").GetComponent<SphereCollider>().enabled = false;
								GameObject.Find("InterfaceJ4/Upgrades/prodBoost").GetComponent<SphereCollider>().enabled = false;
								
								// Raises the blue nuke's damage by 50 and its speed by 5.
								NuclearStaticScript.degats_B += 50;
								NuclearStaticScript.Vitesse_B += 5;
								
								MaskUpgradePanel();
							}
							else if (hit.collider.tag == "prodBoost_B"
								&& upgradeDown == true
								&& upgradeUp == true)
							{
								Camera.main.audio.Play();
								
								GameObject.Find("InterfaceJ4/Upgrades/mothershipBoost").GetComponent<SphereCollider>().enabled = false;
								GameObject.Find("InterfaceJ4/Upgrades/nukeBoost").GetComponent<SphereCollider>().enabled = false;
								GameObject.Find("InterfaceJ4/Upgrades/prodBoost").GetComponent<SphereCollider>().enabled = false;
								
								// Raises income: Production adds levelMothership per tick.
								levelMothership++;
								
								MaskUpgradePanel();
							}
							
							// changing targeting
							else if (hit.collider.tag == "BleucontreRouge" || hit.collider.tag == "MothershipRouge" && (Input.GetTouch(i).fingerId == idtouchbleu && mothershipbleufocused))
							{
								// Since && binds tighter than ||, a BleucontreRouge tap always
								// switches to red, while a MothershipRouge release switches only
								// if it is the focused grabbing finger; the green and yellow
								// branches follow the same pattern.
								GameObject.Find("InterfaceJ4/Target_buttons/Target_Rouge").transform.localScale = new Vector3(31, 0, 31);
								GameObject.Find("InterfaceJ4/Target_buttons/Target_Vert").transform.localScale = new Vector3(20, 0, 20);
								GameObject.Find("InterfaceJ4/Target_buttons/Target_Jaune").transform.localScale = new Vector3(20, 0, 20);
								colortarget = "red";
							}
							else if (hit.collider.tag == "BleucontreVert" || hit.collider.tag == "MothershipVert" && (Input.GetTouch(i).fingerId == idtouchbleu && mothershipbleufocused))
							{
								GameObject.Find("InterfaceJ4/Target_buttons/Target_Vert").transform.localScale = new Vector3(31, 0, 31);
								GameObject.Find("InterfaceJ4/Target_buttons/Target_Rouge").transform.localScale = new Vector3(20, 0, 20);
								GameObject.Find("InterfaceJ4/Target_buttons/Target_Jaune").transform.localScale = new Vector3(20, 0, 20);
								colortarget = "green";
							}
							else if (hit.collider.tag == "BleucontreJaune" || hit.collider.tag == "MothershipJaune" && (Input.GetTouch(i).fingerId == idtouchbleu && mothershipbleufocused))
							{
								GameObject.Find("InterfaceJ4/Target_buttons/Target_Jaune").transform.localScale = new Vector3(31, 0, 31);
								GameObject.Find("InterfaceJ4/Target_buttons/Target_Vert").transform.localScale = new Vector3(20, 0, 20);
								GameObject.Find("InterfaceJ4/Target_buttons/Target_Rouge").transform.localScale = new Vector3(20, 0, 20);
								colortarget = "yellow";
							}
						}
					}
					// if the focus is lost, set the firing variable to false
					if (Input.GetTouch(i).fingerId == idtouchbleu) mothershipbleufocused = false;
				}
				else if (Input.GetTouch(i).phase == TouchPhase.Moved)
				{
					// Only the finger that grabbed the mothership can drag it.
					if (Input.GetTouch(i).fingerId == idtouchbleu)
					{
						touchWorldPos = MainCamera.camera.ScreenToWorldPoint(Input.GetTouch(i).position);
						
						if (mothershipbleufocused)
						{
							// Stopping and restarting the timer on every move keeps the line
							// visible until 3 seconds after the last move.
							StopCoroutine("DeleteDirection");
							dir_deleted = true;
							
							GameObject.Find("FeedbackDeplacement_Bleu").GetComponent<LineRenderer>().enabled = true;
							GameObject.Find("FeedbackDeplacement_Bleu").GetComponent<LineRenderer>().SetPosition(1, new Vector3(touchWorldPos.x, 0, touchWorldPos.z));
							
							if (dir_deleted == true) StartCoroutine("DeleteDirection");
							
							// Make the mothership follow the finger
							mothershipStartpos = mothershipTransform.position;
							mothership.rigidbody.velocity = Vector3.zero;
							// Velocity is the offset to the finger times Vitesse_Mothership, e.g.
							// mothership at x 0, finger at x 50, factor 0.1 gives 5 on x, so it
							// slows as it nears the finger.
							mothership.rigidbody.velocity = new Vector3(-mothershipStartpos.x + touchWorldPos.x, 0, -mothershipStartpos.z + touchWorldPos.z) * Vitesse_Mothership;
						}
					}
				}
			}
			
			// changing buttons alphas
			eclairageBoutons();
		}
	}
	
	// Traitement de la production
	#region
	public IEnumerator Production()
	{
		// One tick every 0.05 seconds at least, because Update starts the next tick only after
		// this one sets augmentation.
		yield return new WaitForSeconds(0.05f);
		
		// Caps at 500, e.g. 498 with level 3 gives 500 and not 501.
		if (production + levelMothership >= 500) 
			production = 500;
		else
			production += 1*levelMothership;
		
		prod_Bleu.text = ""+production+"";
		augmentation = true;
		
		// Bar right edge is production / 9, so 500 stretches it to about 55.6.
		prodBarScript.newVertices[2] = new Vector3(production/9, 0, -19);
		prodBarScript.newVertices[3] = new Vector3(production/9, 0, -5);
		prodBarScript.mesh.vertices = prodBarScript.newVertices;
	}
	
	public IEnumerator DeleteDirection()
	{
		// Cleared while waiting so Update can see a timer is pending.
		dir_deleted = false;

		yield return new WaitForSeconds(3);
		GameObject.Find("FeedbackDeplacement_Bleu").GetComponent<LineRenderer>().enabled = false;
		
		dir_deleted = true;
	}
	#endregion

	
	// Mgmt des boutons
	#region
	public void eclairageBoutons()
	{
		// Buttons are fully opaque when affordable and at alpha 0.2 otherwise; the nuke icon drops
		// only to 0.5.
		if (production<50)
		{
            Color couleur = ship1_btnTag.renderer.material.color;
            couleur.a = 0.2f;
            ship1_btnTag.renderer.material.color = couleur;
		}
		else if (production>=50)
		{
            Color couleur = ship1_btnTag.renderer.material.color;
            couleur.a = 1;
            ship1_btnTag.renderer.material.color = couleur;
		}
		
		if (production<100)
		{
            Color couleur = ship2_btnTag.renderer.material.color;
            couleur.a = 0.2f;
            ship2_btnTag.renderer.material.color = couleur;
			
            Color couleur2 = nuke_btn.renderer.material.color;
            couleur2.a = 0.5f;
            nuke_btn.renderer.material.color = couleur2;
		}
		else if (production>=100)
		{
            Color couleur = ship2_btnTag.renderer.material.color;
            couleur.a = 1;
            ship2_btnTag.renderer.material.color = couleur;
			
            Color couleur2 = nuke_btn.renderer.material.color;
            couleur2.a = 1;
            nuke_btn.renderer.material.color = couleur2;
		}
		
		if (production<150)
		{
            Color couleur = ship3_btnTag.renderer.material.color;
            couleur.a = 0.2f;
            ship3_btnTag.renderer.material.color = couleur;
		}
		else if (production>=150)
		{
            Color couleur = ship3_btnTag.renderer.material.color;
            couleur.a = 1;
            ship3_btnTag.renderer.material.color = couleur;
		}
	}
	#endregion

	public void checkNbFighter()
	{
		// Rebuilds the total and the "SHIPS : n/max" label every frame.
		nb_vaisseaux_bleu = FIGHTER_B + INTERCEPTOR_B + BOMBER_B;
        popBleu.text = "SHIPS : "+nb_vaisseaux_bleu+ "/"+ max_vaisseaux;
	}

	public IEnumerator whiteBtns(GameObject cible, int cout)
	{
        // Dims the tapped button to alpha 0.5, then after 0.02 seconds restores 1 or 0.2 depending
        // on whether its cost is still affordable.
        Color couleur = cible.renderer.material.color;
        couleur.a = 0.5f;
        cible.renderer.material.color = couleur;
		yield return new WaitForSeconds(0.02f);
        if (production >= cout)
        {
            Color couleur2 = cible.renderer.material.color;
            couleur2.a = 1;
            cible.renderer.material.color = couleur2;
        }
        else
        {
            Color couleur2 = cible.renderer.material.color;
            couleur2.a = 0.2f;
            cible.renderer.material.color = couleur2;
        }
	}
	
	
	// Upgrade Panel mgmt
	#region
	public IEnumerator UpgradePanel(int temps)
	{
		// After the given seconds, clearing upgradeUp starts the panel's slide-in in Update.
		yield return new WaitForSeconds(temps);
		upgradeUp = false;
	}
	
	public void MaskUpgradePanel()
	{
		// Starts the slide-out and clears upgradewait so the next chrono signal can reopen the
		// panel.
		upgradeUp = true;
		upgradeDown = false;
		upgradewait = false;
	}
	#endregion
	
	public void Main()
	{
	}
}
