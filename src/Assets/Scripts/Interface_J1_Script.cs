/*
 * Runs the green player's touch controls. Each frame, while the time scale is 1, it recounts
 * ships, keeps one production tick pending, slides the upgrade panel in or out and reads every
 * touch. Releasing a touch on a ship button spends production to spawn that ship at the
 * mothership. A touch that begins and ends on the mothership fires a missile, and dragging that
 * same finger sets the mothership's velocity toward it. Production rises in 0.05-second coroutine
 * ticks, is capped at 500, and drives the bar mesh and button alpha. Start must run first because
 * every scene lookup is cached there.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Interface_J1_Script : MonoBehaviour {
	/// <summary>
	/// Prefabs spawned at the mothership's position; ship1 costs 50, ship2 costs 100 and ship3
	/// costs 150.
	/// </summary>
	public GameObject ship1;
	public GameObject ship2;
	public GameObject ship3;
	/// <summary>
	/// Spawned with the mothership's rotation for a cost of 100.
	/// </summary>
	public GameObject nuclear_missile;
	public bool usine;
	public int repair;
	/// <summary>
	/// A purchase is allowed only while the sum of the three static counters is below this cap.
	/// </summary>
	public int max_vaisseaux;
	[HideInInspector]
	public GameObject ship1_btnTag;
	[NonSerialized]
	public static int FIGHTER;
	[HideInInspector]
	public GameObject ship2_btnTag;
	[NonSerialized]
	public static int BOMBER;
	[HideInInspector]
	public GameObject ship3_btnTag;
	[NonSerialized]
	public static int INTERCEPTOR;
	[HideInInspector]
	public GameObject nuke_btn;
	[NonSerialized]
	public static int levelMothership;
	[NonSerialized]
	public static float Vitesse_MV;
	private GameObject mothership;
	/// <summary>
	/// Gate that keeps one Production coroutine pending at a time: it is cleared when a tick starts
	/// and set again when the tick ends.
	/// </summary>
	private bool augmentation;
	private float prod;
	private GameObject cameraInterface;
	private GameObject MainCamera;
	private bool mothershipfocused;
	/// <summary>
	/// Recomputed at the start of each frame, before touches are handled.
	/// </summary>
	private int nb_vaisseaux_vert;
	private GameObject infosbouclier;
	private TextMesh popVerte;
	private TextMesh prod_Vert;
	private Transform mothershipTransform;
	private DeplacementMothershipScript mothershipmovescript;
	[NonSerialized]
	public static float production;
	/// <summary>
	/// False while the panel slides in.
	/// </summary>
	private bool upgradeUp;
	/// <summary>
	/// False while the panel slides out.
	/// </summary>
	private bool upgradeDown;
	/// <summary>
	/// Once set, it stays set until MaskUpgradePanel, so the chrono value cannot reopen the panel
	/// that is already showing.
	/// </summary>
	private bool upgradewait;
	private GameObject upgradepanel;
	/// <summary>
	/// Multiplier on the drag velocity and on MoveObject's rate; starts at 0.1 and gains 0.1 per
	/// mothership boost.
	/// </summary>
	private float Vitesse_Mothership;
	private bool mothershipvertfocused;
	/// <summary>
	/// fingerId of the touch that began on the mothership; only that finger's moves steer it.
	/// </summary>
	private int idtouchvert;
	private ProdBarScript prodBarScript;
	/// <summary>
	/// Set on the first touch of the mothership and not cleared here; it stops MoveObject and
	/// DeplacementMothership.
	/// </summary>
	private bool breakmove;
	private Vector3 mothershipStartpos;
	[HideInInspector]
	public string colortarget;
	private int error_num;
	private bool dir_deleted;
	private GameObject feedbackvert;
	public virtual void Start ()
	{
		breakmove = false;
		dir_deleted = true;
		colortarget = "red";
		FIGHTER = 0;
		BOMBER = 0;
		INTERCEPTOR = 0;
		nb_vaisseaux_vert = 0;
		Vitesse_MV = 25;
		mothershipfocused = false;
		usine = true;
		levelMothership = 1;
		production = 125;
		augmentation = true;
		// These lookups go by name, path or tag; each object must exist, because later code
		// dereferences the results without checks.
		MainCamera = GameObject.Find("MainCamera");
		mothership = GameObject.Find("MothershipVert");
		mothershipTransform = mothership.transform;
		infosbouclier = GameObject.Find("Messages/Text_Vert_1");
		popVerte = ((TextMesh)GameObject.Find("Population_Verte").GetComponent(typeof(TextMesh)));
		prod_Vert = ((TextMesh)GameObject.Find("Prod_j1").GetComponent(typeof(TextMesh)));
		prodBarScript = ((ProdBarScript)GameObject.Find("InterfaceJ1/Prod").GetComponent(typeof(ProdBarScript)));
		ship1_btnTag = GameObject.FindWithTag("ship1");
		ship2_btnTag = GameObject.FindWithTag("ship2");
		ship3_btnTag = GameObject.FindWithTag("ship3");
		nuke_btn = GameObject.Find("MothershipVert/Nuke_Icon");
		upgradeUp = true;
		upgradeDown = true;
		upgradewait = false;
		upgradepanel = GameObject.Find("InterfaceJ1/Upgrades");
		idtouchvert = 0;
		mothershipvertfocused = false;
		Vitesse_Mothership = 0.1f;
		// After this reset, the drag line is hidden and the three upgrade colliders are disabled,
		// so raycasts cannot hit the buttons until the panel has slid in.
		mothershipStartpos = new Vector3(0, 0, 0);
		((LineRenderer)GameObject.Find("FeedbackDeplacement_Vert").GetComponent(typeof(LineRenderer))).enabled = false;
		((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
		((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
		((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
		feedbackvert = GameObject.Find("FeedbackDeplacement_Vert");
	}
	
	public virtual void Update ()
	{
		// Everything is skipped unless the time scale is exactly 1, for example while paused at 0.
		if (Time.timeScale == 1) {
			// The line that follows pins the drag line's start to the mothership's x and z at y
			// -20.
			checkNbFighter();
			((LineRenderer)feedbackvert.GetComponent(typeof(LineRenderer))).SetPosition(0, new Vector3(mothershipTransform.position.x, -20, mothershipTransform.position.z));
			if (augmentation == true) {
				augmentation = false;
				StartCoroutine(Production());
			}
			// Moves the panel along its own x axis at 100 units per second until its local x is at
			// most 2. It then plays the panel's sound and enables the upgrade colliders.
			if (!upgradeUp) {
				if (!(upgradepanel.transform.localPosition.x <= 2)) {
					upgradepanel.transform.Translate(new Vector3(1, 0, 0) * 100 * Time.deltaTime, Space.Self);
				}
				else {
					upgradeUp = true;
					GameObject.Find("InterfaceJ1/Upgrades").audio.Play();
					((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = true;
					((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = true;
					((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = true;
				}
			}
			else if (!upgradewait) {
				// An exact value of 1 starts the slide-in. upgradewait then blocks this branch
				// until an upgrade is chosen.
				if (ChronoUpgradeScript.tempsUpgrade == 1) {
					upgradewait = true;
					upgradeDown = true;
					upgradeUp = false;
				}
			}
			if (!upgradeDown) {
				// Slides back at 100 units per second until the local x reaches 15.
				if (!(upgradepanel.transform.localPosition.x >= 15)) {
					upgradepanel.transform.Translate(new Vector3(- 1, 0, 0) * 100 * Time.deltaTime, Space.Self);
				}
				else {
					upgradeDown = true;
				}
			}
			int i;
			for (i = 0; i < Input.touchCount; i++) {
				Ray ray = MainCamera.camera.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit hit = new RaycastHit();
				// Only a touch that begins on the mothership captures the finger and sets focus.
				if (Input.GetTouch(i).phase == TouchPhase.Began && Physics.Raycast(ray, out hit, Mathf.Infinity) && (hit.collider.tag == "MothershipVert")) {
					breakmove = true;
					mothershipStartpos = mothershipTransform.position;
					mothershipvertfocused = true;
					idtouchvert = Input.GetTouch(i).fingerId;
				}
				// Purchases read the release position, so the finger must end on the button.
				if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled) {
					if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
						bool infosbouclierActif = infosbouclier.activeSelf;
						if (hit.collider.tag == "ship1") {
							// Example: production 60 with 3 of 10 ships passes this check;
							// production drops to 10 and whiteBtns then dims the button.
							if (!(production < 50) && nb_vaisseaux_vert < max_vaisseaux) {
								Camera.main.audio.Play();
								if (infosbouclierActif) {
									infosbouclier.SetActive(false);
								}
								production -= 50;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 50));
								Instantiate(ship1, mothershipTransform.position, ship1.transform.rotation);
								FIGHTER++;
							}
						}
						else if (hit.collider.tag == "ship2") {
							if (!(production < 100) && nb_vaisseaux_vert < max_vaisseaux) {
								Camera.main.audio.Play();
								if (infosbouclierActif) {
									infosbouclier.SetActive(false);
								}
								production -= 100;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 100));
								Instantiate(ship2, mothershipTransform.position, ship2.transform.rotation);
								INTERCEPTOR++;
							}
						}
						else if (hit.collider.tag == "ship3") {
							if (!(production < 150) && nb_vaisseaux_vert < max_vaisseaux) {
								Camera.main.audio.Play();
								if (infosbouclierActif) {
									infosbouclier.SetActive(false);
								}
								production -= 150;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 150));
								Instantiate(ship3, mothershipTransform.position, ship3.transform.rotation);
								BOMBER++;
							}
						}
						else if (mothershipvertfocused && hit.collider.tag == "MothershipVert") {
							mothershipvertfocused = false;
							if (!(production < 100)) {
								Camera.main.audio.Play();
								production -= 100;
								Instantiate(nuclear_missile, mothershipTransform.position, mothershipTransform.rotation);
							}
						}
						else if (hit.collider.tag == "mothershipBoost_V" && upgradeDown == true && upgradeUp == true) {
							Camera.main.audio.Play();
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((MothershipVert)mothership.GetComponent(typeof(MothershipVert))).bouclier = ((MothershipVert)mothership.GetComponent(typeof(MothershipVert))).bouclier + 50;
							// The shield is raised by 50 and clamped at 100; for example, 70
							// becomes 120, then 100.
							if (!(((MothershipVert)mothership.GetComponent(typeof(MothershipVert))).bouclier < 100)) {
								((MothershipVert)mothership.GetComponent(typeof(MothershipVert))).bouclier = 100;
							}
							// Raises the drag speed factor, for example from 0.1 to 0.2.
							Vitesse_Mothership += 0.1f;
							MaskUpgradePanel();
						}
						else if (hit.collider.tag == "nukeBoost_V" && upgradeDown == true && upgradeUp == true) {
							Camera.main.audio.Play();
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							// The nuke upgrade raises the shared missile damage and speed values.
							NuclearStaticScript.degats_V += 50;
							NuclearStaticScript.Vitesse_V += 5;
							MaskUpgradePanel();
						}
						else if (hit.collider.tag == "prodBoost_V" && upgradeDown == true && upgradeUp == true) {
							Camera.main.audio.Play();
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							// Each level adds one more unit of production per tick.
							levelMothership++;
							MaskUpgradePanel();
						}
					}
					// Releasing the captured finger drops focus, so the mothership stops
					// responding to it.
					if (Input.GetTouch(i).fingerId == idtouchvert) {
						mothershipvertfocused = false;
					}
				}
				if (Input.GetTouch(i).phase == TouchPhase.Moved) {
					if (Input.GetTouch(i).fingerId == idtouchvert) {
						Vector3 targetDir = MainCamera.camera.ScreenToWorldPoint(Input.GetTouch(i).position);
						if (mothershipvertfocused) {
							// Stopping the pending hide timer and setting dir_deleted just before
							// the check means every move restarts the three-second countdown.
							StopCoroutine("DeleteDirection");
							dir_deleted = true;
							((LineRenderer)GameObject.Find("FeedbackDeplacement_Vert").GetComponent(typeof(LineRenderer))).enabled = true;
							((LineRenderer)GameObject.Find("FeedbackDeplacement_Vert").GetComponent(typeof(LineRenderer))).SetPosition(1, new Vector3(targetDir.x, 0, targetDir.z));
							if (dir_deleted) {
								StartCoroutine("DeleteDirection");
							}
							mothershipStartpos = mothershipTransform.position;
							mothership.rigidbody.velocity = Vector3.zero;
							// Velocity is the xz offset to the finger times the speed factor. A
							// target 40 units away at 0.1 gives 4 units per second, so the ship
							// slows as it closes in.
							mothership.rigidbody.velocity = new Vector3(- mothershipStartpos.x + targetDir.x, 0, - mothershipStartpos.z + targetDir.z) * Vitesse_Mothership;
						}
					}
				}
			}
			// Button alpha is refreshed after purchases so it matches the production left.
			eclairageBoutons();
		}
	}
	
	/// <summary>
	/// Interpolates from the mothership's current position to endpoint over MoveObject, unless a
	/// touch has already set breakmove.
	/// </summary>
	public virtual IEnumerator DeplacementMothership(Vector3 startpoint, Vector3 endpoint)
	{
		if (!breakmove) {
			Vector3 pointA = mothershipTransform.position;
			yield return StartCoroutine(MoveObject(mothershipTransform, pointA, endpoint, 3.0f));
		}
	}
	
	/// <summary>
	/// The rate is Vitesse_Mothership / time. At 0.1 over 3, i grows by deltaTime/30 per frame, so
	/// the move takes about 30 seconds. If breakmove is set, i jumps to 1 and the loop ends on the
	/// next check.
	/// </summary>
	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0.0f;
		float rate = Vitesse_Mothership / time;
		while (i < 1.0f) {
			if (!breakmove) {
				i += Time.deltaTime * rate;
				thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			}
			else {
				i = 1.0f;
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// After 0.05 seconds it adds levelMothership, clamped to 500; for example, 499.5 at level 2
	/// becomes 500. Setting augmentation lets the next Update start another tick. The bar's far
	/// vertices sit at x = production / 9, so 500 places them near 55.6.
	/// </summary>
	public virtual IEnumerator Production()
	{
		yield return new WaitForSeconds(0.05f);
		if (!(production + levelMothership < 500)) {
			production = 500;
		}
		else {
			production = (production + (1 * levelMothership));
		}
		augmentation = true;
		prodBarScript.newVertices[2] = new Vector3(production / 9, 0, - 19);
		prodBarScript.newVertices[3] = new Vector3(production / 9, 0, - 5);
		prodBarScript.mesh.vertices = prodBarScript.newVertices;
	}
	
	/// <summary>
	/// Hides the drag line three seconds after the last restart. dir_deleted stays false while the
	/// timer is pending.
	/// </summary>
	public virtual IEnumerator DeleteDirection()
	{
		dir_deleted = false;
		yield return new WaitForSeconds(3);
		((LineRenderer)feedbackvert.GetComponent(typeof(LineRenderer))).enabled = false;
		dir_deleted = true;
	}
	
	/// <summary>
	/// Each ship button is opaque when production covers its cost and at alpha 0.2 otherwise. The
	/// nuke icon follows the 100 threshold but uses alpha 0.5 when production is short.
	/// </summary>
	public virtual void eclairageBoutons()
	{
		Color couleur;
		if (!(production >= 50)) {
			couleur = ship1_btnTag.renderer.material.color;
			couleur.a = 0.2f;
			ship1_btnTag.renderer.material.color = couleur;
		}
		else if (!(production < 50)) {
			couleur = ship1_btnTag.renderer.material.color;
			couleur.a = 1;
			ship1_btnTag.renderer.material.color = couleur;
		}
		if (!(production >= 100)) {
			couleur = ship2_btnTag.renderer.material.color;
			couleur.a = 0.2f;
			ship2_btnTag.renderer.material.color = couleur;
			couleur = nuke_btn.renderer.material.color;
			couleur.a = 0.5f;
			nuke_btn.renderer.material.color = couleur;
		}
		else if (!(production < 100)) {
			couleur = ship2_btnTag.renderer.material.color;
			couleur.a = 1;
			ship2_btnTag.renderer.material.color = couleur;
			couleur = nuke_btn.renderer.material.color;
			couleur.a = 1;
			nuke_btn.renderer.material.color = couleur;
		}
		if (!(production >= 150)) {
			couleur = ship3_btnTag.renderer.material.color;
			couleur.a = 0.2f;
			ship3_btnTag.renderer.material.color = couleur;
		}
		else if (!(production < 150)) {
			couleur = ship3_btnTag.renderer.material.color;
			couleur.a = 1;
			ship3_btnTag.renderer.material.color = couleur;
		}
	}
	
	/// <summary>
	/// Refreshes the shared count and the "SHIPS : n/max" label from the three static counters.
	/// </summary>
	public virtual void checkNbFighter()
	{
		nb_vaisseaux_vert = ((FIGHTER + INTERCEPTOR) + BOMBER);
		popVerte.text = "SHIPS : " + nb_vaisseaux_vert + "/" + max_vaisseaux;
	}
	
	/// <summary>
	/// Flashes the tapped button to alpha 0.5 for 0.02 seconds. It then sets alpha 1 if the
	/// remaining production still covers cout, or 0.2 if it does not.
	/// </summary>
	public virtual IEnumerator whiteBtns(GameObject cible, int cout)
	{
		Color couleur = cible.renderer.material.color;
		couleur.a = 0.5f;
		cible.renderer.material.color = couleur;
		yield return new WaitForSeconds(0.02f);
		if (!(production < cout)) {
			couleur = cible.renderer.material.color;
			couleur.a = 1;
			cible.renderer.material.color = couleur;
		}
		else {
			couleur = cible.renderer.material.color;
			couleur.a = 0.2f;
			cible.renderer.material.color = couleur;
		}
	}
	
	/// <summary>
	/// After temps seconds it clears upgradeUp, which starts the slide-in in Update.
	/// </summary>
	public virtual IEnumerator UpgradePanel(int temps)
	{
		yield return new WaitForSeconds(temps);
		upgradeUp = false;
	}
	
	/// <summary>
	/// Starts the slide-out and rearms the wait, so the next chrono value of 1 can open the panel
	/// again.
	/// </summary>
	public virtual void MaskUpgradePanel()
	{
		upgradeUp = true;
		upgradeDown = false;
		upgradewait = false;
	}
	
	public virtual void Main()
	{
	}
}
