using UnityEngine;

[System.Serializable]
public class TirLegerBleu : MonoBehaviour {

	public float vitesse;
	public int degats;
	private GameObject GamePool;
	private GamePoolScript GPScript;
	Transform myTransform;

    public virtual void Awake()
    {
        GamePool = GameObject.Find("Game Pool");
        myTransform = gameObject.transform;
        GPScript = (GamePoolScript)GamePool.GetComponent(typeof(GamePoolScript));
    }
    public virtual void FixedUpdate()
    {
        if (gameObject.activeSelf == true)
        {
            myTransform.Translate(vitesse * new Vector3(0, 0, 1) * UnityEngine.Time.deltaTime, Space.Self);
            Vector3 pos = myTransform.position;
            if (pos.x >= 220)
            {
                myTransform.position = Vector3.zero;
                gameObject.SetActive(false);
            }
            else if (pos.x <= -160)
            {
                myTransform.position = Vector3.zero;
                gameObject.SetActive(false);
            }
            else if (pos.z <= -240)
            {
                myTransform.position = Vector3.zero;
                gameObject.SetActive(false);
            }
            else if (pos.z >= 400)
            {
                myTransform.position = Vector3.zero;
                gameObject.SetActive(false);
            }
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
    public virtual void mort()
    {
        int freeToggle = -1;
        for (int i = 0; i < 300; i++)
            if (!GPScript.pool_explosion_bleu[i].activeSelf)
            {
                freeToggle = i;
                break;
            }
        if (freeToggle >= 0)
        {
            GPScript.pool_explosion_bleu[freeToggle].SetActive(true);
            GPScript.pool_explosion_bleu[freeToggle].transform.position = myTransform.position;
            ((ParticleSystem)GPScript.pool_explosion_bleu[freeToggle].GetComponentInChildren(typeof(ParticleSystem))).particleSystem.Play();
        }
        myTransform.position = Vector3.zero;
        gameObject.SetActive(false);
    }
}
