/*
 * Pooled yellow light shot that flies along its local z axis at vitesse. It damages the first unit
 * of another colour it touches, plays a pooled explosion and returns itself to the pool. Returning
 * means moving to the origin and deactivating. The same happens when it leaves the 1 vs 1 field: x
 * between -160 and 220, z between -240 and 400. Damage follows the other yellow projectiles: units
 * lose health; motherships lose shield first, scaled by 100 / defense, then health.
 */
using UnityEngine;

public class TirLegerJaune : MonoBehaviour
{
     
    public float vitesse;
     
    public int degats;
    
    private GameObject GamePool;
    private GamePoolScript GPScript;
	
	private Transform myTransform;
		
	
	public void Awake()
    {
        GamePool = GameObject.Find("Game Pool");
        myTransform = gameObject.transform;
        // Cached once so mort can search the explosion pool without a scene lookup on every hit.
        GPScript = (GamePoolScript)(GamePool.GetComponent(typeof(GamePoolScript)));
	    
    }
	
	public void FixedUpdate()
    {
		// Each bound test resets and deactivates the shot, and at most one runs per step.
		if (gameObject.activeSelf == true) {
			myTransform.Translate(vitesse * new Vector3( 0, 0, 1 ) * Time.deltaTime, Space.Self);
			Vector3 position = myTransform.position;
			if (position.x >= 220) {		                 // limites terrain 1 VS 1
				myTransform.position = new Vector3(0.0f, 0.0f, 0.0f);
				gameObject.SetActive(false);
			}
			else if (position.x <= -160) {
				myTransform.position = new Vector3(0.0f, 0.0f, 0.0f);
				gameObject.SetActive(false);
			}
			else if (position.z <= -240) {
				myTransform.position = new Vector3(0.0f, 0.0f, 0.0f);
				gameObject.SetActive(false);
			}
			else if (position.z >= 400) {
				myTransform.position = new Vector3(0.0f, 0.0f, 0.0f);
				gameObject.SetActive(false);
			}
		}
    }
    
	public void OnTriggerEnter(Collider other)
    {
		FighterVert fightervert = (FighterVert)(other.collider.GetComponent(typeof(FighterVert))); 
		BomberVert bombervert = (BomberVert)(other.collider.GetComponent(typeof(BomberVert)));
		InterceptorVert interceptorvert = (InterceptorVert)(other.collider.GetComponent(typeof(InterceptorVert)));
		MothershipVert mothershipvert = (MothershipVert)(other.collider.GetComponent(typeof(MothershipVert)));

		FighterRouge fighterrouge = (FighterRouge)(other.collider.GetComponent(typeof(FighterRouge))); 
		BomberRouge bomberrouge = (BomberRouge)(other.collider.GetComponent(typeof(BomberRouge)));
		InterceptorRouge interceptorrouge = (InterceptorRouge)(other.collider.GetComponent(typeof(InterceptorRouge)));
		MothershipRouge mothershiprouge = (MothershipRouge)(other.collider.GetComponent(typeof(MothershipRouge)));

		FighterBleu fighterbleu = (FighterBleu)(other.collider.GetComponent(typeof(FighterBleu))); 
		BomberBleu bomberbleu = (BomberBleu)(other.collider.GetComponent(typeof(BomberBleu)));
		InterceptorBleu interceptorbleu = (InterceptorBleu)(other.collider.GetComponent(typeof(InterceptorBleu)));
		MothershipBleu mothershipbleu = (MothershipBleu)(other.collider.GetComponent(typeof(MothershipBleu)));

		string tag = other.collider.tag;
		if (tag == "FighterVert") {
			fightervert.defense = fightervert.defense - degats;
			mort ();
		} else if (tag == "BomberVert") {
			bombervert.defense = bombervert.defense - degats;
			mort ();
		} else if (tag == "InterceptorVert") {
			interceptorvert.defense = interceptorvert.defense - degats;
			mort ();
		} else if (tag == "MothershipVert") {
			// The green mothership uses its instance fields, with damage reduced by the fraction
			// shieldResistGreen.
			if (mothershipvert.bouclier == 0) {
				mothershipvert.defense = mothershipvert.defense - (degats - degats*(StaticVarLib.shieldResistGreen));
			} else {
				mothershipvert.bouclier = mothershipvert.bouclier - (degats - degats*(StaticVarLib.shieldResistGreen))*100/mothershipvert.defense;
				if (mothershipvert.bouclier <= 0) {
					mothershipvert.bouclier = 0;
				}
			}
			mort ();
		} else if (tag == "FighterBleu") {
			fighterbleu.defense = fighterbleu.defense - degats;
			mort ();
		} else if (tag == "BomberBleu") {
			bomberbleu.defense = bomberbleu.defense - degats;
			mort ();
		} else if (tag == "InterceptorBleu") {
			interceptorbleu.defense = interceptorbleu.defense - degats;
			mort ();
		} else if (tag == "MothershipBleu") {
			if (MothershipBleu.bouclier == 0) {
				MothershipBleu.defense -= degats;
			} else {
				// Integer arithmetic: degats 20 against defense 400 gives 2000 / 400 = 5 shield
				// points lost, and the clamp below keeps the shield at 0 or more.
				MothershipBleu.bouclier -= degats*100/MothershipBleu.defense;
				if (MothershipBleu.bouclier <= 0) {
					MothershipBleu.bouclier = 0;
				}
			}
			mort ();
		} else if (tag == "FighterRouge") {
			fighterrouge.defense = fighterrouge.defense - degats;
			mort ();
		} else if (tag == "BomberRouge") {
			bomberrouge.defense = bomberrouge.defense - degats;
			mort ();
		} else if (tag == "InterceptorRouge") {
			interceptorrouge.defense = interceptorrouge.defense - degats;
			mort ();
		} else if (tag == "MothershipRouge") {
			if (MothershipRouge.bouclier == 0) {
				MothershipRouge.defense -= degats;
			} else {
				MothershipRouge.bouclier -= degats*100/MothershipRouge.defense;
				if (MothershipRouge.bouclier <= 0) {
					MothershipRouge.bouclier = 0;
				}
			}
			mort ();
		}
    }

    public void mort()
    {
		// id stays -1 when all 300 pooled explosions are active. No explosion then plays, but the
		// shot still deactivates.
		int id = -1;
		for (int i=0; i<300; i+=1) {
			if (GPScript.pool_explosion_jaune[i].activeSelf == false) {
				id = i;
				break;
			}
		}
		if (id >= 0) {
			GPScript.pool_explosion_jaune[id].SetActive(true);
			GPScript.pool_explosion_jaune[id].transform.position = myTransform.position;
			((ParticleSystem)GPScript.pool_explosion_jaune[id].GetComponentInChildren(typeof(ParticleSystem))).particleSystem.Play();
		}
		// Moving to the origin before deactivating leaves the inactive shot at a fixed position.
		myTransform.position = new Vector3(0.0f, 0.0f, 0.0f);
		gameObject.SetActive(false);
    }
}
