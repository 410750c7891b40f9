/*
 * Drives the red player's touch controls during a match. A float resource, production, grows on a
 * repeating 0.05 s coroutine and is capped at 500. A tap on a tagged button spends it to spawn a
 * ship, repair the red mothership's shield or raise the mothership level. A tap on the mothership
 * fires a missile. Ship counts, production, level and the defensive/offensive flags are static, so
 * other scripts can read or change them. Start must run before Update, because Update uses the
 * objects Start looks up.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class interfaceJ2androidtouch : MonoBehaviour
{
	/// <summary>
	/// Static counts of red ships by type, set to zero in Start and raised here on each purchase.
	/// Their sum is checked against nb_vaisseaux_max.
	/// </summary>
	[System.NonSerialized]
	public static int FIGHTER_R;
	[System.NonSerialized]
	public static int BOMBER_R;
	[System.NonSerialized]
	public static int INTERCEPTOR_R;
	private GameObject mothership;
	public bool usine;
	[System.NonSerialized]
	public static int levelMothership;
	/// <summary>
	/// Shield points added by one use of skill 1, before clamping to 100.
	/// </summary>
	public int repair;
	/// <summary>
	/// True when no Production coroutine is pending. This keeps a single tick running at a time
	/// instead of one per frame.
	/// </summary>
	private bool augmentation;
	[System.NonSerialized]
	public static bool modeDefensif;
	[System.NonSerialized]
	public static bool modeOffensif;
	[System.NonSerialized]
	public static float Vitesse;
	/// <summary>
	/// Red resource shared through a static field. It starts at 125 in Start and never goes above
	/// 500 through Production.
	/// </summary>
	[System.NonSerialized]
	public static float production;
	private float prod;
	private Vector3 textHealth;
	private Vector3 textShield;
	private Vector3 textProd;
	private GameObject cameraInterface;
	private GameObject MainCamera;
	public GameObject ship1;
	public GameObject ship2;
	public GameObject ship3;
	public GameObject ship4;
	private bool mothershipfocused;
	public GameObject nuclear_missile;
	private int nb_vaisseaux_rouge;
	/// <summary>
	/// Maximum number of live red ships. Purchases stop once the summed count reaches it.
	/// </summary>
	public int nb_vaisseaux_max;
	[HideInInspector]
	public GameObject ship1_btnTag;
	[HideInInspector]
	public GameObject ship2_btnTag;
	[HideInInspector]
	public GameObject ship3_btnTag;
	[HideInInspector]
	public GameObject skill1_btnTag;
	[HideInInspector]
	public GameObject skill2_btnTag;
	private GameObject infosbouclier;
	private TextMesh popRouge;
	private TextMesh prod_Rouge;
	private Transform mothershipTransform;
	private DeplacementMothershipScript mothershipmovescript;

	public virtual void Start ()
	{
		// Statics outlive a scene, so they are reset here to start each match from zero.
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
		textHealth = MainCamera.camera.WorldToScreenPoint (GameObject.Find ("MothershipRouge/Jauges/Health").transform.position);
		textShield = MainCamera.camera.WorldToScreenPoint (GameObject.Find ("MothershipRouge/Jauges/Shield").transform.position);
		textProd = MainCamera.camera.WorldToScreenPoint (GameObject.Find ("InterfaceJ2/Prod").transform.position);
		mothership = GameObject.Find ("MothershipRouge");
		mothershipTransform = mothership.transform;
		infosbouclier = GameObject.Find ("Text_Rouge_1");
		popRouge = (TextMesh)GameObject.Find ("Population_Rouge").GetComponent (typeof(TextMesh));
		prod_Rouge = (TextMesh)GameObject.Find ("Prod_j2").GetComponent (typeof(TextMesh));
		ship1_btnTag = GameObject.FindWithTag ("ship1rouge");
		ship2_btnTag = GameObject.FindWithTag ("ship2rouge");
		ship3_btnTag = GameObject.FindWithTag ("ship3rouge");
		skill1_btnTag = GameObject.FindWithTag ("skill1rouge");
		skill2_btnTag = GameObject.FindWithTag ("skill2rouge");
		mothershipmovescript = (DeplacementMothershipScript)GameObject.Find ("PlateauJeu1v1").GetComponent (typeof(DeplacementMothershipScript));
	}

	public virtual void Update ()
	{
		// Input and income run only when timeScale is exactly 1, so any slowed or paused time
		// freezes both.
		if (Time.timeScale == 1) {
			// Refreshes the ship total before the purchase checks below use it.
			checkNbFighter ();
			if (augmentation == true) {
				augmentation = false;
				StartCoroutine (Production ());
			}
			for (int i = 0; i < Input.touchCount; i++) {
				Ray raycast = MainCamera.camera.ScreenPointToRay (Input.GetTouch (i).position);
				RaycastHit ray;
				ray = default(RaycastHit);
				if (Input.GetTouch (i).phase == TouchPhase.Ended && Physics.Raycast (raycast, out ray, Mathf.Infinity)) {
					bool affichage = infosbouclier.renderer.enabled;
					if (ray.collider.tag == "ship1rouge") {
						// Costs are 50 for ship1, 100 for ship2 and 150 for ship3. Each purchase
						// hides the shield info text, spawns at the mothership and counts both the
						// live ship and the match statistic.
						if (production >= 50 && nb_vaisseaux_rouge < nb_vaisseaux_max) {
							infosbouclier.renderer.enabled = false;
							production -= 50;
							StartCoroutine (whiteBtns (ray.collider.gameObject, 50));
							Instantiate (ship1, mothershipTransform.position, ship1.transform.rotation);
							FIGHTER_R++;
							Statistiques.FIGHTER_R_DONE++;
						}
					} else if (ray.collider.tag == "ship2rouge") {
						if (production >= 100 && nb_vaisseaux_rouge < nb_vaisseaux_max) {
							infosbouclier.renderer.enabled = false;
							production -= 100;
							StartCoroutine (whiteBtns (ray.collider.gameObject, 100));
							Instantiate (ship2, mothershipTransform.position, ship2.transform.rotation);
							INTERCEPTOR_R++;
							Statistiques.INTERCEPTOR_R_DONE++;
						}
					} else if (ray.collider.tag == "ship3rouge") {
						if (production >= 150 && nb_vaisseaux_rouge < nb_vaisseaux_max) {
							infosbouclier.renderer.enabled = false;
							production -= 150;
							StartCoroutine (whiteBtns (ray.collider.gameObject, 150));
							Instantiate (ship3, mothershipTransform.position, ship3.transform.rotation);
							BOMBER_R++;
							Statistiques.BOMBER_R_DONE++;
						}
					} else if (ray.collider.tag == "skill1rouge") {
						// Skill 1 costs 75 and works only below 100 shield. For example, a shield
						// of 90 with repair 25 becomes 115 and is clamped to 100.
						if (production >= 75 && MothershipRouge.bouclier < 100) {
							production -= 75;
							StartCoroutine (whiteBtns (ray.collider.gameObject, 75));
							if (MothershipRouge.bouclier <= 100) {
								MothershipRouge.bouclier += repair;
								if (MothershipRouge.bouclier > 100) {
									MothershipRouge.bouclier = 100;
								}
							}
						}
					} else if (ray.collider.tag == "skill2rouge") {
						// Skill 2 costs 200, has no upper limit and adds one to the level, so each
						// tick adds one more point.
						if (production >= 200) {
							production -= 200;
							StartCoroutine (whiteBtns (ray.collider.gameObject, 200));
							ray.collider.renderer.material.color = Color.black;
							levelMothership++;
						}
					} else if (ray.collider.tag == "MothershipRouge") {
						mothershipmovescript.mothershiprougefocused = false;
						if (production >= 100) {
							production -= 100;
							Instantiate (nuclear_missile, mothershipTransform.position, mothershipTransform.rotation);
						}
					}
				}
			}
			// Runs after purchases, so button alpha reflects what is left this frame.
			eclairageBoutons ();
		}
	}

	/// <summary>
	/// One income tick: wait 0.05 s, add the level, then re-arm the flag so Update starts the next
	/// tick. With production at 499 and level 2, the sum is 501, so production is set to 500.
	/// </summary>
	public virtual IEnumerator Production ()
	{
		yield return new WaitForSeconds (0.05f);
		if (production + levelMothership >= 500) {
			production = 500;
		} else {
			production += 1 * levelMothership;
		}
		prod_Rouge.text = "" + production + "";
		augmentation = true;
	}

	/// <summary>
	/// Each button is drawn at alpha 1 when affordable and 0.2 otherwise. Skill 1 also needs a
	/// shield that is not exactly 100. The ship buttons ignore the ship cap.
	/// </summary>
	public virtual void eclairageBoutons ()
	{
		if (production >= 50) {
			Color couleur = ship1_btnTag.renderer.material.color;
			couleur.a = 1;
			ship1_btnTag.renderer.material.color = couleur;
		} else {
			Color couleur = ship1_btnTag.renderer.material.color;
			couleur.a = 0.2f;
			ship1_btnTag.renderer.material.color = couleur;
		}
		if (production >= 200) {
			Color couleur = skill2_btnTag.renderer.material.color;
			couleur.a = 1;
			skill2_btnTag.renderer.material.color = couleur;
		} else {
			Color couleur = skill2_btnTag.renderer.material.color;
			couleur.a = 0.2f;
			skill2_btnTag.renderer.material.color = couleur;
		}
		if (production >= 100) {
			Color couleur = ship2_btnTag.renderer.material.color;
			couleur.a = 1;
			ship2_btnTag.renderer.material.color = couleur;
		} else {
			Color couleur = ship2_btnTag.renderer.material.color;
			couleur.a = 0.2f;
			ship2_btnTag.renderer.material.color = couleur;
		}
		if (production >= 150) {
			Color couleur = ship3_btnTag.renderer.material.color;
			couleur.a = 1;
			ship3_btnTag.renderer.material.color = couleur;
		} else {
			Color couleur = ship3_btnTag.renderer.material.color;
			couleur.a = 0.2f;
			ship3_btnTag.renderer.material.color = couleur;
		}
		if (production >= 75 && MothershipRouge.bouclier != 100) {
			Color couleur = skill1_btnTag.renderer.material.color;
			couleur.a = 1;
			skill1_btnTag.renderer.material.color = couleur;
		} else {
			Color couleur = skill1_btnTag.renderer.material.color;
			couleur.a = 0.2f;
			skill1_btnTag.renderer.material.color = couleur;
		}
	}

	public virtual void checkNbFighter ()
	{
		// The live total is the sum of the three static counters, shown as "SHIPS : n/max".
		nb_vaisseaux_rouge = FIGHTER_R + INTERCEPTOR_R + BOMBER_R;
		popRouge.text = "" + "SHIPS : " + nb_vaisseaux_rouge + "/" + nb_vaisseaux_max + ""; //mise a jour du texte
	}

	public virtual void ShowSkills ()
	{
		// Toggles the skills panel's height: below 7 it moves to 7, otherwise it moves to -310.
		if (GameObject.Find ("SkillsRouge").transform.position.y < 7) {
			Vector3 position = GameObject.Find ("SkillsRouge").transform.position;
			position.y = 7;
			GameObject.Find ("SkillsRouge").transform.position = position;
		} else {
			Vector3 position = GameObject.Find ("SkillsRouge").transform.position;
			position.y = -310;
			GameObject.Find ("SkillsRouge").transform.position = position;
		}
	}

	/// <summary>
	/// Flashes the pressed button gray, then sets it to white after a very short wait. cout is the
	/// price just paid and is compared with what remains.
	/// </summary>
	public virtual IEnumerator whiteBtns (GameObject cible, int cout)
	{
		Color couleur = cible.renderer.material.color;
		couleur.a = 0.5f;
		cible.renderer.material.color = couleur;
		cible.renderer.material.color = Color.gray;
		yield return new WaitForSeconds (0.001f);
		if (production >= cout) {
			Color couleur2 = cible.renderer.material.color;
			couleur2.a = 1;
			cible.renderer.material.color = couleur2;
			cible.renderer.material.color = Color.white;
		} else {
			Color couleur2 = cible.renderer.material.color;
			couleur2.a = 0.2f;
			cible.renderer.material.color = couleur2;
			cible.renderer.material.color = Color.white;
		}
	}

	public virtual void Main ()
	{
	}
}
