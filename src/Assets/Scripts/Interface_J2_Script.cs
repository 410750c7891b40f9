/*
 * Runs the red player's side of the match: a production resource builds over time and is spent on
 * ship, missile and upgrade buttons tapped on screen, while dragging from the red mothership
 * steers it. Update does nothing unless Time.timeScale is 1. When it runs, it refreshes the ship
 * count, keeps a Production tick going, slides the upgrade panel, handles every touch and then
 * re-dims the buttons. Ship counters, production and production level are public statics, shared
 * by all instances and reachable from any script. The upgrade panel is sequenced by the upgradeUp,
 * upgradeDown and upgradewait flags together with ChronoUpgradeScript.tempsUpgrade.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Interface_J2_Script : MonoBehaviour
{

	public GameObject ship1;
	public GameObject ship2;
	public GameObject ship3;
	public GameObject nuclear_missile;
	public bool usine;
	[NonSerialized]
	public static int FIGHTER_R;
	[NonSerialized]
	public static int BOMBER_R;
	[NonSerialized]
	public static int INTERCEPTOR_R;
	[NonSerialized]
	public static int levelMothership;
	[NonSerialized]
	public static float Vitesse;
	/// <summary>
	/// This is the spendable resource: Production raises it to at most 500 and each purchase lowers
	/// it. It also sets the prod bar width and the button alpha.
	/// </summary>
	[NonSerialized]
	public static float production;
	GameObject mothership;
	/// <summary>
	/// True when no Production tick is pending; Update starts a tick and clears the flag, and the
	/// tick sets it back, so ticks do not overlap.
	/// </summary>
	bool augmentation;
	float prod;
	GameObject cameraInterface;
	GameObject MainCamera;
	bool mothershipfocused;
	int nb_vaisseaux_rouge;
	GameObject infosbouclier;
	TextMesh popRouge;
	TextMesh prod_Rouge;
	Transform mothershipTransform;
	bool upgradeUp;
	bool upgradeDown;
	/// <summary>
	/// Set once the timer signal has called the panel in, so the slide-in is not re-triggered until
	/// a pick calls MaskUpgradePanel.
	/// </summary>
	bool upgradewait;
	GameObject upgradepanel;
	Transform upgradespanelTransform;
	public int repair;
	float Vitesse_Mothership;
	bool mothershiprougefocused;
	int idtouchrouge;
	ProdBarScript prodBarScript;
	public int max_vaisseaux;
	bool breakmove;
	Vector3 mothershipStartpos;
	[HideInInspector]
	public GameObject ship1_btnTag;
	[HideInInspector]
	public GameObject ship2_btnTag;
	[HideInInspector]
	public GameObject ship3_btnTag;
	[HideInInspector]
	public GameObject nuke_btn;
	[HideInInspector]
	public string colortarget;
	int error_num;
	bool dir_deleted;
	GameObject feedbackrouge;

	// Use this for initialization
	public virtual void Start ()
	{
		breakmove = false;
		dir_deleted = true;
		colortarget = "green";
		FIGHTER_R = 0;
		BOMBER_R = 0;
		INTERCEPTOR_R = 0;
		nb_vaisseaux_rouge = 0;
		Vitesse = 40;
		mothershipfocused = false;
		usine = true;
		levelMothership = 1;
		production = 125;
		augmentation = true;
		MainCamera = GameObject.Find ("MainCamera");
		mothership = GameObject.Find ("MothershipRouge");
		mothershipTransform = mothership.transform;
		infosbouclier = GameObject.Find ("Messages/Text_Rouge_1");
		popRouge = (TextMesh)GameObject.Find ("Population_Rouge").GetComponent (typeof(TextMesh));
		prod_Rouge = (TextMesh)GameObject.Find ("Prod_j2").GetComponent (typeof(TextMesh));
		prodBarScript = (ProdBarScript)GameObject.Find ("InterfaceJ2/Prod").GetComponent (typeof(ProdBarScript));
		ship1_btnTag = GameObject.FindWithTag ("ship1rouge");
		ship2_btnTag = GameObject.FindWithTag ("ship2rouge");
		ship3_btnTag = GameObject.FindWithTag ("ship3rouge");
		nuke_btn = GameObject.Find ("MothershipRouge/Nuke_Icon");
		upgradeUp = true;
		upgradeDown = true;
		upgradewait = false;
		upgradepanel = GameObject.Find ("InterfaceJ2/Upgrades");
		upgradespanelTransform = upgradepanel.transform;
		idtouchrouge = 0;
		mothershiprougefocused = false;
		Vitesse_Mothership = 0.1f;
		mothershipStartpos = new Vector3 (0, 0, 0);
		
		((LineRenderer)GameObject.Find ("FeedbackDeplacement_Rouge").GetComponent (typeof(LineRenderer))).enabled = false;
		((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/mothershipBoost").GetComponent (typeof(SphereCollider))).enabled = false;
		((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/nukeBoost").GetComponent (typeof(SphereCollider))).enabled = false;
		((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/prodBoost").GetComponent (typeof(SphereCollider))).enabled = false;
		// The movement line and the three upgrade colliders start disabled; the upgrade buttons
		// become tappable only after the panel finishes sliding in.
		feedbackrouge = GameObject.Find ("FeedbackDeplacement_Rouge");
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if (Time.timeScale == 1) {
			checkNbFighter ();
			((LineRenderer)feedbackrouge.GetComponent (typeof(LineRenderer))).SetPosition (0, new Vector3 (mothershipTransform.position.x, -20, mothershipTransform.position.z));
			if (augmentation) {
				augmentation = false;
				StartCoroutine (Production ());
			}
			// Slide-in: the panel moves 100 units per second along its own x axis until its local
			// x is 2 or less. Only then are the three upgrade colliders enabled.
			if (!upgradeUp) {
				if (upgradepanel.transform.localPosition.x <= 2) {
					upgradeUp = true;
					((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/mothershipBoost").GetComponent (typeof(SphereCollider))).enabled = true;
					((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/nukeBoost").GetComponent (typeof(SphereCollider))).enabled = true;
					((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/prodBoost").GetComponent (typeof(SphereCollider))).enabled = true;
				} else {
					upgradepanel.transform.Translate (new Vector3 (1, 0, 0) * 100 * Time.deltaTime, Space.Self);
				}
			} else if (!upgradewait && ChronoUpgradeScript.tempsUpgrade == 1) {
				upgradewait = true;
				upgradeDown = true;
				upgradeUp = false;
			}
			// Slide-out after a pick moves the panel the other way until its local x reaches 15.
			if (!upgradeDown) {
				if (!(upgradespanelTransform.localPosition.x >= 15)) {
					upgradespanelTransform.Translate (new Vector3 (-1, 0, 0) * 100 * Time.deltaTime, Space.Self);
				} else {
					upgradeDown = true;
				}
			}
			for (int i = 0; i < Input.touchCount; i++) {
				Ray ray = MainCamera.camera.ScreenPointToRay (Input.GetTouch (i).position);
				RaycastHit hit;
				// A touch that starts on the mothership claims it for steering; its fingerId is
				// kept so that other fingers cannot drag it.
				if (Input.GetTouch (i).phase == TouchPhase.Began && Physics.Raycast (ray, out hit, Mathf.Infinity) && hit.collider.tag == "MothershipRouge") {
					breakmove = true;
					mothershipStartpos = mothershipTransform.position;
					mothershiprougefocused = true;
					idtouchrouge = Input.GetTouch (i).fingerId;
				}
				//fin deplacement
				if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled) {
					// Buttons act on whatever collider is under the finger when it lifts, so a
					// drag that ends on a button also buys.
					if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {
						if (hit.collider.tag == "ship1rouge") {
							// A purchase needs enough production and a ship count, computed at the
							// start of this frame, below max_vaisseaux. For example, with 120
							// production a ship1 leaves 70, while a ship3 costing 150 is refused
							// and nothing changes.
							if (production >= 50 && nb_vaisseaux_rouge < max_vaisseaux) {
								Camera.main.audio.Play ();
								if (infosbouclier.activeSelf) {
									infosbouclier.SetActive (false);
								}
								production -= 50;
								StartCoroutine (whiteBtns (hit.collider.gameObject, 50));
								Instantiate (ship1, mothershipTransform.position, ship1.transform.rotation);
								FIGHTER_R++;
							}
						} else if (hit.collider.tag == "ship2rouge") {
							if (production >= 100 && nb_vaisseaux_rouge < max_vaisseaux) {
								Camera.main.audio.Play ();
								if (infosbouclier.activeSelf) {
									infosbouclier.SetActive (false);
								}
								production -= 100;
								StartCoroutine (whiteBtns (hit.collider.gameObject, 100));
								Instantiate (ship2, mothershipTransform.position, ship2.transform.rotation);
								INTERCEPTOR_R++;
							}
						} else if (hit.collider.tag == "ship3rouge") {
							if (production >= 150 && nb_vaisseaux_rouge < max_vaisseaux) {
								Camera.main.audio.Play ();
								if (infosbouclier.activeSelf) {
									infosbouclier.SetActive (false);
								}
								production -= 150;
								StartCoroutine (whiteBtns (hit.collider.gameObject, 150));
								Instantiate (ship3, mothershipTransform.position, ship3.transform.rotation);
								BOMBER_R++;
							}
						} else if (mothershiprougefocused && hit.collider.tag == "MothershipRouge") {
							mothershiprougefocused = false;
							// Reached only when the touch began on the mothership and also ends on
							// it. Focus is dropped even if the cost of 100 cannot be paid.
							if (production >= 100) {
								Camera.main.audio.Play ();
								production -= 100;
								Instantiate (nuclear_missile, mothershipTransform.position, mothershipTransform.rotation);
							}
						} else if (hit.collider.tag == "mothershipBoost_R" && upgradeDown && upgradeUp) {
							// Upgrade taps count only while upgradeDown and upgradeUp are both
							// true, that is, while the panel is not sliding. The colliders are
							// switched off first so that a second tap cannot pick again.
							Camera.main.audio.Play ();
							((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/mothershipBoost").GetComponent (typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/nukeBoost").GetComponent (typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/prodBoost").GetComponent (typeof(SphereCollider))).enabled = false;
							// The shield gains 50 and is clamped at 100: 80 becomes 100 and 30
							// becomes 80. The steering multiplier also grows by 0.1.
							MothershipRouge.bouclier += 50;
							if (!(MothershipRouge.bouclier < 100)) {
								MothershipRouge.bouclier = 100;
							}
							Vitesse_Mothership += 0.1f;
							MaskUpgradePanel ();
						} else if (hit.collider.tag == "nukeBoost_R" && upgradeDown && upgradeUp) {
							Camera.main.audio.Play ();
							((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/mothershipBoost").GetComponent (typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/nukeBoost").GetComponent (typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/prodBoost").GetComponent (typeof(SphereCollider))).enabled = false;
							NuclearStaticScript.degats_R += 50;
							NuclearStaticScript.Vitesse_R += 5;
							MaskUpgradePanel ();
						} else if (hit.collider.tag == "prodBoost_R" && upgradeDown && upgradeUp) {
							Camera.main.audio.Play ();
							((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/mothershipBoost").GetComponent (typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/nukeBoost").GetComponent (typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find ("InterfaceJ2/Upgrades/prodBoost").GetComponent (typeof(SphereCollider))).enabled = false;
							// Each level adds 1 more production per tick, so level 2 gives 2 per
							// 0.05 s.
							levelMothership++;
							MaskUpgradePanel ();
						}
					}
					//deplacement
					if (Input.GetTouch (i).fingerId == idtouchrouge) {
						mothershiprougefocused = false;
					}
				} else if (Input.GetTouch (i).phase == TouchPhase.Moved) {
					if (Input.GetTouch (i).fingerId == idtouchrouge) {
						Vector3 point = MainCamera.camera.ScreenToWorldPoint (Input.GetTouch (i).position);
						if (mothershiprougefocused) {
							// Stopping and restarting DeleteDirection on every move restarts its
							// 3-second countdown, so the line disappears 3 s after the last drag
							// movement.
							StopCoroutine ("DeleteDirection");
							dir_deleted = true;
							((LineRenderer)GameObject.Find ("FeedbackDeplacement_Rouge").GetComponent (typeof(LineRenderer))).enabled = true;
							((LineRenderer)GameObject.Find ("FeedbackDeplacement_Rouge").GetComponent (typeof(LineRenderer))).SetPosition (1, new Vector3 (point.x, 0, point.z));
							if (dir_deleted) {
								StartCoroutine ("DeleteDirection");
							}
							mothershipStartpos = mothershipTransform.position;
							mothership.rigidbody.velocity = Vector3.zero;
							// Velocity is the flat offset from the mothership to the finger, times
							// Vitesse_Mothership. For example, with the ship at (0,0,0), the
							// finger at x 30 and z 40, and a multiplier of 0.1, the velocity is
							// (3,0,4).
							mothership.rigidbody.velocity = new Vector3 (-mothershipStartpos.x + point.x, 0, (-mothershipStartpos.z + point.z)) * Vitesse_Mothership ;
						}
					}
				}
			}
			eclairageBoutons ();
		}
	}
	//fin update
	
	public virtual IEnumerator  DeplacementMothership (Vector3 startpoint, Vector3 endpoint)
	{
		// Moves from the current position, not from startpoint, and only if no steering touch has
		// set breakmove.
		if (!breakmove) {
			Vector3 pointA = mothershipTransform.position;
			yield return StartCoroutine (MoveObject (mothershipTransform, pointA, endpoint, 3f));
		}
	}
	
	/// <summary>
	/// Lerps from startPos to endPos, adding deltaTime × Vitesse_Mothership / time each frame; with
	/// 0.1 and 3 the trip takes about 30 s. A true breakmove ends the loop at once and leaves the
	/// object where it is.
	/// </summary>
	public virtual IEnumerator  MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0;
		float rate = Vitesse_Mothership / time;
		while (i < 1 ) {
			if (!breakmove) {
				i += Time.deltaTime * rate;
				thisTransform.position = Vector3.Lerp (startPos, endPos, i);
			} else {
				i = 1;
			}
			yield return null;
			
		}
	}
	
	public virtual IEnumerator  Production ()
	{
		// Each tick adds levelMothership, or snaps to 500 when the sum would reach 500. For
		// example, 499 at level 2 gives 500, and 300 at level 1 gives 301.
		yield return new WaitForSeconds(0.05f);
		if (!(production + levelMothership < 500)) {
			production = 500;
		} else {
			production += 1 * levelMothership;
		}
		
		augmentation = true;
		// The bar is resized by moving its two far vertices to x = production / 9, so 500 gives
		// about 55.6.
		prodBarScript.newVertices [2] = new Vector3 (production / 9, 0, -19);
		prodBarScript.newVertices [3] = new Vector3 (production / 9, 0, -5);
		prodBarScript.mesh.vertices = prodBarScript.newVertices;
	}
	
	public virtual IEnumerator  DeleteDirection ()
	{
		dir_deleted = false;
		yield return new WaitForSeconds(3);
		((LineRenderer)feedbackrouge.GetComponent (typeof(LineRenderer))).enabled = false;
		dir_deleted = true;
	}
	
	/// <summary>
	/// Sets each button's alpha to 0.2 below its cost (50, 100 or 150) and to 1 otherwise. The
	/// missile icon shares the 100 threshold but dims only to 0.5.
	/// </summary>
	public virtual void eclairageBoutons ()
	{
		if (!(production >= 50)) {
			Color ship1Color = ship1_btnTag.renderer.material.color;
			ship1Color.a = 0.2f;
			ship1_btnTag.renderer.material.color = ship1Color;
		} else if (!(production < 50)) {
			Color ship1Color = ship1_btnTag.renderer.material.color;
			ship1Color.a = 1;
			ship1_btnTag.renderer.material.color = ship1Color;
		}
		if (!(production >= 100)) {
			Color ship2Color = ship2_btnTag.renderer.material.color;
			ship2Color.a = 0.2f;
			ship2_btnTag.renderer.material.color = ship2Color;
			Color nukeColor = nuke_btn.renderer.material.color;
			nukeColor.a = 0.5f;
			nuke_btn.renderer.material.color = nukeColor;
		} else if (!(production < 100)) {
			Color ship2Color = ship2_btnTag.renderer.material.color;
			ship2Color.a = 1;
			ship2_btnTag.renderer.material.color = ship2Color;
			Color nukeColor = nuke_btn.renderer.material.color;
			nukeColor.a = 1;
			nuke_btn.renderer.material.color = nukeColor;
		}
		if (!(production >= 150)) {
			Color ship3Color = ship3_btnTag.renderer.material.color;
			ship3Color.a = 0.2f;
			ship3_btnTag.renderer.material.color = ship3Color;
		} else if (!(production < 150)) {
			Color ship3Color = ship3_btnTag.renderer.material.color;
			ship3Color.a = 1;
			ship3_btnTag.renderer.material.color = ship3Color;
		}
		
	}
	
	public virtual void checkNbFighter ()
	{
		nb_vaisseaux_rouge = ((FIGHTER_R + INTERCEPTOR_R) + BOMBER_R);
		popRouge.text = "SHIPS : " + nb_vaisseaux_rouge + "/" + max_vaisseaux;
	}
	
	/// <summary>
	/// Flashes the tapped button to half alpha for 0.02 s, then sets it to 1 or 0.2 depending on
	/// whether production still covers cout.
	/// </summary>
	public virtual IEnumerator  whiteBtns (GameObject cible, int cout)
	{
		Color color = cible.renderer.material.color;
		color.a = 0.5f;
		cible.renderer.material.color = color;
		yield return new WaitForSeconds(0.02f);
		if (!(production < cout)) {
			color = cible.renderer.material.color;
			color.a = 1;
			cible.renderer.material.color = color;
		} else {
			color = cible.renderer.material.color;
			color.a = 0.2f;
			cible.renderer.material.color = color;
		}
	}
	
	/// <summary>
	/// After temps seconds, clearing upgradeUp makes Update slide the panel in.
	/// </summary>
	public virtual IEnumerator  UpgradePanel (int temps)
	{
		yield return new WaitForSeconds(temps);
		upgradeUp = false;
	}
	
	/// <summary>
	/// Ends a pick: clearing upgradeDown starts the slide-out, and clearing upgradewait lets the
	/// next timer signal call the panel in again.
	/// </summary>
	public virtual void MaskUpgradePanel ()
	{
		upgradeUp = true;
		upgradeDown = false;
		upgradewait = false;
	}
	
}
