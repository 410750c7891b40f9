/*
 * Blue bomb projectile that flies forward at a fixed 100 units per second along its own z axis and
 * damages green, yellow or red units it touches. The collider's tag decides what is hit: fighters,
 * bombers and interceptors lose degats from defense, while motherships lose shield points first
 * and lose defense only once their bouclier is at zero. After a hit, mort spawns the explosion
 * prefab one unit above the bomb and destroys the bomb. A collider whose tag matches none of the
 * twelve enemy tags is ignored, and the bomb keeps flying.
 */
using UnityEngine;

[System.Serializable]
public class TirBombBleu : MonoBehaviour {

	/// <summary>
	/// Prefab that mort clones at the impact point.
	/// </summary>
	public GameObject explosion;
	/// <summary>
	/// Damage per hit. It is taken as is from small units and turned into shield points for
	/// motherships.
	/// </summary>
	public int degats;
	Transform myTransform;
	
    public virtual void Awake()
    {
        // Cached so FixedUpdate does not fetch the transform on every step.
        myTransform = gameObject.transform;
    }
	public virtual void FixedUpdate () {
        // In FixedUpdate, Time.deltaTime is the fixed timestep, so the bomb covers 100 units per
        // second at any frame rate. It moves in local space, so it keeps its spawn heading.
        myTransform.Translate(new Vector3(0, 0, 100) * Time.deltaTime);
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        // Every enemy component is looked up before the tag is checked, and only the one named
        // like the tag is used. Each tagged object is therefore expected to carry the component of
        // the same name.
        FighterVert fighterVert = (FighterVert)other.collider.GetComponent(typeof(FighterVert));
        BomberVert bomberVert = (BomberVert)other.collider.GetComponent(typeof(BomberVert));
        InterceptorVert interceptorVert = (InterceptorVert)other.collider.GetComponent(typeof(InterceptorVert));
        MothershipVert mothershipVert = (MothershipVert)other.collider.GetComponent(typeof(MothershipVert));

        FighterRouge fighterRouge = (FighterRouge)other.collider.GetComponent(typeof(FighterRouge));
        BomberRouge bomberRouge = (BomberRouge)other.collider.GetComponent(typeof(BomberRouge));
        InterceptorRouge interceptorRouge = (InterceptorRouge)other.collider.GetComponent(typeof(InterceptorRouge));
        MothershipRouge mothershipRouge = (MothershipRouge)other.collider.GetComponent(typeof(MothershipRouge));

        FighterJaune fighterJaune = (FighterJaune)other.collider.GetComponent(typeof(FighterJaune));
        BomberJaune bomberJaune = (BomberJaune)other.collider.GetComponent(typeof(BomberJaune));
        InterceptorJaune interceptorJaune = (InterceptorJaune)other.collider.GetComponent(typeof(InterceptorJaune));
        MothershipJaune mothershipJaune = (MothershipJaune)other.collider.GetComponent(typeof(MothershipJaune));

        // Only the tag picks the branch. A blue unit or any other tag matches nothing, and the
        // bomb is not consumed.
        string hittag = other.collider.tag;
        if (hittag == "FighterVert")
        {
            fighterVert.defense -= degats;
            mort();
        }
        else if (hittag == "BomberVert")
        {
            bomberVert.defense -= degats;
            mort();
        }
        else if (hittag == "InterceptorVert")
        {
            interceptorVert.defense -= degats;
            mort();
        }
        else if (hittag == "MothershipVert")
        {
            // Green mothership: damage is first reduced by the fraction
            // StaticVarLib.shieldResistGreen. For example, with 0.25 a hit of 10 counts as 7.5,
            // for both shield and defense.
            if (mothershipVert.bouclier == 0)
                mothershipVert.defense -= degats - degats * StaticVarLib.shieldResistGreen;
            else
            {
                // While the shield holds, the loss is the damage as a percentage of current
                // defense. For example, 10 damage against defense 200 removes 5 shield points. The
                // result is floored at zero.
                mothershipVert.bouclier -= (degats - degats * StaticVarLib.shieldResistGreen) * 100 / mothershipVert.defense;
                if (mothershipVert.bouclier <= 0)
                    mothershipVert.bouclier = 0;
            }
            mort();
        }
        else if (hittag == "FighterJaune")
        {
            fighterJaune.defense -= degats;
            mort();
        }
        else if (hittag == "BomberJaune")
        {
            bomberJaune.defense -= degats;
            mort();
        }
        else if (hittag == "InterceptorJaune")
        {
            interceptorJaune.defense -= degats;
            mort();
        }
        else if (hittag == "MothershipJaune")
        {
            // Yellow mothership takes the full degats, with no resistance fraction.
            if (mothershipJaune.bouclier == 0)
                mothershipJaune.defense -= degats;
            else
            {
                mothershipJaune.bouclier -= degats * 100 / mothershipJaune.defense;
                if (mothershipJaune.bouclier <= 0)
                    mothershipJaune.bouclier = 0;
            }
            mort();
        }
        else if (hittag == "FighterRouge")
        {
            fighterRouge.defense -= degats;
            mort();
        }
        else if (hittag == "BomberRouge")
        {
            bomberRouge.defense -= degats;
            mort();
        }
        else if (hittag == "InterceptorRouge")
        {
            interceptorRouge.defense -= degats;
            mort();
        }
        else if (hittag == "MothershipRouge")
        {
            // This branch reads and writes the static bouclier and defense of the MothershipRouge
            // type, not the component fetched above.
            if (MothershipRouge.bouclier == 0)
                MothershipRouge.defense -= degats;
            else
            {
                MothershipRouge.bouclier -= degats * 100 / MothershipRouge.defense;
                if (MothershipRouge.bouclier <= 0)
                    MothershipRouge.bouclier = 0;
            }
            mort();
        }
    }
	public virtual void mort () {
		
		// The explosion appears one unit above the bomb with the bomb's rotation, just before the
		// bomb object is destroyed.
		Instantiate(explosion, new Vector3(transform.position.x, transform.position.y +1, transform.position.z), transform.rotation);
		Destroy(gameObject);
	}
}
