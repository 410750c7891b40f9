using UnityEngine;

public class TirBombJaune : MonoBehaviour
{
     
    public GameObject explosion;
     
    public int  degats;
     
    private Transform myTransform;
       
       
    public void Awake()
    {
       myTransform = gameObject.transform;
    }
     
    public void FixedUpdate()
    {
       myTransform.Translate(new Vector3( 0, 0, 100 ) * Time.deltaTime);
    }
     
    public void OnTriggerEnter (Collider other)
    {
        FighterVert flocalvert = (FighterVert)(other.collider.GetComponent(typeof(FighterVert))); 
        BomberVert blocalvert = (BomberVert)(other.collider.GetComponent(typeof(BomberVert)));
        InterceptorVert ilocalvert = (InterceptorVert)(other.collider.GetComponent(typeof(InterceptorVert)));
        MothershipVert mlocalvert = (MothershipVert)(other.collider.GetComponent(typeof(MothershipVert)));

        FighterRouge flocalrouge = (FighterRouge)(other.collider.GetComponent(typeof(FighterRouge))); 
        BomberRouge blocalrouge = (BomberRouge)(other.collider.GetComponent(typeof(BomberRouge)));
        InterceptorRouge ilocalrouge = (InterceptorRouge)(other.collider.GetComponent(typeof(InterceptorRouge)));
        MothershipRouge mlocalrouge = (MothershipRouge)(other.collider.GetComponent(typeof(MothershipRouge)));

        FighterBleu flocalbleu = (FighterBleu)(other.collider.GetComponent(typeof(FighterBleu))); 
        BomberBleu blocalbleu = (BomberBleu)(other.collider.GetComponent(typeof(BomberBleu)));
        InterceptorBleu ilocalbleu = (InterceptorBleu)(other.collider.GetComponent(typeof(InterceptorBleu)));
        MothershipBleu mlocalbleu = (MothershipBleu)(other.collider.GetComponent(typeof(MothershipBleu)));

        string name = other.collider.tag;
        if (name == "FighterVert") {
            flocalvert.defense = flocalvert.defense - degats;
            mort ();
        } else if (name == "BomberVert") {
            blocalvert.defense = blocalvert.defense - degats;
            mort ();
        } else if (name == "InterceptorVert") {
            ilocalvert.defense = ilocalvert.defense - degats;
            mort ();
        } else if (name == "MothershipVert") {
            if (mlocalvert.bouclier == 0) {
                mlocalvert.defense = mlocalvert.defense - (degats - degats*(StaticVarLib.shieldResistGreen));
            } else {
                mlocalvert.bouclier = mlocalvert.bouclier - (degats - degats*(StaticVarLib.shieldResistGreen))*100/mlocalvert.defense;
                if (mlocalvert.bouclier <= 0) {
                    mlocalvert.bouclier = 0;
                }
            }	
            mort ();
        } else if (name == "FighterBleu") {
            flocalbleu.defense = flocalbleu.defense - degats;
            mort ();
        } else if (name == "BomberBleu") {
            blocalbleu.defense = blocalbleu.defense - degats;
            mort ();
        } else if (name == "InterceptorBleu") {
            ilocalbleu.defense = ilocalbleu.defense - degats;
            mort ();
        } else if (name == "MothershipBleu") {
            if (MothershipBleu.bouclier == 0) {
                MothershipBleu.defense -= degats;
            } else {
                MothershipBleu.bouclier -= degats*100/MothershipBleu.defense;
                if (MothershipBleu.bouclier <= 0) {
                    MothershipBleu.bouclier = 0;
                }
            }
            mort ();
        } else if (name == "FighterRouge") {
            flocalrouge.defense = flocalrouge.defense - degats;
            mort ();
        } else if (name == "BomberRouge") {
            blocalrouge.defense = blocalrouge.defense - degats;
            mort ();
        } else if (name == "InterceptorRouge") {
            ilocalrouge.defense = ilocalrouge.defense - degats;
            mort ();
        } else if (name == "MothershipRouge") {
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

     
    public  void mort()
    {
        Instantiate(explosion, new Vector3(transform.position.x, transform.position.y+1, transform.position.z),transform.rotation);
        Destroy(gameObject);
    }
}
