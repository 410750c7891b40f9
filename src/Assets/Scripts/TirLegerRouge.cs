/*
 * Runs a pooled red light projectile. It flies forward at vitesse, returns itself to the pool when
 * it leaves the play area or hits an enemy ship, and applies degats by tag like the other red
 * shots. Instead of being destroyed it is deactivated and parked at the origin, so the pool can
 * hand it out again, and mort also borrows an explosion from the same pool. Awake caches
 * GamePoolScript from Game Pool, so that object must exist when the projectile is created.
 */
using UnityEngine;


[System.Serializable]
public class TirLegerRouge : MonoBehaviour {

	public float vitesse;
	public int degats;
	private GameObject GamePool;
	private GamePoolScript GPScript;
	private Transform myTransform;
	
	
	public virtual void Awake() {
		GamePool = GameObject.Find("Game Pool");
		myTransform = gameObject.transform;
		GPScript = (GamePoolScript)GamePool.GetComponent (typeof(GamePoolScript));
	}
	
	public virtual void FixedUpdate () {
		// The shot stays active only while x is between -160 and 220 and z is between -240 and
		// 400. For example, a shot reaching x = 221 is parked at the origin and deactivated.
		if (gameObject.activeSelf == true) {
			myTransform.Translate (vitesse * new Vector3(0,0,1) * Time.deltaTime, Space.Self);
			var position = myTransform.position;
			if (position.x >= 220) {
				myTransform.position = Vector3.zero;
				gameObject.SetActive (false);
			} else if (position.x <= -160) {
				myTransform.position = Vector3.zero;
				gameObject.SetActive (false);
			} else if (position.z <= -240) {
				myTransform.position = Vector3.zero;
				gameObject.SetActive (false);
			} else if (position.z >= 400) {
				myTransform.position = Vector3.zero;
				gameObject.SetActive (false);
			}
		}
	}
	
	//Gestion de ce qui se passe lorsque le projectile entre en contact avec un autre objet, on test les collisions avec tous les vaisseaux du jeux avec leurs couleurs/types respectifs et nous gérons les dégâts effectué par le projectiles ainsi que la possibilité de détruit les vaisseaux si les points de vie passent en deçà de 0
	public virtual void OnTriggerEnter (Collider other) {
		
		FighterVert fightervert = (FighterVert)other.collider.GetComponent (typeof(FighterVert));
		BomberVert bomberv = (BomberVert)other.collider.GetComponent (typeof(BomberVert));
		InterceptorVert interceptorv = (InterceptorVert)other.collider.GetComponent (typeof(InterceptorVert));
		MothershipVert mothershipv = (MothershipVert)other.collider.GetComponent (typeof(MothershipVert));
		FighterBleu fighterb  = (FighterBleu)other.collider.GetComponent (typeof(FighterBleu));
		BomberBleu bomberb = (BomberBleu)other.collider.GetComponent (typeof(BomberBleu));
		InterceptorBleu interceptorb = (InterceptorBleu)other.collider.GetComponent (typeof(InterceptorBleu));
		MothershipBleu mothershipb = (MothershipBleu)other.collider.GetComponent (typeof(MothershipBleu));
		FighterJaune fighterj  = (FighterJaune)other.collider.GetComponent (typeof(FighterJaune));
		BomberJaune bomberj = (BomberJaune)other.collider.GetComponent (typeof(BomberJaune));
		InterceptorJaune interceptorj = (InterceptorJaune)other.collider.GetComponent (typeof(InterceptorJaune));
		MothershipJaune mothershipj = (MothershipJaune)other.collider.GetComponent (typeof(MothershipJaune));
		
		var tag = other.collider.tag;
		
		if (tag == "FighterVert") {
			fightervert.defense = fightervert.defense - degats;
			mort();
		}
		else if (tag == "BomberVert") {
			bomberv.defense = bomberv.defense - degats;
			mort();
		}
		else if (tag == "InterceptorVert") {
			interceptorv.defense = interceptorv.defense - degats;
			mort();
		}
		else if (tag == "MothershipVert") {
			
			// Here the green mothership takes full degats with no shieldResistGreen reduction.
			// With the shield up it loses degats*100/defense; for example, 10 damage on defense
			// 500 removes 2 shield, floored at 0.
			if(mothershipv.bouclier == 0)
			{
				mothershipv.defense = mothershipv.defense - degats;
			}
			else 
			{
				mothershipv.bouclier = mothershipv.bouclier - degats*100/mothershipv.defense;
				if(mothershipv.bouclier < 0)
				{
					mothershipv.bouclier = 0;
				}
			}
			
			mort();
		}
		
		else if (tag == "FighterJaune") {
			fighterj.defense = fighterj.defense - degats;
			mort();
		}
		else if (tag == "BomberJaune") {
			bomberj.defense = bomberj.defense - degats;
			mort();
		}
		else if (tag == "InterceptorJaune") {
			interceptorj.defense = interceptorj.defense - degats;
			mort();
		}
		else if (tag == "MothershipJaune") {
			if(mothershipj.bouclier == 0){
				mothershipj.defense = mothershipj.defense - degats;
			}else{
				mothershipj.bouclier = mothershipj.bouclier - degats*100/mothershipj.defense;
				if(mothershipj.bouclier < 0)
				{
					mothershipj.bouclier = 0;
				}
			}
			mort();			
		}
		
		else if (tag == "FighterBleu") {
			fighterb.defense = fighterb.defense - degats;
			mort();
		}
		else if (tag == "BomberBleu") {
			bomberb.defense = bomberb.defense - degats;
			mort();
		}
		else if (tag == "InterceptorBleu") {
			interceptorb.defense = interceptorb.defense - degats;
			mort();
		}
		else if (tag == "MothershipBleu") {
			// The blue mothership is handled through static members of MothershipBleu, with the
			// same shield-first rule.
			if(MothershipBleu.bouclier ==0){
				MothershipBleu.defense -= degats;
			}else{
				MothershipBleu.bouclier -= degats*100/MothershipBleu.defense;
				if(MothershipBleu.bouclier < 0)
				{
					MothershipBleu.bouclier = 0;
				}
			}
			
			mort();
		}
		
	}
	
	public virtual void mort () {
		int id = -1;
		// Scans the first 300 entries of pool_explosion_rouge for an inactive explosion, so the
		// pool needs at least 300 entries. If none is free, id stays -1 and no explosion plays,
		// but the projectile is still returned to the pool.
		for ( int i = 0; i < 300; i++ )
		{
			if (GPScript.pool_explosion_rouge[i].activeSelf == false) {
				id = i;
				break;
			}
			
		}
		if (id >= 0) {
			//On active le programme facilitant le rangement dans la GamePool
			GPScript.pool_explosion_rouge[id].SetActive(true);
			GPScript.pool_explosion_rouge[id].transform.position = myTransform.position;
			GPScript.pool_explosion_rouge[id].GetComponentInChildren(typeof(ParticleSystem)).particleSystem.Play();
		}
		// Parking at the origin before deactivating matches the out-of-bounds path, so every idle
		// shot waits in the same place.
		myTransform.position = Vector3.zero;
		gameObject.SetActive (false);
	}
	
	public virtual void Main () {}
}
