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
        GPScript = (GamePoolScript)(GamePool.GetComponent(typeof(GamePoolScript)));
	    
    }
	
	public void FixedUpdate()
    {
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

    public void mort()
    {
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
		myTransform.position = new Vector3(0.0f, 0.0f, 0.0f);
		gameObject.SetActive(false);
    }
}
