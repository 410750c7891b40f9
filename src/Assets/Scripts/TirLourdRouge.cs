	/*
	 * Drives a red heavy projectile that lives as its own instantiated object. Start turns it
	 * toward a random yaw, and FixedUpdate pushes it along local -z and destroys it outside the
	 * play area. OnTriggerEnter damages an enemy ship by tag before mort replaces the shot with an
	 * explosion. The damage rules match the red bomb: green motherships apply shieldResistGreen,
	 * while yellow and blue ones take full degats.
	 */
	using UnityEngine;

	[System.Serializable]
	public class TirLourdRouge : MonoBehaviour {


		public float speed;
		public int degats;

		public GameObject explosion;


	public virtual void Start() {
		// aimAngle is a whole number of degrees from 0 to 90. Slerp's t is deltaTime*aimAngle,
		// clamped to 1, so the turn can be partial: with deltaTime 0.02 and aimAngle 45, t = 0.9
		// and the shot turns 90% of the way toward yaw 45. This turn happens only once, in Start.
		var aimAngle = Mathf.Ceil(Random.value*90);
		Quaternion startRotation = Quaternion.Euler(0, aimAngle, 0);
		transform.rotation = Quaternion.Slerp (transform.rotation,startRotation,Time.deltaTime*aimAngle);
	}


		
	public virtual void FixedUpdate () {
		// The vector is (0,0,-1), so the shot travels along its local -z at speed units per
		// second.
		transform.Translate (speed * new Vector3(0,0,-1) * Time.deltaTime);
		// The nested checks keep the shot alive only while x is between -600 and 600 and z is
		// between -300 and 500. Leaving on any side destroys it; for example, z = 500 exactly
		// fails the last test.
		if (transform.position.x < 600) {
			if (transform.position.x > -600) {
				if (transform.position.z > -300) {
					if (transform.position.z < 500) {
		
					} else {
						Destroy(gameObject);}
				} else {
					Destroy (gameObject);}
			} else {
				Destroy (gameObject);}
		} else {
			Destroy(gameObject);}
			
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
			
			// With the shield up, the loss is the resisted damage times 100 over defense. For
			// example, degats 60, shieldResistGreen 0.5 and defense 300 give (60-30)*100/300 = 10
			// shield.
			if(mothershipv.bouclier == 0)
			{
				mothershipv.defense = mothershipv.defense - (degats - degats*StaticVarLib.shieldResistGreen);
			}
			else 
			{
				mothershipv.bouclier = mothershipv.bouclier - (degats-degats*StaticVarLib.shieldResistGreen)*100/mothershipv.defense;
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
		// The explosion appears one unit above the shot, which is destroyed rather than pooled.
		Instantiate (explosion, new Vector3(this.transform.position.x, this.transform.position.y+1, this.transform.position.z), this.transform.rotation);
		Destroy(gameObject);
	}

	public virtual void Main () {}
}
