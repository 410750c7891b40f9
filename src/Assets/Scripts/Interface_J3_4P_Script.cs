/*
 * Runs the yellow player's touch interface in a multiplayer match: production points, ship
 * spawning, a nuclear missile, mothership steering, target colour and a timed upgrade panel. Start
 * caches scene objects and sets initial values. Update runs only while the game is unpaused and
 * the yellow mothership is alive. It keeps one Production coroutine ticking and slides the upgrade
 * panel in and out. It then reads each touch against colliders found by raycast and refreshes
 * button transparency from the current production. The other coroutines handle short visual
 * timing: button flashes and hiding the direction line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 162,219,414
[Serializable]
public class Interface_J3_4P_Script : MonoBehaviour
{
	public GameObject ship1;

	public GameObject ship2;

	public GameObject ship3;

	public GameObject nuclear_missile;

	/// <summary>
	/// Set to true in Start and not read again by the code shown.
	/// </summary>
	public bool usine;

	/// <summary>
	/// Not assigned or read by the code shown.
	/// </summary>
	public int repair;

	/// <summary>
	/// Population cap, set in the Inspector; a ship button spawns nothing once the counted ships
	/// reach it.
	/// </summary>
	public int max_vaisseaux;

	[HideInInspector]
	public GameObject ship1_btnTag;

	[HideInInspector]
	public GameObject ship2_btnTag;

	[HideInInspector]
	public GameObject ship3_btnTag;

	/// <summary>
	/// Per-type spawn counters; checkNbFighter sums them into the population shown on screen.
	/// </summary>
	[HideInInspector]
	public int FIGHTER_J;

	[HideInInspector]
	public int BOMBER_J;

	[HideInInspector]
	public int INTERCEPTOR_J;

	/// <summary>
	/// Production gained per Production tick, and the only value the prodBoost upgrade raises.
	/// </summary>
	[HideInInspector]
	public int levelMothership;

	[HideInInspector]
	public float Vitesse;

	/// <summary>
	/// Spendable points, capped at 500 by Production; ship and nuke purchases subtract their cost
	/// from it.
	/// </summary>
	[HideInInspector]
	public float production;

	[HideInInspector]
	public GameObject nuke_btn;

	private GameObject mothership;

	/// <summary>
	/// True when no Production coroutine is pending, so Update starts at most one at a time.
	/// </summary>
	private bool augmentation;

	private float prod;

	private GameObject cameraInterface;

	private GameObject MainCamera;

	private bool mothershipfocused;

	private int nb_vaisseaux_jaune;

	private GameObject infosbouclier;

	private TextMesh popJaune;

	private TextMesh prod_Jaune;

	private Transform mothershipTransform;

	/// <summary>
	/// False while the upgrade panel slides in.
	/// </summary>
	private bool upgradeUp;

	/// <summary>
	/// False while the panel slides out after an upgrade is chosen.
	/// </summary>
	private bool upgradeDown;

	/// <summary>
	/// Latches once per panel opening so the timer value of 1 does not reopen it every frame.
	/// </summary>
	private bool upgradewait;

	private GameObject upgradepanel;

	/// <summary>
	/// Multiplier from the finger-to-mothership offset to velocity; each mothershipBoost adds 0.1.
	/// </summary>
	private float Vitesse_Mothership;

	private bool mothershipjaunefocused;

	/// <summary>
	/// Finger id of the touch that began on the yellow mothership; only that finger steers it or
	/// fires the nuke.
	/// </summary>
	private int idtouchjaune;

	private ProdBarScript prodBarScript;

	private bool breakmove;

	private Vector3 mothershipStartpos;

	[HideInInspector]
	public string colortarget;

	/// <summary>
	/// True when no DeleteDirection timer is counting.
	/// </summary>
	private bool dir_deleted;

	/// <summary>
	/// Receives ChronoUpgradeScript.tempsUpgrade when an upgrade is bought; not read in the code
	/// shown.
	/// </summary>
	private int waitingtime;

	public virtual void Start()
	{
		waitingtime = 30;
		colortarget = "green";
		dir_deleted = true;
		// A scale of 31 marks the selected target button and 20 the others, so green starts
		// selected.
		GameObject.Find("InterfaceJ3/Target_buttons/Target_Vert").transform.localScale = new Vector3(31, 0, 31);
		GameObject.Find("InterfaceJ3/Target_buttons/Target_Rouge").transform.localScale = new Vector3(20, 0, 20);
		GameObject.Find("InterfaceJ3/Target_buttons/Target_Bleu").transform.localScale = new Vector3(20, 0, 20);
		FIGHTER_J = 0;
		BOMBER_J = 0;
		INTERCEPTOR_J = 0;
		nb_vaisseaux_jaune = 0;
		Vitesse = 40;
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
		// The direction line and upgrade colliders start disabled so the hidden panel cannot be
		// tapped.
		mothershipStartpos = new Vector3(0, 0, 0);
		((LineRenderer)GameObject.Find("FeedbackDeplacement_Jaune").GetComponent(typeof(LineRenderer))).enabled = false;
		((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
		((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
		((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
	}

	public virtual void Update()
	{
		// Everything below is skipped while paused (timeScale not 1) or after the yellow
		// mothership dies.
		if (Time.timeScale == 1 && ((MothershipJaune)mothership.GetComponent(typeof(MothershipJaune))).isAlive == true)
		{
			checkNbFighter();
			((LineRenderer)GameObject.Find("FeedbackDeplacement_Jaune").GetComponent(typeof(LineRenderer))).SetPosition(0, new Vector3(mothership.transform.position.x, -20, mothership.transform.position.z));
			// The flag is cleared here and set again only at the end of Production, so ticks never
			// overlap.
			if (augmentation == true)
			{
				augmentation = false;
				StartCoroutine(Production());
			}
			// Slide-in: moves the panel along its own +x at 100 units per second until its local x
			// is 2 or less, then enables the three upgrade colliders.
			if (!upgradeUp)
			{
				if (!(upgradepanel.transform.localPosition.x <= 2))
				{
					upgradepanel.transform.Translate(new Vector3(1, 0, 0) * 100 * Time.deltaTime, Space.Self);
				}
				else
				{
					upgradeUp = true;
					((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = true;
					((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = true;
					((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = true;
				}
			}
			else if (!upgradewait && ChronoUpgradeScript.tempsUpgrade == 1)
			{
				upgradewait = true;
				upgradeDown = true;
				upgradeUp = false;
			}
			// Slide-out, started by MaskUpgradePanel: moves along -x until local x reaches 15.
			if (!upgradeDown)
			{
				if (!(upgradepanel.transform.localPosition.x >= 15))
				{
					upgradepanel.transform.Translate(new Vector3(-1, 0, 0) * 100 * Time.deltaTime, Space.Self);
				}
				else
				{
					upgradeDown = true;
				}
			}
			// Touches are handled in order within one frame, each using the ship count computed at
			// the top of this frame.
			int i = 0;
			while (i < Input.touchCount)
			{
				Ray ray = MainCamera.camera.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit hit = default(RaycastHit);
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					// A touch that begins on the yellow mothership captures it for that finger and
					// records the start position.
					if (Physics.Raycast(ray, out hit, Mathf.Infinity) && hit.collider.tag == "MothershipJaune")
					{
						mothershipStartpos = mothershipTransform.position;
						mothershipjaunefocused = true;
						idtouchjaune = Input.GetTouch(i).fingerId;
					}
				}
				else if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
				{
					// All purchases and selections happen on release, judged by the collider under
					// the finger at that moment.
					if (Physics.Raycast(ray, out hit, Mathf.Infinity))
					{
						bool infoShown = infosbouclier.activeSelf;
						if (hit.collider.tag == "ship1jaune")
						{
							// Fighter button: costs 50 and needs room under max_vaisseaux, e.g.
							// 120 points leaves 70 after the spawn.
							if (!(production < 50) && nb_vaisseaux_jaune < max_vaisseaux)
							{
								Camera.main.audio.Play();
								if (infoShown)
								{
									infosbouclier.SetActive(false);
								}
								production -= 50;
								// Flashes the pressed button; its final alpha depends on what
								// remains after the deduction.
								StartCoroutine(whiteBtns(hit.collider.gameObject, 50));
								UnityEngine.Object.Instantiate(ship1, mothershipTransform.position, ship1.transform.rotation);
								FIGHTER_J += 1;
							}
						}
						else if (hit.collider.tag == "ship2jaune")
						{
							if (!(production < 100) && nb_vaisseaux_jaune < max_vaisseaux)
							{
								Camera.main.audio.Play();
								if (infoShown)
								{
									infosbouclier.SetActive(false);
								}
								production -= 100;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 100));
								UnityEngine.Object.Instantiate(ship2, mothershipTransform.position, ship2.transform.rotation);
								INTERCEPTOR_J += 1;
							}
						}
						else if (hit.collider.tag == "ship3jaune")
						{
							if (!(production < 150) && nb_vaisseaux_jaune < max_vaisseaux)
							{
								Camera.main.audio.Play();
								if (infoShown)
								{
									infosbouclier.SetActive(false);
								}
								production -= 150;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 150));
								UnityEngine.Object.Instantiate(ship3, mothershipTransform.position, mothershipTransform.transform.rotation);
								BOMBER_J += 1;
							}
						}
						else
						{
							// Releasing the steering finger on the yellow mothership itself fires
							// the nuke for 100 points. Focus is cleared even when points are
							// short.
							if (mothershipjaunefocused && hit.collider.tag == "MothershipJaune" && Input.GetTouch(i).fingerId == idtouchjaune)
							{
								mothershipjaunefocused = false;
								if (!(production < 100))
								{
									Camera.main.audio.Play();
									production -= 100;
									UnityEngine.Object.Instantiate(nuclear_missile, mothershipTransform.position, mothershipTransform.rotation);
								}
							}
							else if (hit.collider.tag == "mothershipBoost_J" && upgradeDown == true && upgradeUp == true)
							{
								Camera.main.audio.Play();
								waitingtime = ChronoUpgradeScript.tempsUpgrade;
								((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								((MothershipJaune)mothership.GetComponent(typeof(MothershipJaune))).bouclier = ((MothershipJaune)mothership.GetComponent(typeof(MothershipJaune))).bouclier + 50;
								if (!(((MothershipJaune)mothership.GetComponent(typeof(MothershipJaune))).bouclier < 100))
								{
									((MothershipJaune)mothership.GetComponent(typeof(MothershipJaune))).bouclier = 100;
								}
								Vitesse_Mothership += 0.1f;
								// Starts the slide-out and clears the latch so a later timer value
								// of 1 can reopen the panel.
								MaskUpgradePanel();
							}
							else if (hit.collider.tag == "nukeBoost_J" && upgradeDown == true && upgradeUp == true)
							{
								Camera.main.audio.Play();
								waitingtime = ChronoUpgradeScript.tempsUpgrade;
								((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								// Nuke upgrade changes shared static values, so it affects
								// missiles launched after this point.
								NuclearStaticScript.degats_J += 50;
								NuclearStaticScript.Vitesse_J += 5;
								MaskUpgradePanel();
							}
							else if (hit.collider.tag == "prodBoost_J" && upgradeDown == true && upgradeUp == true)
							{
								Camera.main.audio.Play();
								waitingtime = ChronoUpgradeScript.tempsUpgrade;
								((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								((SphereCollider)GameObject.Find("InterfaceJ3/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								levelMothership++;
								MaskUpgradePanel();
							}
							else if (hit.collider.tag == "JaunecontreRouge" || hit.collider.tag == "MothershipRouge" && (Input.GetTouch(i).fingerId == idtouchjaune && mothershipjaunefocused))
							{
								GameObject.Find("InterfaceJ3/Target_buttons/Target_Rouge").transform.localScale = new Vector3(31, 0, 31);
								GameObject.Find("InterfaceJ3/Target_buttons/Target_Vert").transform.localScale = new Vector3(20, 0, 20);
								GameObject.Find("InterfaceJ3/Target_buttons/Target_Bleu").transform.localScale = new Vector3(20, 0, 20);
								colortarget = "red";
							}
							else if (hit.collider.tag == "JaunecontreVert" || hit.collider.tag == "MothershipVert" && (Input.GetTouch(i).fingerId == idtouchjaune && mothershipjaunefocused))
							{
								GameObject.Find("InterfaceJ3/Target_buttons/Target_Vert").transform.localScale = new Vector3(31, 0, 31);
								GameObject.Find("InterfaceJ3/Target_buttons/Target_Rouge").transform.localScale = new Vector3(20, 0, 20);
								GameObject.Find("InterfaceJ3/Target_buttons/Target_Bleu").transform.localScale = new Vector3(20, 0, 20);
								colortarget = "green";
							}
							else if (hit.collider.tag == "JaunecontreBleu" || hit.collider.tag == "MothershipBleu" && (Input.GetTouch(i).fingerId == idtouchjaune && mothershipjaunefocused))
							{
								GameObject.Find("InterfaceJ3/Target_buttons/Target_Bleu").transform.localScale = new Vector3(31, 0, 31);
								GameObject.Find("InterfaceJ3/Target_buttons/Target_Vert").transform.localScale = new Vector3(20, 0, 20);
								GameObject.Find("InterfaceJ3/Target_buttons/Target_Rouge").transform.localScale = new Vector3(20, 0, 20);
								colortarget = "blue";
							}
						}
					}
					// Any release by the steering finger ends steering, whatever it landed on.
					if (Input.GetTouch(i).fingerId == idtouchjaune)
					{
						mothershipjaunefocused = false;
					}
				}
				else if (Input.GetTouch(i).phase == TouchPhase.Moved && Input.GetTouch(i).fingerId == idtouchjaune)
				{
					// Steering only: the finger's world point, whose x and z feed both the line
					// and the velocity.
					Vector3 touchPoint = MainCamera.camera.ScreenToWorldPoint(Input.GetTouch(i).position);
					if (mothershipjaunefocused)
					{
						// Restarts the hide timer so the direction line vanishes 3 seconds after
						// the last movement. The string form lets StopCoroutine cancel the pending
						// run.
						StopCoroutine("DeleteDirection");
						dir_deleted = true;
						((Renderer)GameObject.Find("FeedbackDeplacement_Jaune").GetComponent(typeof(LineRenderer))).enabled = true;
						((LineRenderer)GameObject.Find("FeedbackDeplacement_Jaune").GetComponent(typeof(LineRenderer))).SetPosition(1, new Vector3(touchPoint.x, 0, touchPoint.z));
						if (dir_deleted)
						{
							StartCoroutine("DeleteDirection");
						}
						mothershipStartpos = mothershipTransform.position;
						mothership.rigidbody.velocity = Vector3.zero;
						// Velocity is the offset from the mothership to the finger, times
						// Vitesse_Mothership. A finger 50 units away at 0.1 gives speed 5, so the
						// ship slows as it nears the finger.
						mothership.rigidbody.velocity = new Vector3(-mothershipStartpos.x + touchPoint.x, 0, -mothershipStartpos.z + touchPoint.z) * Vitesse_Mothership;
					}
				}
				i++;
			}
			// Runs after all touches, so button alpha reflects the points left after this frame's
			// purchases.
			eclairageBoutons();
		}
	}

	/// <summary>
	/// One tick every 0.05 seconds, restarted by Update through the augmentation flag. It adds
	/// levelMothership points and caps at 500. At 498 with level 3, 501 is not below 500, so the
	/// value becomes exactly 500.
	/// </summary>
	public virtual IEnumerator Production()
	{
		yield return new WaitForSeconds(0.05f);
		if (!(production + levelMothership < 500))
		{
			production = 500;
		}
		else
		{
			production += 1 * levelMothership;
		}
		prod_Jaune.text = "" + production;
		augmentation = true;
		// Stretches the bar's right edge to production / 9, so a full 500 reaches about 55.6.
		prodBarScript.newVertices[2] = new Vector3(production / 9, 0, -19);
		prodBarScript.newVertices[3] = new Vector3(production / 9, 0, -5);
		prodBarScript.mesh.vertices = prodBarScript.newVertices;
	}

	public virtual IEnumerator DeleteDirection()
	{
		dir_deleted = false;
		yield return new WaitForSeconds(3);
		((Renderer)GameObject.Find("FeedbackDeplacement_Jaune").GetComponent(typeof(LineRenderer))).enabled = false;
		dir_deleted = true;
	}

	/// <summary>
	/// Fades each button whose cost exceeds current points: alpha 0.2 for ships and 0.5 for the
	/// nuke, 1 when affordable. Thresholds match the costs 50, 100 and 150, and 100 for the nuke.
	/// </summary>
	public virtual void eclairageBoutons()
	{
		if (!(production >= 50))
		{
			Color ship1Color = ship1_btnTag.renderer.material.color;
			ship1Color.a = 0.2f;
			ship1_btnTag.renderer.material.color = ship1Color;
		}
		else
		{
			Color ship1Color = ship1_btnTag.renderer.material.color;
			ship1Color.a = 1;
			ship1_btnTag.renderer.material.color = ship1Color;
		}
		if (!(production >= 100))
		{
			Color ship2Color = ship2_btnTag.renderer.material.color;
			ship2Color.a = 0.2f;
			ship2_btnTag.renderer.material.color = ship2Color;
			Color nukeColor = nuke_btn.renderer.material.color;
			nukeColor.a = 0.5f;
			nuke_btn.renderer.material.color = nukeColor;
		}
		else
		{
			Color ship2Color = ship2_btnTag.renderer.material.color;
			ship2Color.a = 1;
			ship2_btnTag.renderer.material.color = ship2Color;
			Color nukeColor = nuke_btn.renderer.material.color;
			nukeColor.a = 1;
			nuke_btn.renderer.material.color = nukeColor;
		}
		if (!(production >= 150))
		{
			Color ship3Color = ship3_btnTag.renderer.material.color;
			ship3Color.a = 0.2f;
			ship3_btnTag.renderer.material.color = ship3Color;
		}
		else
		{
			Color ship3Color = ship3_btnTag.renderer.material.color;
			ship3Color.a = 1;
			ship3_btnTag.renderer.material.color = ship3Color;
		}
	}

	/// <summary>
	/// Recomputed every frame from the three counters, so the on-screen text follows each spawn.
	/// For example, 3 fighters, 1 interceptor and 2 bombers with a cap of 10 shows "SHIPS : 6/10".
	/// </summary>
	public virtual void checkNbFighter()
	{
		nb_vaisseaux_jaune = FIGHTER_J + INTERCEPTOR_J + BOMBER_J;
		popJaune.text = "SHIPS : " + nb_vaisseaux_jaune + "/" + max_vaisseaux;
	}

	/// <summary>
	/// Brief press feedback: half alpha for 0.02 seconds, then 1 or 0.2 depending on whether the
	/// cost cout is still affordable.
	/// </summary>
	public virtual IEnumerator whiteBtns(GameObject cible, int cout)
	{
		Color color = cible.renderer.material.color;
		color.a = 0.5f;
		cible.renderer.material.color = color;
		yield return new WaitForSeconds(0.02f);
		// Colour is read again after the wait so only its alpha is changed.
		color = cible.renderer.material.color;
		if (!(production < cout))
		{
			color.a = 1;
		}
		else
		{
			color.a = 0.2f;
		}
		cible.renderer.material.color = color;
	}

	/// <summary>
	/// Reopens the panel after temps seconds by clearing upgradeUp; not started by the code shown.
	/// </summary>
	public virtual IEnumerator UpgradePanel(int temps)
	{
		yield return new WaitForSeconds(temps);
		upgradeUp = false;
	}

	/// <summary>
	/// Puts the panel into its slide-out state. The ship stays in this state until local x reaches
	/// 15.
	/// </summary>
	public virtual void MaskUpgradePanel()
	{
		upgradeUp = true;
		upgradeDown = false;
		upgradewait = false;
	}
}
#pragma warning restore 162,219,414
