using UnityEngine;

[System.Serializable]
public class TirLourdBleu : MonoBehaviour {

	public float speed;
	public int degats;
	public GameObject explosion;

	public virtual void Start () {
		float random = Mathf.Ceil(Random.value * 90);
		Quaternion val = Quaternion.Euler (0f, random, 0f);
		transform.rotation = Quaternion.Slerp (transform.rotation, val, Time.deltaTime * random);
		}
	public virtual void FixedUpdate () {
		transform.Translate(speed * new Vector3(0,0,-1) * Time.deltaTime);
		if (transform.position.x >= 600 ||transform.position.x <= -600|| transform.position.z <= -300 || transform.position.z >= 500){
			Destroy(gameObject);
		}
	}
    public virtual void OnTriggerEnter(Collider other)
    {
        FighterVert jFighterVert = (FighterVert)other.collider.GetComponent(typeof(FighterVert));
        BomberVert jBomberVert = (BomberVert)other.collider.GetComponent(typeof(BomberVert));
        InterceptorVert jInterceptorVert = (InterceptorVert)other.collider.GetComponent(typeof(InterceptorVert));
        MothershipVert jMothershipVert = (MothershipVert)other.collider.GetComponent(typeof(MothershipVert));

        FighterRouge jFighterRouge = (FighterRouge)other.collider.GetComponent(typeof(FighterRouge));
        BomberRouge jBomberRouge = (BomberRouge)other.collider.GetComponent(typeof(BomberRouge));
        InterceptorRouge jInterceptorRouge = (InterceptorRouge)other.collider.GetComponent(typeof(InterceptorRouge));
        MothershipRouge jMothershipRouge = (MothershipRouge)other.collider.GetComponent(typeof(MothershipRouge));

        FighterJaune jFighterJaune = (FighterJaune)other.collider.GetComponent(typeof(FighterJaune));
        BomberJaune jBomberJaune = (BomberJaune)other.collider.GetComponent(typeof(BomberJaune));
        InterceptorJaune jInterceptorJaune = (InterceptorJaune)other.collider.GetComponent(typeof(InterceptorJaune));
        MothershipJaune jMothershipJaune = (MothershipJaune)other.collider.GetComponent(typeof(MothershipJaune));
        
        string hittag = other.collider.tag;
        if (hittag == "FighterVert")
        {
            jFighterVert.defense -= degats;
            mort();
        }
        else if (hittag == "BomberVert")
        {
            jBomberVert.defense -= degats;
            mort();
        }
        else if (hittag == "InterceptorVert")
        {
            jInterceptorVert.defense -= degats;
            mort();
        }
        else if (hittag == "MothershipVert")
        {
            if (jMothershipVert.bouclier == 0)
                jMothershipVert.defense -= degats - degats * StaticVarLib.shieldResistGreen;
            else
            {
                jMothershipVert.bouclier -= (degats - degats * StaticVarLib.shieldResistGreen) * 100 / jMothershipVert.defense;
                if (jMothershipVert.bouclier <= 0)
                    jMothershipVert.bouclier = 0;
            }
            mort();
        }
        else if (hittag == "FighterJaune")
        {
            jFighterJaune.defense -= degats;
            mort();
        }
        else if (hittag == "BomberJaune")
        {
            jBomberJaune.defense -= degats;
            mort();
        }
        else if (hittag == "InterceptorJaune")
        {
            jInterceptorJaune.defense -= degats;
            mort();
        }
        else if (hittag == "MothershipJaune")
        {
            if (jMothershipJaune.bouclier == 0)
                jMothershipJaune.defense -= degats;
            else
            {
                jMothershipJaune.bouclier -= degats * 100 / jMothershipJaune.defense;
                if (jMothershipJaune.bouclier <= 0)
                    jMothershipJaune.bouclier = 0;
            }
            mort();
        }
        else if (hittag == "FighterRouge")
        {
            jFighterRouge.defense -= degats;
            mort();
        }
        else if (hittag == "BomberRouge")
        {
            jBomberRouge.defense -= degats;
            mort();
        }
        else if (hittag == "InterceptorRouge")
        {
            jInterceptorRouge.defense -= degats;
            mort();
        }
        else if (hittag == "MothershipRouge")
        {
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
		
		Instantiate(explosion, new Vector3(transform.position.x, transform.position.y +1, transform.position.z), transform.rotation);
		Destroy(gameObject);
	}
}
