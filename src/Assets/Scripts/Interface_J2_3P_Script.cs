/*
 * Runs the red player's touch controls and economy, driven from Update only while Time.timeScale
 * is 1. Each frame it recounts ships, restarts the Production coroutine once its previous tick has
 * finished, slides the upgrade panel in or out, and then handles every active touch. Touches that
 * begin on the mothership focus it. Dragging that finger steers the mothership. Releasing on
 * buttons spends production on ships, a missile, upgrades or a target colour. Ship counters,
 * production and the mothership level are static, so other scripts read and change them directly.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Interface_J2_3P_Script : MonoBehaviour
{
	public GameObject ship1;

	public GameObject ship2;

	public GameObject ship3;

	public GameObject nuclear_missile;

	/// <summary>
	/// Set to true in Start, so any Inspector value is overwritten.
	/// </summary>
	public bool usine;

	public int repair;

	/// <summary>
	/// Ship cap, taken from the Inspector and never changed here. A ship can be bought only while
	/// the summed counters are below it.
	/// </summary>
	public int max_vaisseaux;

	/// <summary>
	/// These counters are incremented when ships are bought here and summed by checkNbFighter.
	/// Start sets all three to zero.
	/// </summary>
	[NonSerialized]
	public static int FIGHTER_R;

	[NonSerialized]
	public static int BOMBER_R;

	[NonSerialized]
	public static int INTERCEPTOR_R;

	[HideInInspector]
	public GameObject ship1_btnTag;

	[HideInInspector]
	public GameObject ship2_btnTag;

	[HideInInspector]
	public GameObject ship3_btnTag;

	[HideInInspector]
	public GameObject nuke_btn;

	/// <summary>
	/// Added to production on every tick, so it sets the production rate. Starts at 1 and rises by
	/// one with each prodBoost upgrade.
	/// </summary>
	[NonSerialized]
	public static int levelMothership;

	[NonSerialized]
	public static float Vitesse;

	/// <summary>
	/// Shared resource, started at 125 and capped at 500 by Production. Ships and the missile are
	/// paid from it.
	/// </summary>
	[NonSerialized]
	public static float production;

	private GameObject mothership;

	/// <summary>
	/// Gate for the production loop. Update starts Production only when this is true, and each tick
	/// sets it back to true, so only one tick runs at a time.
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
	/// Panel state flags. When upgradeUp is false the panel slides in, and when upgradeDown is
	/// false it slides out. Upgrade taps are accepted only while both are true, meaning the panel
	/// is still.
	/// </summary>
	private bool upgradeUp;

	private bool upgradeDown;

	/// <summary>
	/// Makes the ChronoUpgradeScript trigger open the panel once. It is cleared again when an
	/// upgrade is chosen.
	/// </summary>
	private bool upgradewait;

	private GameObject upgradepanel;

	/// <summary>
	/// Factor applied to the drag distance to get the mothership's velocity. It starts at 0.1 and
	/// each mothershipBoost adds 0.1.
	/// </summary>
	private float Vitesse_Mothership;

	private bool mothershiprougefocused;

	/// <summary>
	/// Finger id of the touch that began on the mothership. Drag and release logic ignores other
	/// fingers.
	/// </summary>
	private int idtouchrouge;

	private ProdBarScript prodBarScript;

	/// <summary>
	/// Set on every touch that begins on the mothership. It cancels or prevents MoveObject tweens.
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

	public virtual void Start()
	{
		breakmove = false;
		dir_deleted = true;
		colortarget = "yellow";
		// The selected target button is drawn at scale 31 and the other at 20. Yellow is selected
		// at start.
		GameObject.Find("InterfaceJ2/Target_buttons/Target_Jaune").transform.localScale = new Vector3(31, 0, 31);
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

	public virtual void Update()
	{
		if (Time.timeScale == 1)
		{
			checkNbFighter();
			((LineRenderer)GameObject.Find("FeedbackDeplacement_Rouge").GetComponent(typeof(LineRenderer))).SetPosition(0, new Vector3(mothership.transform.position.x, -20, mothership.transform.position.z));
			if (augmentation == true)
			{
				augmentation = false;
				StartCoroutine(Production());
			}
			// The panel translates every frame until its local x is 2 or less, then its upgrade
			// colliders are enabled.
			if (!(upgradeUp))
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
			else if (!(upgradewait) && ChronoUpgradeScript.tempsUpgrade == 1)
			{
				upgradewait = true;
				upgradeDown = true;
				upgradeUp = false;
			}
			// The panel translates the other way until its local x reaches 15 or more.
			if (!(upgradeDown))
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
			for (int i = 0; i < Input.touchCount; i++)
			{
				Ray ray = MainCamera.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit hit = new RaycastHit();
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					// Only a touch that begins on the mothership focuses it and records its
					// finger. Later Moved and Ended phases test that finger id.
					if (Physics.Raycast(ray,out hit, Mathf.Infinity) && hit.collider.tag == "MothershipRouge")
					{
						breakmove = true;
						this.mothershipStartpos = this.mothershipTransform.position;
						this.mothershiprougefocused = true;
						this.idtouchrouge = Input.GetTouch(i).fingerId;
					}
				}
				else if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
				{
					if (Physics.Raycast(ray, out hit, Mathf.Infinity))
					{
						// Buying any ship hides this message if it is showing.
						bool infosbouclieractive = this.infosbouclier.activeSelf;
						if (hit.collider.tag == "ship1rouge")
						{
							// Cost 50 and a free slot. With production at 60, a purchase leaves
							// 10, and whiteBtns then dims the button to 0.2.
							if (!(production < 50) && nb_vaisseaux_rouge < max_vaisseaux)
							{
								Camera.main.GetComponent<AudioSource>().Play();
								if (infosbouclieractive)
								{
									infosbouclier.SetActive(false);
								}
								production -= 50;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 50));
								Instantiate(ship1, mothershipTransform.position, ship1.transform.rotation);
								FIGHTER_R++;
							}
						}
						else if (hit.collider.tag == "ship2rouge")
						{
							if (!(production < 100) && nb_vaisseaux_rouge < max_vaisseaux)
							{
								Camera.main.GetComponent<AudioSource>().Play();
								if (infosbouclieractive)
								{
									infosbouclier.SetActive(false);
								}
								production -= 100;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 100));
								Instantiate(ship2, mothershipTransform.position, ship2.transform.rotation);
								INTERCEPTOR_R++;
							}
						}
						else if (hit.collider.tag == "ship3rouge")
						{
							if (!(production < 150) && nb_vaisseaux_rouge < max_vaisseaux)
							{
								Camera.main.GetComponent<AudioSource>().Play();
								if (infosbouclieractive)
								{
									infosbouclier.SetActive(false);
								}
								production -= 150;
								StartCoroutine(whiteBtns(hit.collider.gameObject, 150));
								// Unlike the other two ship types, this one spawns with the
								// mothership's rotation instead of its prefab rotation.
								Instantiate(ship3, mothershipTransform.position, this.mothershipTransform.transform.rotation);
								BOMBER_R++;
							}
						}
						else
						{
							if (hit.collider.tag == "MothershipRouge")
							{
								// The missile fires only when the same finger both began and ended
								// on the mothership, which is a tap, and only when production is
								// at least 100.
								if (Input.GetTouch(i).fingerId == this.idtouchrouge && this.mothershiprougefocused)
								{
									if (!(production < 100))
									{
										Camera.main.GetComponent<AudioSource>().Play();
										production -= 100;
										Instantiate(nuclear_missile, mothershipTransform.position, mothershipTransform.rotation);
									}
								}
							}
							else if (hit.collider.tag == "mothershipBoost_R" && upgradeDown == true && upgradeUp == true)
							{
								((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								// Adds 50 shield with a cap of 100, so 70 becomes 100. The move
								// speed factor also rises by 0.1.
								MothershipRouge.bouclier += 50;
								if (!(MothershipRouge.bouclier < 100))
								{
									MothershipRouge.bouclier = 100;
								}
								Vitesse_Mothership += 0.1f;
								MaskUpgradePanel();
							}
							else if (hit.collider.tag == "nukeBoost_R" && upgradeDown == true && upgradeUp == true)
							{
								((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								NuclearStaticScript.degats_R += 50;
								NuclearStaticScript.Vitesse_R += 5;
								MaskUpgradePanel();
							}
							else if (hit.collider.tag == "prodBoost_R" && upgradeDown == true && upgradeUp == true)
							{
								((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/mothershipBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/nukeBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								((SphereCollider)GameObject.Find("InterfaceJ2/Upgrades/prodBoost").GetComponent(typeof(SphereCollider))).enabled = false;
								levelMothership++;
								MaskUpgradePanel();
							}
							else if (hit.collider.tag == "RougecontreVert" || (hit.collider.tag == "MothershipVert" && (Input.GetTouch(i).fingerId == this.idtouchrouge && this.mothershiprougefocused)))
							{
								GameObject.Find("InterfaceJ2/Target_buttons/Target_Vert").transform.localScale = new Vector3(31, 0, 31);
								GameObject.Find("InterfaceJ2/Target_buttons/Target_Jaune").transform.localScale = new Vector3(20, 0, 20);
								colortarget = "green";
							}
							else if (hit.collider.tag == "RougecontreJaune" || (hit.collider.tag == "MothershipJaune" && (Input.GetTouch(i).fingerId == this.idtouchrouge && this.mothershiprougefocused)))
							{
								GameObject.Find("InterfaceJ2/Target_buttons/Target_Jaune").transform.localScale = new Vector3(31, 0, 31);
								GameObject.Find("InterfaceJ2/Target_buttons/Target_Vert").transform.localScale = new Vector3(20, 0, 20);
								colortarget = "yellow";
							}
						}
					}
					// Any release of the tracked finger ends focus, whatever it hit.
					if (((Input.GetTouch(i).fingerId == this.idtouchrouge)))
					{
						this.mothershiprougefocused = false;
					}
				}
				else if ((Input.GetTouch(i).phase == TouchPhase.Moved))
				{
					if (((Input.GetTouch(i).fingerId == this.idtouchrouge)))
					{
						Vector3 touchPos = MainCamera.GetComponent<Camera>().ScreenToWorldPoint(Input.GetTouch(i).position);
						if (mothershiprougefocused)
						{
							// Restarting the timer on every move keeps the line visible until 3
							// seconds after the last drag movement.
							this.StopCoroutine("DeleteDirection");
							dir_deleted = true;
							((LineRenderer)GameObject.Find("FeedbackDeplacement_Rouge").GetComponent(typeof(LineRenderer))).enabled = true;
							((LineRenderer)GameObject.Find("FeedbackDeplacement_Rouge").GetComponent(typeof(LineRenderer))).SetPosition(1, new Vector3(touchPos.x, 0, touchPos.z));
							if (dir_deleted)
							{
								StartCoroutine("DeleteDirection");
							}
							this.mothershipStartpos = this.mothershipTransform.position;
							this.mothership.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
							// Velocity is the flat offset from the mothership to the finger times
							// the speed factor. With the ship at (0,0,0), a touch at (50,y,20) and
							// a factor of 0.1, it is (5,0,2). After one boost it is (10,0,4).
							this.mothership.GetComponent<Rigidbody>().velocity = new Vector3(-this.mothershipStartpos.x + touchPos.x, 0, -this.mothershipStartpos.z + touchPos.z) * Vitesse_Mothership;
						}
					}
				}
			}
			eclairageBoutons();
		}
	}

	/// <summary>
	/// Tweens the mothership from its current position, not startpoint, to endpoint over the base
	/// time of 3. Nothing happens if breakmove is already set.
	/// </summary>
	public virtual IEnumerator DeplacementMothership(Vector3 startpoint, Vector3 endpoint)
	{
		if (!(breakmove))
		{
			Vector3 pointA = this.mothershipTransform.position;
			yield return StartCoroutine(MoveObject(mothershipTransform, pointA, endpoint, 3.0f));
		}
	}

	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0.0f;
		// Progress per second is (1/time) times the speed factor. With a time of 3 and a factor of
		// 0.1, the rate is about 0.033, so a full move takes about 30 seconds.
		float rate = (1.0f) / time * Vitesse_Mothership;
		while (i < 1.0f)
		{
			if (!(breakmove))
			{
				i += Time.deltaTime * rate;
				thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			}
			else
			{
				// Setting breakmove ends the tween at once and leaves the transform where it is.
				i = 1.0f;
			}
			yield return null;
		}
	}

	/// <summary>
	/// One tick every 0.05 seconds. At level 1 this adds 20 per second, and at level 3 it adds 60
	/// per second.
	/// </summary>
	public virtual IEnumerator Production()
	{
		yield return new WaitForSeconds(0.05f);
		// If the next step would reach 500, production is clamped to 500 instead.
		if (!(production + levelMothership < 500))
		{
			production = 500;
		}
		else
		{
			production += 1 * levelMothership;
		}
		prod_Rouge.text = "" + production;
		augmentation = true;
		// Moves the bar mesh's right-hand vertices to production/9, so full production of 500 puts
		// them at about 55.6.
		this.prodBarScript.newVertices[2] = new Vector3(production / 9, 0, -19);
		this.prodBarScript.newVertices[3] = new Vector3(production / 9, 0, -5);
		this.prodBarScript.mesh.vertices = prodBarScript.newVertices;
	}

	public virtual IEnumerator DeleteDirection()
	{
		dir_deleted = false;
		yield return new WaitForSeconds(3);
		((LineRenderer)GameObject.Find("FeedbackDeplacement_Rouge").GetComponent(typeof(LineRenderer))).enabled = false;
		dir_deleted = true;
	}

	/// <summary>
	/// Each ship button is drawn at alpha 1 when affordable and 0.2 when not. The missile icon
	/// shares the 100 threshold but dims only to 0.5.
	/// </summary>
	public virtual void eclairageBoutons()
	{
		if (!(production >= 50))
		{
			Color color = this.ship1_btnTag.GetComponent<Renderer>().material.color;
			color.a = 0.2f;
			this.ship1_btnTag.GetComponent<Renderer>().material.color = color;
		}
		else if (!(production < 50))
		{
			Color color = this.ship1_btnTag.GetComponent<Renderer>().material.color;
			color.a = 1;
			this.ship1_btnTag.GetComponent<Renderer>().material.color = color;
		}

		if (!(production >= 100))
		{
			Color color = this.ship2_btnTag.GetComponent<Renderer>().material.color;
			color.a = 0.2f;
			this.ship2_btnTag.GetComponent<Renderer>().material.color = color;
			Color alphacolor = this.nuke_btn.GetComponent<Renderer>().material.color;
			alphacolor.a = 0.5f;
			this.nuke_btn.GetComponent<Renderer>().material.color = alphacolor;
		}
		else if (!(production < 100))
		{
			Color color = this.ship2_btnTag.GetComponent<Renderer>().material.color;
			color.a = 1;
			this.ship2_btnTag.GetComponent<Renderer>().material.color = color;
			Color alphacolor = this.nuke_btn.GetComponent<Renderer>().material.color;
			alphacolor.a = 1;
			this.nuke_btn.GetComponent<Renderer>().material.color = alphacolor;
		}

		if (!(production >= 150))
		{
			Color color = this.ship3_btnTag.GetComponent<Renderer>().material.color;
			color.a = 0.2f;
			this.ship3_btnTag.GetComponent<Renderer>().material.color = color;
		}
		else if (!(production < 150))
		{
			Color color = this.ship3_btnTag.GetComponent<Renderer>().material.color;
			color.a = 1;
			this.ship3_btnTag.GetComponent<Renderer>().material.color = color;
		}
	}

	public virtual void checkNbFighter()
	{
		// The total is computed once per frame before touches are handled. The purchase checks in
		// Update compare this value with max_vaisseaux.
		nb_vaisseaux_rouge = FIGHTER_R + INTERCEPTOR_R + BOMBER_R;
		popRouge.text = "SHIPS : " + nb_vaisseaux_rouge + "/" + max_vaisseaux;
	}

	/// <summary>
	/// Flashes the pressed button to alpha 0.5 for 0.02 seconds. It then sets alpha 1 or 0.2
	/// according to whether the cost is still affordable.
	/// </summary>
	public virtual IEnumerator whiteBtns(GameObject cible, int cout)
	{
		Color color = cible.GetComponent<Renderer>().material.color;
		color.a = 0.5f;
		cible.GetComponent<Renderer>().material.color = color;
		yield return new WaitForSeconds(0.02f);
		if (!(production < cout))
		{
			color = cible.GetComponent<Renderer>().material.color;
			color.a = 1;
			cible.GetComponent<Renderer>().material.color = color;
		}
		else
		{
			color = cible.GetComponent<Renderer>().material.color;
			color.a = 0.2f;
			cible.GetComponent<Renderer>().material.color = color;
		}
	}

	/// <summary>
	/// After temps seconds it clears upgradeUp, which makes Update start sliding the panel in.
	/// </summary>
	public virtual IEnumerator UpgradePanel(int temps)
	{
		yield return new WaitForSeconds(temps);
		upgradeUp = false;
	}

	/// <summary>
	/// Starts the slide-out and re-arms the ChronoUpgradeScript trigger for the next opening.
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
