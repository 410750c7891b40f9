/*
 * Yellow heavy shot. At start it turns toward a random yaw between 0 and 90 degrees, then flies
 * backward along its local z axis at speed. It is destroyed once outside x ±600 or z -300 to 500.
 * On touching a unit of another colour it applies the same tag-based damage as the other yellow
 * projectiles, spawns an explosion one unit higher and destroys itself.
 */
using System;
using UnityEngine;

public class TirLourdJaune : MonoBehaviour
{
    
    public float speed;
     
    public int degats;
     
    public GameObject explosion;
    
     
    public void Start()
    {
        // Random.value lies in [0, 1], so Ceil gives a whole angle from 1 to 90, or 0 only when
        // the value is exactly 0.
        float aimAngle = Mathf.Ceil(UnityEngine.Random.value*90);
        Quaternion nextRotation = Quaternion.Euler(0, aimAngle, 0);
        // Slerp clamps t to 1, so small angles give a partial turn and large ones a full turn.
        // With a 0.02 s frame, an angle of 30 gives t = 0.6, and 50 or more reaches the target
        // rotation.
        transform.rotation = Quaternion.Slerp(transform.rotation, nextRotation, Time.deltaTime * aimAngle);
    }
     
    public void FixedUpdate()
    {
        // Moves along negative local z, so the heading set in Start decides the path.
        transform.Translate(speed * new Vector3( 0, 0, -1) * Time.deltaTime);
        // These bounds are wider than the light shot's field limits, and leaving them destroys the
        // shot instead of deactivating it.
        if (transform.position.x >= 600 || transform.position.x <= -600 || transform.position.z <= -300 || transform.position.z >= 500) {
            Destroy(gameObject);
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
                // Integer scaling: degats 100 against defense 500 gives 10000 / 500 = 20 shield
                // points lost.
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
        // Places the explosion one unit above the shot, then destroys the shot.
        Instantiate(explosion, new Vector3(transform.position.x, transform.position.y+1, transform.position.z),transform.rotation);
        Destroy(gameObject);
    }
}
