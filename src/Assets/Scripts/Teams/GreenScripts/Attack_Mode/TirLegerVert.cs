/*
 * Drives a pooled light shot that is switched on and off instead of being created and destroyed.
 * Both the flight loop and the hit handler return it to the pool by moving it to the world origin
 * and deactivating it. Awake finds the object named Game Pool and its GamePoolScript, whose
 * pool_explosion array supplies reusable explosion effects for mort. FixedUpdate advances the shot
 * at vitesse units per second and retires it when it leaves a fixed rectangle on the x/z plane.
 * OnTriggerEnter applies the same tag-based damage rules as the other green shots, then calls
 * mort.
 */
using UnityEngine;

public class TirLegerVert : MonoBehaviour
{
		/// <summary>
		/// Forward speed in units per second along local z, set on the prefab.
		/// </summary>
		public float vitesse;
		/// <summary>
		/// Points subtracted per hit, and the numerator of the mothership shield formula.
		/// </summary>
		public int degats;
		private GameObject GamePool;
		private GamePoolScript GPScript;
		private Transform myTransform;

		public void Awake ()
		{
				// The pool is found by name once. An object named Game Pool must exist when this
				// shot first becomes active, because Awake runs at that moment.
				GamePool = GameObject.Find ("Game Pool");
				myTransform = gameObject.transform;
				GPScript = (GamePoolScript)GamePool.GetComponent (typeof(GamePoolScript));
		}

		public void FixedUpdate ()
		{
				// Only active shots move. The bounds are x from -160 to 220 and z from -240 to
				// 400, with y unchecked. Reaching any edge, equality included, retires the shot.
				if (gameObject.activeSelf == true) {
						myTransform.Translate (vitesse * new Vector3 (0, 0, 1) * Time.deltaTime, Space.Self);
						Vector3 positionactuel = myTransform.position;
						if (positionactuel.x >= 220) {

								// Resetting to Vector3.zero before deactivating means shots
								// retired here or in mort sit at the origin while inactive.
								myTransform.position = Vector3.zero;
								gameObject.SetActive (false);

						} else if (positionactuel.x <= -160) {
								myTransform.position = Vector3.zero;
								gameObject.SetActive (false);
						} else if (positionactuel.z <= -240) {
								myTransform.position = Vector3.zero;
								gameObject.SetActive (false);
						} else if (positionactuel.z >= 400) {
								myTransform.position = Vector3.zero;
								gameObject.SetActive (false);
						}
				}
		}

