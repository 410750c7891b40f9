/*
 * Runs player one's touch interface each frame while the game is unpaused: it counts ships, ticks
 * resource production, slides an upgrade panel in and out, and turns touches into actions. A touch
 * that begins on the green mothership gives that finger focus. Dragging the focused finger sets
 * the mothership's velocity toward it and shows a direction line, which a coroutine hides three
 * seconds after the last drag. Lifting a finger over a button can buy a ship, fire a missile,
 * apply one upgrade or pick the red or yellow target. Production and ship counts are static, so
 * Start resets them for every match.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Interface_J1_3P_Script : MonoBehaviour
{

	public GameObject ship1;
	public GameObject ship2;
	public GameObject ship3;
	public GameObject nuclear_missile;
	public bool usine;
	public int repair;
	/// <summary>
	/// Ship cap: a purchase is refused once the sum of the three static counters reaches it, and
	/// the population text shows it as the denominator.
	/// </summary>
	public int max_vaisseaux;
	[HideInInspector]
	public GameObject ship1_btnTag;
	[HideInInspector]
	public GameObject ship2_btnTag;
	[HideInInspector]
	public GameObject ship3_btnTag;
	[HideInInspector]
	public GameObject nuke_btn;
	/// <summary>
	/// Incremented on each fighter purchase and summed with the other two counters by
	/// checkNbFighter every frame.
	/// </summary>
	[NonSerialized]
	public static int FIGHTER;
	[NonSerialized]
	public static int BOMBER;
	[NonSerialized]
	public static int INTERCEPTOR;
	[NonSerialized]
	public static int levelMothership;
	[NonSerialized]
	public static float Vitesse_MV;
	[NonSerialized]
	public static float production;
	private GameObject mothership;
	/// <summary>
	/// True when no Production coroutine is pending; Update clears it before starting one, so only
	/// one tick runs at a time.
	/// </summary>
	private bool augmentation;
	private float prod;
	private GameObject cameraInterface;
	private GameObject MainCamera;
	private bool mothershipfocused;
	private int nb_vaisseaux_vert;
	private GameObject infosbouclier;
	private TextMesh popVerte;
	private TextMesh prod_Vert;
	private Transform mothershipTransform;
	private DeplacementMothershipScript mothershipmovescript;
	/// <summary>
	/// False while the upgrade panel is sliding in; set back to true once it arrives.
	/// </summary>
	private bool upgradeUp;
	/// <summary>
	/// False while the panel is sliding out after an upgrade was chosen.
	/// </summary>
	private bool upgradeDown;
	/// <summary>
	/// Blocks reopening the panel between its opening and the choice of an upgrade.
	/// </summary>
	private bool upgradewait; 
	private GameObject upgradepanel;
	/// <summary>
	/// Multiplier from the drag offset to the mothership velocity; starts at 0.1 and each
	/// mothershipBoost adds 0.1.
	/// </summary>
	private float Vitesse_Mothership;
	private bool mothershipvertfocused;
	/// <summary>
	/// fingerId of the touch that began on the mothership; only that finger can steer it or fire
	/// the nuke.
	/// </summary>
	private int idtouchvert;
	private ProdBarScript prodBarScript;
	/// <summary>
	/// Once true, DeplacementMothership does nothing and a running MoveObject ends on its next
	/// frame.
	/// </summary>
	private bool breakmove;
	private Vector3 mothershipStartpos;
	[HideInInspector]
	public string colortarget;
	private int error_num;
	/// <summary>
	/// True when no DeleteDirection timer is pending.
	/// </summary>
	private bool dir_deleted;
	private Vector3 vect_touch;


	void  Start ()
	{
		breakmove = false;
		dir_deleted = true;
		colortarget = "red";
		// The enlarged red button (31 against 20) shows that red is the default target set just
		// above.
		GameObject.Find ("InterfaceJ1/Target_buttons/Target_Rouge").transform.localScale = new Vector3 (31, 0, 31);
		GameObject.Find ("InterfaceJ1/Target_buttons/Target_Jaune").transform.localScale = new Vector3 (20, 0, 20);
		FIGHTER = 0;
		BOMBER = 0;
		INTERCEPTOR = 0;
		nb_vaisseaux_vert = 0;
		Vitesse_MV = 40;
		mothershipfocused = false;
		usine = true;
		levelMothership = 1;
		production = 125;
		augmentation = true;
		MainCamera = GameObject.Find ("MainCamera");
		mothership = GameObject.Find ("MothershipVert");
		mothershipTransform = mothership.transform;
		infosbouclier = GameObject.Find ("Messages/Text_Vert_1");
		popVerte = (TextMesh)GameObject.Find ("Population_Verte").GetComponent (typeof(TextMesh));
		prod_Vert = (TextMesh)GameObject.Find ("Prod_j1").GetComponent (typeof(TextMesh));
		prodBarScript = (ProdBarScript)GameObject.Find ("InterfaceJ1/Prod").GetComponent (typeof(ProdBarScript));
		ship1_btnTag = GameObject.FindWithTag ("ship1");
		ship2_btnTag = GameObject.FindWithTag ("ship2");
		ship3_btnTag = GameObject.FindWithTag ("ship3");
		nuke_btn = GameObject.Find ("MothershipVert/Nuke_Icon");
		upgradeUp = true;
		upgradeDown = true;
		upgradewait = false;
		upgradepanel = GameObject.Find ("InterfaceJ1/Upgrades");
		idtouchvert = 0;
		mothershipvertfocused = false;
		Vitesse_Mothership = 0.1f;
		// Upgrade buttons start untappable; they are enabled only once the panel has fully slid
		// in.
		mothershipStartpos = new Vector3 (0, 0, 0);
		((LineRenderer)GameObject.Find ("FeedbackDeplacement_Vert").GetComponent (typeof(LineRenderer))).enabled = false;
		((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/mothershipBoost").GetComponent (typeof(SphereCollider))).enabled = false;
		((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/nukeBoost").GetComponent (typeof(SphereCollider))).enabled = false;
		((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/prodBoost").GetComponent (typeof(SphereCollider))).enabled = false;
	}
	
	void  Update ()
	{
		// Any other time scale, including pause, freezes input, production and panel motion
		// together.
		if (Time.timeScale == 1) {
			checkNbFighter ();
			((LineRenderer)GameObject.Find ("FeedbackDeplacement_Vert").GetComponent (typeof(LineRenderer))).SetPosition (0, new Vector3 (mothership.transform.position.x, -20, mothership.transform.position.z));
			if (augmentation == true) {
				augmentation = false;
				StartCoroutine (Production ());
			}
			if (upgradeUp != true) {
					// Slides the panel left at 100 units per second until its local x reaches 2,
					// then makes the three upgrade buttons tappable.
					if (upgradepanel.transform.localPosition.x > 2) {
							upgradepanel.transform.Translate (new Vector3 (-1, 0, 0) * 100 * Time.deltaTime, Space.World);
					}
					else{
							upgradeUp = true;
							((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/mothershipBoost").GetComponent (typeof(SphereCollider))).enabled = true;
							((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/nukeBoost").GetComponent (typeof(SphereCollider))).enabled = true;
							((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/prodBoost").GetComponent (typeof(SphereCollider))).enabled = true;
					}
			}
			else if (upgradewait == false && ChronoUpgradeScript.tempsUpgrade == 1) {
					upgradewait = true;
					upgradeDown = true;
					upgradeUp = false;
			}
			if (upgradeDown != true) {
					// Slides the panel back right until its local x reaches 15.
					if (upgradepanel.transform.localPosition.x < 15) {
							upgradepanel.transform.Translate (new Vector3 (1, 0, 0) * 100 * Time.deltaTime, Space.World);
					} else {
							upgradeDown = true;
					}
			}
			RaycastHit hit = new RaycastHit ();
			for (int cpt = 0; cpt < Input.touchCount; cpt = cpt + 1) {
				
					Ray ray = MainCamera.camera.ScreenPointToRay (Input.GetTouch (cpt).position);
					
					if (Input.GetTouch (cpt).phase == TouchPhase.Began) {
						
							// A touch starting on the mothership records its finger and its start
							// position, and sets breakmove.
							if (Physics.Raycast (ray, out hit, Mathf.Infinity) && hit.collider.tag == "MothershipVert") {
									breakmove = true;
									this.mothershipStartpos = mothershipTransform.position;
									mothershipvertfocused = true;
									idtouchvert = Input.GetTouch (cpt).fingerId;
							}
					}
					// Actions fire on release, using whatever collider lies under the finger at
					// that moment.
					if (Input.GetTouch (cpt).phase == TouchPhase.Ended || Input.GetTouch (cpt).phase == TouchPhase.Canceled) {
							if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {
									bool infosbouclierActif = infosbouclier.activeSelf;
									if (hit.collider.tag == "ship1") {
											// Fighter costs 50. Example: with 120 production,
											// releases on the button give 70, then 20; a third is
											// refused and the button dims.
											if (production >= 50 && nb_vaisseaux_vert < max_vaisseaux) {
													Camera.main.audio.Play ();
													if (infosbouclierActif)
															infosbouclier.SetActive (false);
													production = production - 50;
													StartCoroutine (whiteBtns (hit.collider.gameObject, 50));
													Instantiate (ship1, mothershipTransform.position, ship1.transform.rotation);
													FIGHTER = FIGHTER + 1;
											}
									} else if (hit.collider.tag == "ship2") {
											if (production >= 100 && nb_vaisseaux_vert < max_vaisseaux) {
													Camera.main.audio.Play ();
													if (infosbouclierActif)
															infosbouclier.SetActive (false);
													production = production - 100;
													StartCoroutine (whiteBtns (hit.collider.gameObject, 100));
													Instantiate (ship2, mothershipTransform.position, ship2.transform.rotation);
													INTERCEPTOR = INTERCEPTOR + 1;
											}
									} else if (hit.collider.tag == "ship3") {
											if (production >= 150 && nb_vaisseaux_vert < max_vaisseaux) {
													Camera.main.audio.Play ();
													if (infosbouclierActif)
															infosbouclier.SetActive (false);
													production = production - 150;
													StartCoroutine (whiteBtns (hit.collider.gameObject, 150));
													Instantiate (ship3, mothershipTransform.position, ship3.transform.rotation);
													BOMBER = BOMBER + 1;
											}
									} else if (hit.collider.tag == "MothershipVert") {
											// Only the focused finger fires, so pressing and
											// releasing on the mothership launches a missile for
											// 100.
											if (Input.GetTouch (cpt).fingerId == idtouchvert && mothershipvertfocused == true) {
													if (production >= 100) {
															Camera.main.audio.Play ();
															production = production - 100;
															Instantiate (nuclear_missile, mothershipTransform.position, mothershipTransform.rotation);
													}
											}
									} else if (hit.collider.tag == "mothershipBoost_V" && upgradeDown == true && upgradeUp == true) {
											((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/mothershipBoost").GetComponent (typeof(SphereCollider))).enabled = false;
											((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/nukeBoost").GetComponent (typeof(SphereCollider))).enabled = false;
											((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/prodBoost").GetComponent (typeof(SphereCollider))).enabled = false;
											((MothershipVert)mothership.GetComponent (typeof(MothershipVert))).bouclier = ((MothershipVert)mothership.GetComponent (typeof(MothershipVert))).bouclier + 50;
											// Shield gains 50 but is capped at 100, so 80 becomes
											// 100, not 130.
											if (((MothershipVert)mothership.GetComponent (typeof(MothershipVert))).bouclier >= 100)
													((MothershipVert)mothership.GetComponent (typeof(MothershipVert))).bouclier = 100;
											Vitesse_Mothership = Vitesse_Mothership + 0.1f;
											MaskUpgradePanel ();
									} else if (hit.collider.tag == "nukeBoost_V" && upgradeDown == true && upgradeUp == true) {
											((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/mothershipBoost").GetComponent (typeof(SphereCollider))).enabled = false;
											((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/nukeBoost").GetComponent (typeof(SphereCollider))).enabled = false;
											((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/prodBoost").GetComponent (typeof(SphereCollider))).enabled = false;
											NuclearStaticScript.degats_V = NuclearStaticScript.degats_V + 50;
											NuclearStaticScript.Vitesse_V = NuclearStaticScript.Vitesse_V + 5;
											MaskUpgradePanel ();
									} else if (hit.collider.tag == "prodBoost_V" && upgradeDown == true && upgradeUp == true) {
											((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/mothershipBoost").GetComponent (typeof(SphereCollider))).enabled = false;
											((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/nukeBoost").GetComponent (typeof(SphereCollider))).enabled = false;
											((SphereCollider)GameObject.Find ("InterfaceJ1/Upgrades/prodBoost").GetComponent (typeof(SphereCollider))).enabled = false;
											levelMothership = levelMothership + 1;
											MaskUpgradePanel ();
									} else if (hit.collider.tag == "VertcontreRouge" || (hit.collider.tag == "MothershipRouge" && (Input.GetTouch (cpt).fingerId == idtouchvert && mothershipvertfocused == true))) {
											GameObject.Find ("InterfaceJ1/Target_buttons/Target_Rouge").transform.localScale = new Vector3 (31, 0, 31);
											GameObject.Find ("InterfaceJ1/Target_buttons/Target_Jaune").transform.localScale = new Vector3 (20, 0, 20);
											this.colortarget = "red";
									} else if (hit.collider.tag == "VertcontreJaune" || (hit.collider.tag == "MothershipJaune" && (Input.GetTouch (cpt).fingerId == idtouchvert && mothershipvertfocused == true))) {
											GameObject.Find ("InterfaceJ1/Target_buttons/Target_Jaune").transform.localScale = new Vector3 (31, 0, 31);
											GameObject.Find ("InterfaceJ1/Target_buttons/Target_Rouge").transform.localScale = new Vector3 (20, 0, 20);
											this.colortarget = "yellow";
									}
							}
							// Lifting the focused finger always ends focus, whatever was hit.
							if (Input.GetTouch (cpt).fingerId == idtouchvert)
									mothershipvertfocused = false;
					} else if (Input.GetTouch (cpt).phase == TouchPhase.Moved) {
							// Only the focused finger steers, and it does so only while focus
							// holds.
							if (Input.GetTouch (cpt).fingerId == idtouchvert) {
									Vector3 recup_Pos = MainCamera.camera.ScreenToWorldPoint (Input.GetTouch (cpt).position);
									if (mothershipvertfocused == true) {
											// Stopping the pending hide timer and setting
											// dir_deleted makes the check below always restart it,
											// so the line hides three seconds after the last move.
											StopCoroutine ("DeleteDirection");
											dir_deleted = true;
											((LineRenderer)GameObject.Find ("FeedbackDeplacement_Vert").GetComponent (typeof(LineRenderer))).enabled = true;
											((LineRenderer)GameObject.Find ("FeedbackDeplacement_Vert").GetComponent (typeof(LineRenderer))).SetPosition (1, new Vector3 (recup_Pos.x, 0, recup_Pos.z));
											if (dir_deleted == true)
													StartCoroutine ("DeleteDirection");
											mothershipStartpos = mothershipTransform.position;
											mothership.rigidbody.velocity = Vector3.zero;
											// Velocity is the offset from mothership to finger
											// times Vitesse_Mothership; an offset of (30, 0, -10)
											// at 0.1 gives (3, 0, -1), so the ship slows as it
											// nears the finger.
											mothership.rigidbody.velocity = new Vector3 (-mothershipStartpos.x + recup_Pos.x, 0, -mothershipStartpos.z + recup_Pos.z) * Vitesse_Mothership;
									}
							}
					}
			}
			eclairageBoutons ();
		}
	}
	
	/// <summary>
	/// Moves the mothership from its current position, not startpoint, to endpoint through
	/// MoveObject with a time of 3, unless breakmove is already set.
	/// </summary>
	public virtual IEnumerator DeplacementMothership (Vector3 startpoint, Vector3 endpoint)
	{
		if (breakmove == false) {
				Vector3 pointA = mothershipTransform.position;
            
            
				yield return StartCoroutine (MoveObject (mothershipTransform, pointA, endpoint, 3));
		}        
	}
	
	/// <summary>
	/// Advances i by deltaTime times Vitesse_Mothership / time each frame and lerps the position.
	/// At speed 0.1 and time 3 the trip takes 30 seconds, and setting breakmove stops it where it
	/// stands.
	/// </summary>
	public virtual IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0;
		float rate = Vitesse_Mothership / time;
		while (i < 1) {
			if (breakmove == false) {
					i += Time.deltaTime * rate;
					thisTransform.position = Vector3.Lerp (startPos, endPos, i);
			}
			else
					i = 1;
			yield return 0;
		}
	}
	
	/// <summary>
	/// Each tick waits 0.05 s and then adds levelMothership, so level 1 yields 20 per second. It
	/// then updates the text and the bar, and re-arms augmentation so that Update starts the next
	/// tick.
	/// </summary>
	public virtual IEnumerator Production ()
	{
        
		yield return new WaitForSeconds (0.05f);
        
		// Clamps at 500; from 498 at level 3 the result is 500, not 501.
		if (production + levelMothership >= 500) {
				production = 500;
		} else {
				production += (1 * levelMothership);
		}

		prod_Vert.text = "" + production; 
										
		augmentation = true;
		// The bar's right edge sits at production / 9, so a full 500 reaches about 55.6.
		prodBarScript.newVertices[2] = new Vector3(production / 9, 0, -19);
		prodBarScript.newVertices[3] = new Vector3(production / 9, 0, -5);
		prodBarScript.mesh.vertices = prodBarScript.newVertices;
        
        
        
	}

	/// <summary>
	/// dir_deleted stays false while the 3 s wait is pending and returns to true after the line is
	/// hidden.
	/// </summary>
	public virtual IEnumerator DeleteDirection ()
	{
		dir_deleted = false;
		yield return new WaitForSeconds (3);
		((LineRenderer)GameObject.Find ("FeedbackDeplacement_Vert").GetComponent (typeof(LineRenderer))).enabled = false;
		dir_deleted = true;
	}
	
	/// <summary>
	/// Buttons show alpha 1 when affordable and 0.2 when not; the nuke icon dims only to 0.5,
	/// sharing the 100 threshold with ship2.
	/// </summary>
	public virtual void eclairageBoutons ()
	{
		if (production < 50) {
			Color col = ship1_btnTag.renderer.material.color;
			col.a = 0.2f;
			ship1_btnTag.renderer.material.color = col;
		}
		else if (production >= 50) {
				Color col = ship1_btnTag.renderer.material.color;
				col.a = 1;
				ship1_btnTag.renderer.material.color = col;
		}
		
		if (production < 100) {
			Color col = ship2_btnTag.renderer.material.color;
			col.a = 0.2f;
			ship2_btnTag.renderer.material.color = col;
			Color col2 = nuke_btn.renderer.material.color;
			col2.a = 0.5f;
			nuke_btn.renderer.material.color = col2;
		}
		else if (production >= 100) {
			Color col = ship2_btnTag.renderer.material.color;
			col.a = 1;
			ship2_btnTag.renderer.material.color = col;
			Color col2 = nuke_btn.renderer.material.color;
			col2.a = 1;
			nuke_btn.renderer.material.color = col2;
		}
		if (production < 150) {
			Color col = ship3_btnTag.renderer.material.color;
			col.a = 0.2f;
			ship3_btnTag.renderer.material.color = col;
		}
		else if (production >= 150) {
				Color col = ship3_btnTag.renderer.material.color;
				col.a = 1;
				ship3_btnTag.renderer.material.color = col;
		}
		
	}
	
	
	/// <summary>
	/// Recomputes the live ship total from the static counters each frame; the purchase checks
	/// compare this value against max_vaisseaux.
	/// </summary>
	public virtual void checkNbFighter ()
	{
		nb_vaisseaux_vert = FIGHTER + INTERCEPTOR + BOMBER;
		popVerte.text = "SHIPS : " + nb_vaisseaux_vert + "/" + max_vaisseaux;
		
	}
	
	/// <summary>
	/// Flashes the pressed button to alpha 0.5 for 0.02 s, then sets alpha 1 or 0.2 depending on
	/// whether the remaining production still covers cout.
	/// </summary>
	public virtual IEnumerator whiteBtns (GameObject cible, int cout)
	{
		Color col = cible.renderer.material.color;
		col.a = 0.5f;
		cible.renderer.material.color = col;
		yield return new WaitForSeconds (0.02f);
		if (production >= cout) {
			Color col2 = cible.renderer.material.color;
			col2.a = 1;
			cible.renderer.material.color = col2;
		}
		else{
			Color col2 = cible.renderer.material.color;
			col2.a = 0.2f;
			cible.renderer.material.color = col2;
		}
	}
	
	
	/// <summary>
	/// Waits temps seconds, then starts the panel sliding in through Update.
	/// </summary>
	public virtual IEnumerator UpgradePanel (int temps)
	{
		yield return new WaitForSeconds (temps);
       	upgradeUp = false;
	}
	
	/// <summary>
	/// Starts the slide out and allows the next countdown to open the panel again.
	/// </summary>
	public virtual void MaskUpgradePanel ()
	{
		upgradeUp = true;
		upgradeDown = false;
		upgradewait = false;
	}
	
	public void  Main ()
	{
	}
	
	
}
