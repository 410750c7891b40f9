/*
 * Runs the first player's touch interface in a four-player match. It builds up production points
 * and spends them to spawn ships or launch a nuclear missile from the green mothership. It also
 * steers that mothership by dragging and picks which opponent colour is targeted. Update drives
 * everything once per frame, restarting the Production coroutine each time the previous run has
 * finished. Ship counts and production live in static fields, so other scripts can read them, and
 * Start resets them. An upgrade panel slides in when a timer script signals, offers three boosts,
 * and slides back out after one is picked.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Interface_J1_4P_Script : MonoBehaviour
{
	public GameObject ship1;

	public GameObject ship2;

	public GameObject ship3;

	public GameObject nuclear_missile;

	public bool usine;

	public int repair;

	/// <summary>
	/// Population cap: no ship of any of the three types is bought while the summed counters are at
	/// or above it.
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

	[NonSerialized]
	public static int FIGHTER;

	[NonSerialized]
	public static int BOMBER;

	[NonSerialized]
	public static int INTERCEPTOR;

	/// <summary>
	/// Points added per Production tick; each prodBoost pick raises it by one.
	/// </summary>
	[NonSerialized]
	public static int levelMothership;

	[NonSerialized]
	public static float Vitesse_MV;

	/// <summary>
	/// Current production points, capped at 500 by Production. Ships cost 50, 100 or 150 and the
	/// nuke costs 100, each checked before subtracting.
	/// </summary>
	[NonSerialized]
	public static float production;

	private bool breakmove;

	private GameObject mothership;

	/// <summary>
	/// True when no Production coroutine is pending, so Update keeps at most one running at a time.
	/// </summary>
	private bool augmentation;

	private float prod;

	private GameObject cameraInterface;

	private GameObject MainCamera;

	private bool mothershipfocused;

	/// <summary>
	/// Sum of the three static ship counters, refreshed by checkNbFighter at the start of each
	/// active frame.
	/// </summary>
	private int nb_vaisseaux_vert;

	private GameObject infosbouclier;

	private TextMesh popVerte;

	private TextMesh prod_Vert;

	private Transform mothershipTransform;

	private DeplacementMothershipScript mothershipmovescript;

	/// <summary>
	/// False while the upgrade panel slides in; true once it has arrived or been dismissed.
	/// </summary>
	private bool upgradeUp;

	/// <summary>
	/// False while the panel slides back out after a pick.
	/// </summary>
	private bool upgradeDown;

	/// <summary>
	/// Set when the panel opens for the timer signal, so it is not reopened every frame while
	/// tempsUpgrade stays 1. MaskUpgradePanel clears it.
	/// </summary>
	private bool upgradewait;

	private GameObject upgradepanel;

	/// <summary>
	/// Factor turning the drag offset into mothership velocity; each mothershipBoost pick adds 0.1.
	/// </summary>
	private float Vitesse_Mothership;

	/// <summary>
	/// True from a touch beginning on the green mothership until that finger lifts. It gates
	/// dragging, the nuke launch and drag-to-target.
	/// </summary>
	private bool mothershipvertfocused;

	/// <summary>
	/// fingerId of the touch that began on the mothership, so other fingers cannot steer it or
	/// fire.
	/// </summary>
	private int idtouchvert;

	private ProdBarScript prodBarScript;

	private Vector3 mothershipStartpos;

	/// <summary>
	/// Selected opponent: "red", "yellow" or "blue".
	/// </summary>
	[HideInInspector]
	public string colortarget;

	/// <summary>
	/// False while a DeleteDirection timer is waiting, true otherwise.
	/// </summary>
	private bool dir_deleted;

	private int waitingtime;

	public virtual void Start()
	{
		waitingtime = 30;
		breakmove = false;
		dir_deleted = true;
		colortarget = "red";
		// Marks red as the starting target by scaling its button to 31 against 20 for the other
		// two.
		GameObject.Find("InterfaceJ1/Target_buttons/Target_Rouge").transform.localScale = new Vector3(31, 0, 31);
		GameObject.Find("InterfaceJ1/Target_buttons/Target_Jaune").transform.localScale = new Vector3(20, 0, 20);
		GameObject.Find("InterfaceJ1/Target_buttons/Target_Bleu").transform.localScale = new Vector3(20, 0, 20);
		// Static fields outlive the scene in Unity, so the match-wide counters are reset here.
		Interface_J1_4P_Script.FIGHTER = 0;
		Interface_J1_4P_Script.BOMBER = 0;
		Interface_J1_4P_Script.INTERCEPTOR = 0;
		nb_vaisseaux_vert = 0;
		Interface_J1_4P_Script.Vitesse_MV = 40;
		mothershipfocused = false;
		usine = true;
		Interface_J1_4P_Script.levelMothership = 1;
		Interface_J1_4P_Script.production = 125;
		augmentation = true;
		MainCamera = GameObject.Find("MainCamera");
		mothership = GameObject.Find("MothershipVert");
		mothershipTransform = mothership.transform;
		infosbouclier = GameObject.Find("Messages/Text_Vert_1");
		popVerte = (TextMesh)GameObject.Find("Population_Verte").GetComponent(typeof(TextMesh));
		prod_Vert = (TextMesh)GameObject.Find("Prod_j1").GetComponent(typeof(TextMesh));
		prodBarScript = (ProdBarScript)GameObject.Find("InterfaceJ1/Prod").GetComponent(typeof(ProdBarScript));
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
		mothershipStartpos = new Vector3(0, 0, 0);
		((LineRenderer)GameObject.Find("FeedbackDeplacement_Vert").GetComponent(typeof(LineRenderer))).enabled = false;
		((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
		((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
		((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
	}
	
	public virtual void Update()
	{
		// Nothing runs unless timeScale is exactly 1 and the mothership is alive. Production also
		// stops then, because the coroutine is not restarted.
		if (Time.timeScale == 1 && ((MothershipVert)mothership.GetComponent(typeof(MothershipVert))).isAlive == true)
		{
			// Counts ships first so this frame's purchase checks use current totals.
			checkNbFighter();
			((LineRenderer)GameObject.Find("FeedbackDeplacement_Vert").GetComponent(typeof(LineRenderer))).SetPosition(0, new Vector3(mothership.transform.position.x, -20, mothership.transform.position.z));
			if (augmentation == true)
			{
				augmentation = false;
				StartCoroutine(Production());
			}
			// Slides the panel along local -x at 100 units per second until local x is 2 or less.
			// It then enables the three boost colliders, so picks only land on a panel at rest.
			if (!upgradeUp)
			{
				if (!(upgradepanel.transform.localPosition.x <= 2))
				{
					upgradepanel.transform.Translate(new Vector3(-1, 0, 0) * 100 * Time.deltaTime, Space.Self);
				}
				else
				{
					upgradeUp = true;
					((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = true;
					((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = true;
					((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = true;
				}
			}
			else if (!upgradewait && ChronoUpgradeScript.tempsUpgrade == 1)
			{
				// Opening starts when the timer reports 1 and the panel is idle. upgradeDown is
				// forced true, so an unfinished slide-out is abandoned.
				upgradewait = true;
				upgradeDown = true;
				upgradeUp = false;
			}
			if (!upgradeDown)
			{
				// After a pick, slides the panel right until local x reaches 15.
				if (!(upgradepanel.transform.localPosition.x >= 15))
				{
					upgradepanel.transform.Translate(new Vector3(1, 0, 0) * 100 * Time.deltaTime, Space.Self);
				}
				else
				{
					upgradeDown = true;
				}
			}
			int i = default(int);
			Ray ray = default(Ray);
			RaycastHit hit = default(RaycastHit);
			bool infoVisible = default(bool);
			Vector3 touchWorldPos = default(Vector3);
			// A touch beginning on the mothership focuses it. Ended or Canceled resolves a tap by
			// whatever collider lies under the finger at release. Moved steers the mothership.
			for (i = 0; i < Input.touchCount; i++)
			{
				ray = MainCamera.camera.ScreenPointToRay(Input.GetTouch(i).position);
				hit = default(RaycastHit);
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					// Only a touch that starts on the green mothership can later drag it or fire.
					if (Physics.Raycast(ray, out hit, float.PositiveInfinity) && hit.collider.tag == "MothershipVert")
					{
						mothershipStartpos = mothershipTransform.position;
						mothershipvertfocused = true;
						idtouchvert = Input.GetTouch(i).fingerId;
					}
				}
				else if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
				{
					if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
					{
						infoVisible = infosbouclier.activeSelf;
						// ship1 counts as FIGHTER, ship2 as INTERCEPTOR and ship3 as BOMBER; all
						// three share max_vaisseaux through checkNbFighter.
						if (hit.collider.tag == "ship1")
						{
							// Example: with 120 points and room under the cap, ship1 leaves 70. At
							// 120 a ship3 tap, costing 150, does nothing.
							if (!(production < 50) && nb_vaisseaux_vert < max_vaisseaux)
							{
								Camera.main.audio.Play();
								if (infoVisible)
								{
									infosbouclier.SetActive(false);
								}
								production -= 50;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 50));
								Instantiate(ship1, mothershipTransform.position, ship1.transform.rotation);
								Interface_J1_4P_Script.FIGHTER++;
							}
						}
						else if (hit.collider.tag == "ship2")
						{
							if (!(production < 100) && nb_vaisseaux_vert < max_vaisseaux)
							{
								Camera.main.audio.Play();
								if (infoVisible)
								{
									infosbouclier.SetActive(false);
								}
								production -= 100;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 100));
								Instantiate(ship2, mothershipTransform.position, ship2.transform.rotation);
								Interface_J1_4P_Script.INTERCEPTOR++;
							}
						}
						else if (hit.collider.tag == "ship3")
						{
							if (!(production < 150) && nb_vaisseaux_vert < max_vaisseaux)
							{
								Camera.main.audio.Play();
								if (infoVisible)
								{
									infosbouclier.SetActive(false);
								}
								production -= 150;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 150));
								Instantiate(ship3, mothershipTransform.position, ship3.transform.rotation);
								Interface_J1_4P_Script.BOMBER++;
							}
						}
						else if (hit.collider.tag == "MothershipVert" && (Input.GetTouch(i).fingerId == idtouchvert && mothershipvertfocused))
						{
							// Releasing the focusing finger on the own mothership launches a
							// missile for 100 points. The ship cap does not limit it.
							mothershipvertfocused = false;
							if (!(production < 100))
							{
								Camera.main.audio.Play();
								production -= 100;
								Instantiate(nuclear_missile, mothershipTransform.position, mothershipTransform.rotation);
							}
						}
						else if (hit.collider.tag == "mothershipBoost_V" && upgradeDown == true && upgradeUp == true)
						{
							// Boosts are taken only while the panel is still. All three colliders
							// are switched off at once, so no second boost can be picked until the
							// panel opens again.
							Camera.main.audio.Play();
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((MothershipVert)mothership.GetComponent(typeof(MothershipVert))).bouclier = ((MothershipVert)mothership.GetComponent(typeof(MothershipVert))).bouclier + 50;
							// Shield gains 50, capped at 100: 70 becomes 120, then 100.
							if (!(((MothershipVert)mothership.GetComponent(typeof(MothershipVert))).bouclier < 100))
							{
								((MothershipVert)mothership.GetComponent(typeof(MothershipVert))).bouclier = 100;
							}
							Vitesse_Mothership += 0.1f;
							MaskUpgradePanel();
						}
						else if (hit.collider.tag == "nukeBoost_V" && upgradeDown == true && upgradeUp == true)
						{
							Camera.main.audio.Play();
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							// Raises the green side's static nuke values on NuclearStaticScript by
							// 50 and 5.
							NuclearStaticScript.degats_V += 50;
							NuclearStaticScript.Vitesse_V += 5;
							MaskUpgradePanel();
						}
						else if (hit.collider.tag == "prodBoost_V" && upgradeDown == true && upgradeUp == true)
						{
							Camera.main.audio.Play();
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ1/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							// Adds one point per Production tick, for example from 1 to 2.
							Interface_J1_4P_Script.levelMothership++;
							MaskUpgradePanel();
						}
						else if (hit.collider.tag == "VertcontreRouge" || (hit.collider.tag == "MothershipRouge" && (Input.GetTouch(i).fingerId == idtouchvert && mothershipvertfocused)))
						{
							// The target changes either when a target button is tapped with any
							// finger, or when a drag from the own mothership is released on that
							// opponent's mothership. The chosen button is enlarged.
							Camera.main.audio.Play();
							GameObject.Find("InterfaceJ1/Target_buttons/Target_Rouge").transform.localScale = new Vector3(31, 0, 31);
							GameObject.Find("InterfaceJ1/Target_buttons/Target_Bleu").transform.localScale = new Vector3(20, 0, 20);
							GameObject.Find("InterfaceJ1/Target_buttons/Target_Jaune").transform.localScale = new Vector3(20, 0, 20);
							colortarget = "red";
						}
						else if (hit.collider.tag == "VertcontreJaune" || (hit.collider.tag == "MothershipJaune" && (Input.GetTouch(i).fingerId == idtouchvert && mothershipvertfocused)))
						{
							Camera.main.audio.Play();
							GameObject.Find("InterfaceJ1/Target_buttons/Target_Jaune").transform.localScale = new Vector3(31, 0, 31);
							GameObject.Find("InterfaceJ1/Target_buttons/Target_Bleu").transform.localScale = new Vector3(20, 0, 20);
							GameObject.Find("InterfaceJ1/Target_buttons/Target_Rouge").transform.localScale = new Vector3(20, 0, 20);
							colortarget = "yellow";
						}
						else if (hit.collider.tag == "VertcontreBleu" || (hit.collider.tag == "MothershipBleu" && (Input.GetTouch(i).fingerId == idtouchvert && mothershipvertfocused)))
						{
							Camera.main.audio.Play();
							GameObject.Find("InterfaceJ1/Target_buttons/Target_Bleu").transform.localScale = new Vector3(31, 0, 31);
							GameObject.Find("InterfaceJ1/Target_buttons/Target_Rouge").transform.localScale = new Vector3(20, 0, 20);
							GameObject.Find("InterfaceJ1/Target_buttons/Target_Jaune").transform.localScale = new Vector3(20, 0, 20);
							colortarget = "blue";
						}
					}
					// Any release of the focusing finger ends the focus, wherever it lands.
					if (Input.GetTouch(i).fingerId == idtouchvert)
					{
						mothershipvertfocused = false;
					}
				}
				else if (Input.GetTouch(i).phase == TouchPhase.Moved && Input.GetTouch(i).fingerId == idtouchvert)
				{
					touchWorldPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
					if (mothershipvertfocused)
					{
						// The timer restarts on every movement, so the direction line stays
						// visible until three seconds after the last drag.
						StopCoroutine("DeleteDirection");
						dir_deleted = true;
						((LineRenderer)GameObject.Find("FeedbackDeplacement_Vert").GetComponent(typeof(LineRenderer))).enabled = true;
						((LineRenderer)GameObject.Find("FeedbackDeplacement_Vert").GetComponent(typeof(LineRenderer))).SetPosition(1, new Vector3(touchWorldPos.x, 0, touchWorldPos.z));
						if (dir_deleted)
						{
							StartCoroutine("DeleteDirection");
						}
						mothershipStartpos = mothershipTransform.position;
						mothership.rigidbody.velocity = Vector3.zero;
						// Velocity is the offset from mothership to touch, in the x-z plane, times
						// Vitesse_Mothership. Example: mothership at origin, touch at (50, 0,
						// -20), factor 0.1, gives (5, 0, -2). Longer drags move faster.
						mothership.rigidbody.velocity = new Vector3(-mothershipStartpos.x + touchWorldPos.x, 0, -mothershipStartpos.z + touchWorldPos.z) * Vitesse_Mothership;
					}
				}
			}
			// Runs after input, so button transparency reflects this frame's purchases.
			eclairageBoutons();
		}
	}
	
	public virtual IEnumerator Production()
	{
		// Each run waits 0.05 s and adds levelMothership once. At level 1, production rises by at
		// most 20 points per second, since the next frame restarts the coroutine.
		yield return new WaitForSeconds(0.05f);
		// Clamp example: at 498 with level 3, 501 is not below 500, so production becomes exactly
		// 500.
		if (!(production + levelMothership < 500))
		{
			production = 500;
		}
		else
		{
			production += 1 * Interface_J1_4P_Script.levelMothership;
		}
		prod_Vert.text = "" + production;
		augmentation = true;
		// The bar's right edge sits at x = production / 9: about 55.6 when full at 500, and 0 when
		// empty.
		prodBarScript.newVertices[2] = new Vector3(production / 9, 0, -19);
		prodBarScript.newVertices[3] = new Vector3(production / 9, 0, -5);
		prodBarScript.mesh.vertices = prodBarScript.newVertices;
	}
	
	public virtual IEnumerator DeleteDirection()
	{
		// Cleared for the three-second wait so the flag shows a timer is pending.
		dir_deleted = false;
		yield return new WaitForSeconds(3);
		((LineRenderer)GameObject.Find("FeedbackDeplacement_Vert").GetComponent(typeof(LineRenderer))).enabled = false;
		dir_deleted = true;
	}
	
	public virtual void eclairageBoutons()
	{
		Color color;
		// Unaffordable ship buttons fade to alpha 0.2, affordable ones show at 1. The nuke icon
		// uses 0.5 below 100 points.
		if (!(production >= 50))
		{
			color = ship1_btnTag.renderer.material.color;
			color.a = 0.2f;
			ship1_btnTag.renderer.material.color = color;
		}
		else if (!(production < 50))
		{
			color = ship1_btnTag.renderer.material.color;
			color.a = 1;
			ship1_btnTag.renderer.material.color = color;
		}
		if (!(production >= 100))
		{
			color = ship2_btnTag.renderer.material.color;
			color.a = 0.2f;
			ship2_btnTag.renderer.material.color = color;
			color = nuke_btn.renderer.material.color;
			color.a = 0.5f;
			nuke_btn.renderer.material.color = color;
		}
		else if (!(production < 100))
		{
			color = ship2_btnTag.renderer.material.color;
			color.a = 1;
			ship2_btnTag.renderer.material.color = color;
			color = nuke_btn.renderer.material.color;
			color.a = 1;
			nuke_btn.renderer.material.color = color;
		}
		if (!(production >= 150))
		{
			color = ship3_btnTag.renderer.material.color;
			color.a = 0.2f;
			ship3_btnTag.renderer.material.color = color;
		}
		else if (!(production < 150))
		{
			color = ship3_btnTag.renderer.material.color;
			color.a = 1;
			ship3_btnTag.renderer.material.color = color;
		}
	}
	
	public virtual void checkNbFighter()
	{
		// Rebuilds the total from the static counters each frame and shows it against the cap,
		// e.g. "SHIPS : 7/20".
		nb_vaisseaux_vert = Interface_J1_4P_Script.FIGHTER + Interface_J1_4P_Script.INTERCEPTOR + Interface_J1_4P_Script.BOMBER;
		popVerte.text = "SHIPS : " + nb_vaisseaux_vert + "/" + max_vaisseaux;
	}
	
	public virtual IEnumerator whiteBtns(GameObject cible, int cout)
	{
		// Gives brief pressed feedback at alpha 0.5. After 0.02 s the button returns to 1 if its
		// cost is still affordable, otherwise 0.2. Example: buying a fighter at 80 leaves 30, so
		// the button fades to 0.2.
		Color pressed = cible.renderer.material.color;
		pressed.a = 0.5f;
		cible.renderer.material.color = pressed;
		yield return new WaitForSeconds(0.02f);
		if (!(production < cout))
		{
			Color available = cible.renderer.material.color;
			available.a = 1;
			cible.renderer.material.color = available;
		}
		else
		{
			Color unavailable = cible.renderer.material.color;
			unavailable.a = 0.2f;
			cible.renderer.material.color = unavailable;
		}
	}
	
	public virtual IEnumerator UpgradePanel(int temps)
	{
		yield return new WaitForSeconds(temps);
		upgradeUp = false;
	}
	
	public virtual void MaskUpgradePanel()
	{
		// Starts the slide-out and clears upgradewait, so the timer's next signal can reopen the
		// panel.
		upgradeUp = true;
		upgradeDown = false;
		upgradewait = false;
	}

	public virtual void Main()
	{
	}
}