		public void OnTriggerEnter (Collider other)
		{
				// All target components are fetched, and the tag tests below choose one. Unlisted
				// tags, including any ending in Vert, are ignored and the shot keeps flying.
				FighterRouge fighterrouge = (FighterRouge)other.collider.GetComponent (typeof(FighterRouge));
				BomberRouge bomberrouge = (BomberRouge)other.collider.GetComponent (typeof(BomberRouge));
				InterceptorRouge interceptorrouge = (InterceptorRouge)other.collider.GetComponent (typeof(InterceptorRouge));
				MothershipRouge mothershiprouge = (MothershipRouge)other.collider.GetComponent (typeof(MothershipRouge));
		
				FighterJaune fighterjaune = (FighterJaune)other.collider.GetComponent (typeof(FighterJaune));
				BomberJaune bomberjaune = (BomberJaune)other.collider.GetComponent (typeof(BomberJaune));
				InterceptorJaune interceptorjaune = (InterceptorJaune)other.collider.GetComponent (typeof(InterceptorJaune));
				MothershipJaune mothershipjaune = (MothershipJaune)other.collider.GetComponent (typeof(MothershipJaune));
		
				FighterBleu fighterbleu = (FighterBleu)other.collider.GetComponent (typeof(FighterBleu));
				BomberBleu bomberbleu = (BomberBleu)other.collider.GetComponent (typeof(BomberBleu));
				InterceptorBleu interceptorbleu = (InterceptorBleu)other.collider.GetComponent (typeof(InterceptorBleu));
				MothershipBleu mothershipbleu = (MothershipBleu)other.collider.GetComponent (typeof(MothershipBleu));

				MothershipRouge_IA mothershiprouge_IA = (MothershipRouge_IA)other.collider.GetComponent (typeof(MothershipRouge_IA));
		
				// Ship hits subtract degats with no lower clamp, then the shot goes back to the
				// pool.
				if (other.collider.tag == "FighterRouge") {
						fighterrouge.defense = fighterrouge.defense - degats;
						mort ();
				} else if (other.collider.tag == "BomberRouge") {
						bomberrouge.defense = bomberrouge.defense - degats;
						mort ();
				} else if (other.collider.tag == "InterceptorRouge") {
						interceptorrouge.defense = interceptorrouge.defense - degats;
						mort ();
				} else if (other.collider.tag == "MothershipRouge") {
						// Shield first: it loses degats*100/defense, so degats 5 with defense 250
						// gives 500/250 = 2, clamped at 0. Defense is untouched until the shield
						// reads exactly 0 on a later hit. This branch uses MothershipRouge's
						// class-level members.
						if (MothershipRouge.bouclier == 0) {
								MothershipRouge.defense = MothershipRouge.defense - degats;
						} else {
								MothershipRouge.bouclier = MothershipRouge.bouclier - ((degats * 100) / MothershipRouge.defense);
								if (MothershipRouge.bouclier <= 0) {
										MothershipRouge.bouclier = 0;
								}
						}
						mort ();
			
				} else if (other.collider.tag == "FighterJaune") {
						fighterjaune.defense = fighterjaune.defense - degats;
						mort ();
				} else if (other.collider.tag == "BomberJaune") {
						bomberjaune.defense = bomberjaune.defense - degats;
						mort ();
				} else if (other.collider.tag == "InterceptorJaune") {
						interceptorjaune.defense = interceptorjaune.defense - degats;
						mort ();
				} else if (other.collider.tag == "MothershipJaune") {
						// Same rule through the collider's own MothershipJaune component.
						if (mothershipjaune.bouclier == 0) {
								mothershipjaune.defense = mothershipjaune.defense - degats;
						} else {
								mothershipjaune.bouclier = mothershipjaune.bouclier - ((degats * 100) / mothershipjaune.defense);
								if (mothershipjaune.bouclier <= 0) {
										mothershipjaune.bouclier = 0;
								}
						}
						mort ();
			
				} else if (other.collider.tag == "FighterBleu") {
						fighterbleu.defense = fighterbleu.defense - degats;
						mort ();
				} else if (other.collider.tag == "BomberBleu") {
						bomberbleu.defense = bomberbleu.defense - degats;
						mort ();
				} else if (other.collider.tag == "InterceptorBleu") {
						interceptorbleu.defense = interceptorbleu.defense - degats;
						mort ();
				} else if (other.collider.tag == "MothershipBleu") {
						if (MothershipBleu.bouclier == 0) {
								MothershipBleu.defense = MothershipBleu.defense - degats;
						} else {
								MothershipBleu.bouclier = MothershipBleu.bouclier - ((degats * 100) / MothershipBleu.defense);
								if (MothershipBleu.bouclier <= 0) {
										MothershipBleu.bouclier = 0;
								}
						}
						mort ();
			
				} else if (other.collider.tag == "MothershipRouge_IA") {
						// Same rule on MothershipRouge_IA's class-level members.
						if (MothershipRouge_IA.bouclier == 0) {
								MothershipRouge_IA.defense = MothershipRouge_IA.defense - degats;
						} else {
								MothershipRouge_IA.bouclier = MothershipRouge_IA.bouclier - ((degats * 100) / MothershipRouge_IA.defense);
								if (MothershipRouge_IA.bouclier <= 0) {
										MothershipRouge_IA.bouclier = 0;
								}
						}
						mort ();
				}
		}

		public void mort ()
		{
				// Linear scan of the first 300 pool entries for an inactive explosion; -1 marks
				// that all are busy. If entries 0 and 1 are active and 2 is inactive, index
				// becomes 2.
				int index = -1;
				for (int i = 0; i < 300; i++) {
						if (GPScript.pool_explosion [i].activeSelf == false) {
								index = i;
								break;
						}
				}
				// When all 300 explosions are in use no effect is shown, but the shot is still
				// retired below.
				if (index >= 0) {
						// The pooled explosion is switched on, moved to this shot's position, and
						// its child particle system is replayed, so a reused effect restarts from
						// the beginning.
						GPScript.pool_explosion [index].SetActive (true);
						GPScript.pool_explosion [index].transform.position = myTransform.position;
						((ParticleSystem)GPScript.pool_explosion [index].GetComponentInChildren (typeof(ParticleSystem))).particleSystem.Play ();
				}
				// Retires the shot exactly as the bounds check does, making it available for
				// reuse.
				myTransform.position = Vector3.zero;
				gameObject.SetActive (false);
	
		}
}
