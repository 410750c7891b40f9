/*
 * Pooled blue light shot: it is reused instead of created and destroyed. Leaving the play area or
 * hitting a target only parks it at the origin and deactivates it. Awake finds the object named
 * "Game Pool" and keeps its GamePoolScript, whose pool_explosion_bleu array supplies reusable
 * explosions. FixedUpdate moves the shot forward at vitesse. OnTriggerEnter applies degats to
 * green, yellow or red units by tag, with motherships losing shield before defense. mort then
 * lights a free pooled explosion at the hit point.
 */
using UnityEngine;

[System.Serializable]
public class TirLegerBleu : MonoBehaviour {

	/// <summary>
	/// Speed in units per second along the shot's local forward axis.
	/// </summary>
	public float vitesse;
	public int degats;
	private GameObject GamePool;
	private GamePoolScript GPScript;
	Transform myTransform;

    public virtual void Awake()
    {
        // The scene must hold an object named "Game Pool" with a GamePoolScript by the time this
        // shot wakes, because mort reads its explosion pool.
        GamePool = GameObject.Find("Game Pool");
        myTransform = gameObject.transform;
        GPScript = (GamePoolScript)GamePool.GetComponent(typeof(GamePoolScript));
    }
    public virtual void FixedUpdate()
    {
        // Movement is skipped while the shot sits inactive in the pool. The shot is retired when x
        // reaches 220 or -160, or z reaches -240 or 400.
        if (gameObject.activeSelf == true)
        {
            myTransform.Translate(vitesse * new Vector3(0, 0, 1) * UnityEngine.Time.deltaTime, Space.Self);
            Vector3 pos = myTransform.position;
            if (pos.x >= 220)
            {
                // The shot is put back at the origin before it is deactivated, so every pooled
                // shot waits at the same place for reuse.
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
        
        // Only the collider's tag picks the branch. Unmatched tags, blue ones included, leave the
        // shot flying.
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
            // Green mothership: damage is cut by the fraction StaticVarLib.shieldResistGreen
            // before it reaches either the shield or defense.
            if (mothershipVert.bouclier == 0)
                mothershipVert.defense -= degats - degats * StaticVarLib.shieldResistGreen;
            else
            {
                // While the shield holds, the loss is damage times 100 over current defense,
                // floored at zero. For example, 8 damage against defense 400 takes 2 shield
                // points.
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
            // Yellow mothership takes the full degats: into defense once bouclier is 0, otherwise
            // as degats*100/defense shield points.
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
            // This branch uses the static bouclier and defense of the MothershipRouge type rather
            // than the fetched component.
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
        // -1 means no free explosion was found. The scan covers indexes 0 to 299, so the pool must
        // hold at least 300 entries, and the first inactive one is taken.
        int freeToggle = -1;
        for (int i = 0; i < 300; i++)
            if (!GPScript.pool_explosion_bleu[i].activeSelf)
            {
                freeToggle = i;
                break;
            }
        // When all pooled explosions are busy, the hit shows no effect, but the shot is still
        // retired below.
        if (freeToggle >= 0)
        {
            // The explosion is activated first, then moved to the impact, then its child particle
            // system is started there.
            GPScript.pool_explosion_bleu[freeToggle].SetActive(true);
            GPScript.pool_explosion_bleu[freeToggle].transform.position = myTransform.position;
            ((ParticleSystem)GPScript.pool_explosion_bleu[freeToggle].GetComponentInChildren(typeof(ParticleSystem))).particleSystem.Play();
        }
        // Same return-to-pool step as the one in FixedUpdate.
        myTransform.position = Vector3.zero;
        gameObject.SetActive(false);
    }
}
