/*
 * Runs the red player's touch interface in a four-player match. Production builds up over time and
 * is spent on three ship types and a nuclear missile, all spawned at the red mothership, which the
 * player steers by dragging. Update does its work only while Time.timeScale is 1 and the
 * mothership's MothershipRouge component reports isAlive. Each frame it refreshes the ship count,
 * keeps one Production coroutine chained, slides an upgrade panel in or out, handles each touch,
 * then re-tints the buy buttons. The ship counters, production and level are public statics,
 * shared by every instance and reset in Start.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Interface_J2_4P_Script : MonoBehaviour
{
	/// <summary>
	/// Prefabs spawned at the mothership's position when their button is released; ship3 and the
	/// missile take the mothership's rotation, ship1 and ship2 take the prefab's own.
	/// </summary>
	public GameObject ship1;

	public GameObject ship2;

	public GameObject ship3;

	public GameObject nuclear_missile;

	public bool usine;

	public int repair;

	/// <summary>
	/// Cap on the sum of the three static ship counters; a purchase is refused once that sum,
	/// refreshed at the start of each Update, reaches this value.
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
	/// Incremented here on each purchase and summed by checkNbFighter; being static, they are
	/// shared by every instance and zeroed again in Start.
	/// </summary>
	[NonSerialized]
	public static int FIGHTER_R;

	[NonSerialized]
	public static int BOMBER_R;

	[NonSerialized]
	public static int INTERCEPTOR_R;

	/// <summary>
	/// Amount added to production on each Production tick; the production upgrade raises it by one.
	/// </summary>
	[NonSerialized]
	public static int levelMothership;

	[NonSerialized]
	public static float Vitesse;

	/// <summary>
	/// Spendable resource, kept between 0 and 500 by Production; the costs are 50, 100 and 150 for
	/// the three ships and 100 for the missile.
	/// </summary>
	[NonSerialized]
	public static float production;

	private GameObject mothership;

	/// <summary>
	/// True when no Production coroutine is pending, so Update starts exactly one; Production sets
	/// it back at its end, forming a chain.
	/// </summary>
	private bool augmentation;

	private float prod;

	private GameObject cameraInterface;

	private GameObject MainCamera;

	private bool mothershipfocused;

	private int nb_vaisseaux_rouge;

	private GameObject infosbouclier;

	private TextMesh popRouge;

	private TextMesh prod_Rouge;

	private Transform mothershipTransform;

	/// <summary>
	/// Panel state: upgradeUp false means the panel is sliding in, upgradeDown false means it is
	/// sliding out; both true means it is at rest, and only then are upgrade touches accepted.
	/// </summary>
	private bool upgradeUp;

	private bool upgradeDown;

	/// <summary>
	/// Blocks re-triggering the slide-in while the upgrade timer still reads 1; MaskUpgradePanel
	/// clears it.
	/// </summary>
	private bool upgradewait;

	private GameObject upgradepanel;

	private float Vitesse_Mothership;

	/// <summary>
	/// Set when a touch begins on the red mothership; together with idtouchrouge it decides whether
	/// a drag moves the ship, whether releasing on it fires a missile and whether releasing on an
	/// enemy mothership picks a target.
	/// </summary>
	private bool mothershiprougefocused;

	private int idtouchrouge;

	private ProdBarScript prodBarScript;

	private bool breakmove;

	private Vector3 mothershipStartpos;

	/// <summary>
	/// Currently chosen enemy, one of "blue", "yellow" or "green"; the matching target button is
	/// drawn at scale 31, the other two at 20.
	/// </summary>
	[HideInInspector]
	public string colortarget;

	private int waitingtime;

	private bool dir_deleted;

	public void Start()
	{
		waitingtime = 30;
		breakmove = false;
		dir_deleted = true;
		colortarget = "blue";
		// Blue starts as the target, so its button is enlarged to match colortarget.
		GameObject.Find("InterfaceJ2/Target_buttons/Target_Bleu").transform.localScale = new Vector3(31, 0, 31);
		GameObject.Find("InterfaceJ2/Target_buttons/Target_Jaune").transform.localScale = new Vector3(20, 0, 20);
		GameObject.Find("InterfaceJ2/Target_buttons/Target_Vert").transform.localScale = new Vector3(20, 0, 20);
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
		MainCamera = GameObject.Find("MainCamera");
		mothership = GameObject.Find("MothershipRouge");
		mothershipTransform = mothership.transform;
		infosbouclier = GameObject.Find("Messages/Text_Rouge_1");
		popRouge = (TextMesh)GameObject.Find("Population_Rouge").GetComponent(typeof(TextMesh));
		prod_Rouge = (TextMesh)GameObject.Find("Prod_j2").GetComponent(typeof(TextMesh));
		prodBarScript = (ProdBarScript)GameObject.Find("InterfaceJ2/Prod").GetComponent(typeof(ProdBarScript));
		ship1_btnTag = GameObject.FindWithTag("ship1rouge");
		ship2_btnTag = GameObject.FindWithTag("ship2rouge");
		ship3_btnTag = GameObject.FindWithTag("ship3rouge");
		nuke_btn = GameObject.Find("MothershipRouge/Nuke_Icon");
		upgradeUp = true;
		upgradeDown = true;
		upgradewait = false;
		upgradepanel = GameObject.Find("InterfaceJ2/Upgrades");
		idtouchrouge = 0;
		mothershiprougefocused = false;
		Vitesse_Mothership = 0.1f;
		mothershipStartpos = new Vector3(0, 0, 0);
		((LineRenderer)GameObject.Find("FeedbackDeplacement_Rouge").GetComponent(typeof(LineRenderer))).enabled = false;
		((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
		((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
		((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
	}

	public void Update()
	{
		if (Time.timeScale == 1 && ((MothershipRouge)mothership.GetComponent(typeof(MothershipRouge))).isAlive)
		{
			// Refreshing the count first means the max_vaisseaux checks below use this frame's
			// totals.
			checkNbFighter();
			((LineRenderer)GameObject.Find("FeedbackDeplacement_Rouge").GetComponent(typeof(LineRenderer))).SetPosition(0, new Vector3(mothership.transform.position.x, -20, mothership.transform.position.z));
			if (augmentation)
			{
				augmentation = false;
				StartCoroutine(Production());
			}
			// Slides the panel at 100 units per second until its local x is 2 or less, then
			// enables the three upgrade colliders.
			if (!upgradeUp)
			{
				if (!(upgradepanel.transform.localPosition.x <= 2))
				{
					upgradepanel.transform.Translate(new Vector3(1, 0, 0) * 100 * Time.deltaTime, Space.Self);
				}
				else
				{
					upgradeUp = true;
					((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = true;
					((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = true;
					((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = true;
				}
			}
			else if (!upgradewait && ChronoUpgradeScript.tempsUpgrade == 1)
			{
				// Triggered when the upgrade timer reads 1: starts the slide-in and marks it so
				// the same reading does not restart it.
				upgradewait = true;
				upgradeDown = true;
				upgradeUp = false;
			}
			// Slides the panel back until its local x reaches 15.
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
			// Each touch is raycast from the main camera; the mothership is grabbed on Began,
			// purchases, upgrades and targeting happen on Ended or Canceled, and Moved steers.
			for (int x = 0; x < Input.touchCount; x++)
			{
				Ray ray = MainCamera.camera.ScreenPointToRay(Input.GetTouch(x).position);
				RaycastHit hit = default(RaycastHit);
				if (Input.GetTouch(x).phase == TouchPhase.Began)
				{
					// Records which finger grabbed the mothership so later phases only react to
					// that finger.
					if (Physics.Raycast(ray, out hit, float.PositiveInfinity) && hit.collider.tag == "MothershipRouge")
					{
						mothershipStartpos = mothershipTransform.position;
						mothershiprougefocused = true;
						idtouchrouge = Input.GetTouch(x).fingerId;
					}
				}
				else if (Input.GetTouch(x).phase == TouchPhase.Ended || Input.GetTouch(x).phase == TouchPhase.Canceled)
				{
					if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
					{
						// Any successful ship purchase hides this message if it is shown.
						bool showinfosbouclier = infosbouclier.activeSelf;
						if (hit.collider.tag == "ship1rouge")
						{
							// A ship needs both enough production and room under the cap; for
							// example, with production 60, ship1 (50) succeeds, leaving 10, while
							// ship2 (100) is refused.
							if (!(production < 50) && nb_vaisseaux_rouge < max_vaisseaux)
							{
								Camera.main.audio.Play();
								if (showinfosbouclier)
								{
									infosbouclier.SetActive(false);
								}
								production -= 50;
								// Flashes the pressed button, then resets its alpha against the
								// new production value.
								StartCoroutine(whiteBtns(hit.collider.gameObject, 50));
								UnityEngine.Object.Instantiate(ship1, mothershipTransform.position, ship1.transform.rotation);
								FIGHTER_R++;
							}
						}
						else if (hit.collider.tag == "ship2rouge")
						{
							if (!(production < 100) && nb_vaisseaux_rouge < max_vaisseaux)
							{
								Camera.main.audio.Play();
								if (showinfosbouclier)
								{
									infosbouclier.SetActive(false);
								}
								production -= 100;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 100));
								UnityEngine.Object.Instantiate(ship2, mothershipTransform.position, ship2.transform.rotation);
								INTERCEPTOR_R++;
							}
						}
						else if (hit.collider.tag == "ship3rouge")
						{
							if (!(production < 150) && nb_vaisseaux_rouge < max_vaisseaux)
							{
								Camera.main.audio.Play();
								if (showinfosbouclier)
								{
									infosbouclier.SetActive(false);
								}
								production -= 150;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 150));
								UnityEngine.Object.Instantiate(ship3, mothershipTransform.position, mothershipTransform.rotation);
								BOMBER_R++;
							}
						}
						else if (hit.collider.tag == "MothershipRouge" && Input.GetTouch(x).fingerId == idtouchrouge && mothershiprougefocused)
						{
							// Missile fires only when the same finger that grabbed the mothership
							// is released on it, and costs 100.
							mothershiprougefocused = false;
							if (!(production < 100))
							{
								Camera.main.audio.Play();
								production -= 100;
								UnityEngine.Object.Instantiate(nuclear_missile, mothershipTransform.position, mothershipTransform.rotation);
							}
						}
						else if (hit.collider.tag == "mothershipBoost_R" && upgradeDown && upgradeUp)
						{
							// Each of the three upgrades disables all three colliders at once, so
							// only one choice is taken per panel showing.
							Camera.main.audio.Play();
							((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							// Shield rises by 50 and is clamped at 100; from 70 it would go to 120
							// and end at 100.
							MothershipRouge.bouclier += 50;
							if (!(MothershipRouge.bouclier < 100))
							{
								MothershipRouge.bouclier = 100f;
							}
							// Raises the factor applied to the drag vector, so later drags move
							// the mothership faster.
							Vitesse_Mothership += 0.1f;
							// Starts the slide-out and re-arms the timer check for the next
							// upgrade.
							MaskUpgradePanel();
						}
						else if (hit.collider.tag == "nukeBoost_R" && upgradeDown && upgradeUp)
						{
							Camera.main.audio.Play();
							((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							// Missile upgrades add 50 damage and 5 speed to static values held by
							// NuclearStaticScript.
							NuclearStaticScript.degats_R += 50;
							NuclearStaticScript.Vitesse_R += 5;
							MaskUpgradePanel();
						}
						else if (hit.collider.tag == "prodBoost_R" && upgradeDown && upgradeUp)
						{
							Camera.main.audio.Play();
							((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
							levelMothership++;
							MaskUpgradePanel();
						}
						else if (hit.collider.tag == "RougecontreVert" || (hit.collider.tag == "MothershipVert" && Input.GetTouch(x).fingerId == idtouchrouge && mothershiprougefocused))
						{
							// A target is picked either by its button or by dragging the grabbed
							// mothership onto that enemy's mothership and releasing there.
							GameObject.Find("InterfaceJ2/Target_buttons/Target_Vert").transform.localScale = new Vector3(31, 0, 31);
							GameObject.Find("InterfaceJ2/Target_buttons/Target_Bleu").transform.localScale = new Vector3(20, 0, 20);
							GameObject.Find("InterfaceJ2/Target_buttons/Target_Jaune").transform.localScale = new Vector3(20, 0, 20);
							colortarget = "green";
						}
						else if (hit.collider.tag == "RougecontreJaune" || (hit.collider.tag == "MothershipJaune" && Input.GetTouch(x).fingerId == idtouchrouge && mothershiprougefocused))
						{
							GameObject.Find("InterfaceJ2/Target_buttons/Target_Jaune").transform.localScale = new Vector3(31, 0, 31);
							GameObject.Find("InterfaceJ2/Target_buttons/Target_Bleu").transform.localScale = new Vector3(20, 0, 20);
							GameObject.Find("InterfaceJ2/Target_buttons/Target_Vert").transform.localScale = new Vector3(20, 0, 20);
							colortarget = "yellow";
						}
						else if (hit.collider.tag == "RougecontreBleu" || (hit.collider.tag == "MothershipBleu" && Input.GetTouch(x).fingerId == idtouchrouge && mothershiprougefocused))
						{
							GameObject.Find("InterfaceJ2/Target_buttons/Target_Bleu").transform.localScale = new Vector3(31, 0, 31);
							GameObject.Find("InterfaceJ2/Target_buttons/Target_Vert").transform.localScale = new Vector3(20, 0, 20);
							GameObject.Find("InterfaceJ2/Target_buttons/Target_Jaune").transform.localScale = new Vector3(20, 0, 20);
							colortarget = "blue";
						}
					}
					// Any release of the tracked finger drops the grab, even when the raycast hit
					// nothing.
					if (Input.GetTouch(x).fingerId == idtouchrouge)
					{
						mothershiprougefocused = false;
					}
				}
				else if (Input.GetTouch(x).phase == TouchPhase.Moved)
				{
					if (Input.GetTouch(x).fingerId == idtouchrouge)
					{
						Vector3 touchPos = MainCamera.camera.ScreenToWorldPoint(Input.GetTouch(x).position);
						if (mothershiprougefocused)
						{
							// Restarting DeleteDirection on every move keeps the direction line
							// visible until 3 seconds after the last drag movement.
							StopCoroutine("DeleteDirection");
							dir_deleted = true;
							((LineRenderer)GameObject.Find("FeedbackDeplacement_Rouge").GetComponent(typeof(LineRenderer))).enabled = true;
							((LineRenderer)GameObject.Find("FeedbackDeplacement_Rouge").GetComponent(typeof(LineRenderer))).SetPosition(1, new Vector3(touchPos.x, 0, touchPos.z));
							if (dir_deleted)
							{
								StartCoroutine("DeleteDirection");
							}
							mothershipStartpos = mothershipTransform.position;
							mothership.rigidbody.velocity = Vector3.zero;
							// Velocity is the flat offset from the mothership to the touch point
							// times Vitesse_Mothership; with the ship at (0,0,0), the touch at x
							// 50, z 20 and factor 0.1, the velocity is (5,0,2).
							mothership.rigidbody.velocity = new Vector3(-mothershipStartpos.x + touchPos.x, 0, -mothershipStartpos.z + touchPos.z) * Vitesse_Mothership;
						}
					}
				}
			}
			eclairageBoutons();
		}
	}

	/// <summary>
	/// One tick: after 0.05 seconds adds levelMothership, clamping to 500. From 498 at level 3, 498
	/// + 3 = 501 is not below 500, so production becomes 500. The tick then updates the text and
	/// the bar and re-arms the chain.
	/// </summary>
	public IEnumerator Production()
	{
		yield return new WaitForSeconds(0.05f);
		if (!(production + levelMothership < 500))
		{
			production = 500f;
		}
		else
		{
			production += 1 * levelMothership;
		}
		prod_Rouge.text = "" + production;
		augmentation = true;
		// Bar width follows production divided by 9, so a full 500 stretches the right edge to
		// about x 55.6.
		prodBarScript.newVertices[2] = new Vector3(production / 9, 0, -19);
		prodBarScript.newVertices[3] = new Vector3(production / 9, 0, -5);
		prodBarScript.mesh.vertices = prodBarScript.newVertices;
	}

	public IEnumerator DeleteDirection()
	{
		dir_deleted = false;
		yield return new WaitForSeconds(3f);
		((LineRenderer)GameObject.Find("FeedbackDeplacement_Rouge").GetComponent(typeof(LineRenderer))).enabled = false;
		dir_deleted = true;
	}

	/// <summary>
	/// Affordable buttons get alpha 1 and unaffordable ones 0.2; the nuke icon, which also costs
	/// 100, drops to 0.5 below 100.
	/// </summary>
	public void eclairageBoutons()
	{
		if (!(production >= 50))
		{
			Color color = ship1_btnTag.renderer.material.color;
			color.a = 0.2f;
			ship1_btnTag.renderer.material.color = color;
		}
		else if (!(production < 50))
		{
			Color color = ship1_btnTag.renderer.material.color;
			color.a = 1;
			ship1_btnTag.renderer.material.color = color;
		}
		if (!(production >= 100))
		{
			Color color = ship2_btnTag.renderer.material.color;
			color.a = 0.2f;
			ship2_btnTag.renderer.material.color = color;
			Color nukeColor = nuke_btn.renderer.material.color;
			nukeColor.a = 0.5f;
			nuke_btn.renderer.material.color = nukeColor;
		}
		else if (!(production < 100))
		{
			Color color = ship2_btnTag.renderer.material.color;
			color.a = 1;
			ship2_btnTag.renderer.material.color = color;
			Color nukeColor = nuke_btn.renderer.material.color;
			nukeColor.a = 1;
			nuke_btn.renderer.material.color = nukeColor;
		}
		if (!(production >= 150))
		{
			Color color = ship3_btnTag.renderer.material.color;
			color.a = 0.2f;
			ship3_btnTag.renderer.material.color = color;
		}
		else if (!(production < 150))
		{
			Color color = ship3_btnTag.renderer.material.color;
			color.a = 1;
			ship3_btnTag.renderer.material.color = color;
		}
	}

	/// <summary>
	/// Sums the three static counters into the cached total and shows it as "SHIPS : n/max".
	/// </summary>
	public void checkNbFighter()
	{
		nb_vaisseaux_rouge = FIGHTER_R + INTERCEPTOR_R + BOMBER_R;
		popRouge.text = "SHIPS : " + nb_vaisseaux_rouge + "/" + max_vaisseaux;
	}

	/// <summary>
	/// Sets alpha 0.5 for 0.02 seconds, then 1 if cout is still affordable, else 0.2.
	/// </summary>
	public IEnumerator whiteBtns(GameObject cible, int cout)
	{
		Color color = cible.renderer.material.color;
		color.a = 0.5f;
		cible.renderer.material.color = color;
		yield return new WaitForSeconds(0.02f);
		if (!(production < cout))
		{
			Color restored = cible.renderer.material.color;
			restored.a = 1;
			cible.renderer.material.color = restored;
		}
		else
		{
			Color dimmed = cible.renderer.material.color;
			dimmed.a = 0.2f;
			cible.renderer.material.color = dimmed;
		}
	}

	public IEnumerator UpgradePanel(int temps)
	{
		yield return new WaitForSeconds(temps);
		upgradeUp = false;
	}

	/// <summary>
	/// Leaves upgradeUp true so the slide-in branch stays idle while upgradeDown false drives the
	/// slide-out.
	/// </summary>
	public void MaskUpgradePanel()
	{
		upgradeUp = true;
		upgradeDown = false;
		upgradewait = false;
	}
}
