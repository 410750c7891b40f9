/*
 * Drives a heavy shot that is created for each use and destroyed when it hits or leaves the play
 * area. Start gives it a random yaw once. FixedUpdate moves it forward at speed units per second
 * and destroys it outside x ±600 or z from -300 to 500. OnTriggerEnter applies the shared
 * tag-based damage rules, after which mort spawns an explosion and destroys the shot.
 */
using UnityEngine;

public class TirLourdVert : MonoBehaviour
{
		/// <summary>
		/// Units per second along local z, applied after the Start rotation.
		/// </summary>
		public float speed;
		public int degats;
		public GameObject explosion;

		//il faut une rotation car le prefab est légèrement décalé par rapport à z
		public void Start ()
		{
				// Random.value lies in [0,1], so the ceiling gives a whole-number angle from 0 to
				// 90 degrees, and 0 only when the value is exactly 0.
				float aimAngle = Mathf.Ceil(Random.value * 90);
				Quaternion targetRotation = Quaternion.Euler (0, aimAngle, 0);
				// Turns part of the way from the spawn rotation toward that yaw, using t =
				// Time.deltaTime * aimAngle, which Slerp clamps to 1. With a 0.02 s frame and
				// aimAngle 30, t is 0.6, so the shot ends 60% of the way there; at aimAngle 50 or
				// more, t reaches 1 and the yaw is set outright. This runs once, so the heading
				// stays fixed for the whole flight.
				transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime * aimAngle);
		}
	
		public void FixedUpdate ()
		{
				transform.Translate (speed * new Vector3 (0, 0, 1) * Time.deltaTime);
		
				// These bounds are wider than the light shot's, and equality on any edge also
				// destroys the shot.
				if (transform.position.x >= 600 || transform.position.x <= -600 || transform.position.z <= -300 || transform.position.z >= 500) {
						Destroy (gameObject);
				}
		
		}

		public void OnTriggerEnter (Collider other)
		{
				// Components are gathered first and the tag chain picks one; unlisted tags,
				// including any ending in Vert, leave the shot flying.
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
		
				// Ships lose degats from defense without a clamp, and the shot is destroyed on the
				// same hit.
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
						// The shield absorbs the hit while non-zero, losing degats*100/defense, so
						// degats 40 with defense 800 gives 5, clamped at 0. Defense only drops
						// once the shield reads exactly 0. This branch uses MothershipRouge's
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
						// Same rule on MothershipBleu's class-level members.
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
				// One explosion copy per hit, then the shot is removed; Destroy takes effect at
				// the end of the frame.
				Instantiate (explosion, new Vector3 (transform.position.x, transform.position.y + 1, transform.position.z), transform.rotation); //on rajoute 1 en y pour corriger la position de l'exlosion, afin qu'elle soit localisé au niveau de transform.position
				Destroy (gameObject);
		}
}
