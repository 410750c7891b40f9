/*
 * Turns a colour-coded damage zone into a hit on enemy ships. Start reads the colour from the
 * clone's name. Update keeps damage at one third of that colour's value in NuclearStaticScript.
 * OnTriggerEnter subtracts damage from the entered ship's defense, or for motherships from the
 * shield first. A zone never harms its own colour, only the other three, and every hit calls mort,
 * which deactivates the zone's object so it stops getting trigger callbacks.
 */
using System;
using UnityEngine;
[Serializable]
public class DamageZoneScript : MonoBehaviour
{
	/// <summary>
	/// Per-colour damage, each one third of the matching NuclearStaticScript value with integer
	/// division, so 31 gives 10; only the entry for this zone's colour feeds damage.
	/// </summary>
	int degatsV ;
	int degatsR;
	int degatsJ;
	int degatsB;
	private Transform myTransform;
	/// <summary>
	/// Zone colour (vert, rouge, jaune or bleu) taken from the object name in Start; it stays null
	/// when no name matches, and then damage stays 0 and no target block in OnTriggerEnter runs.
	/// </summary>
	string couleur;
	/// <summary>
	/// Amount applied per hit, rewritten every Update and 0 before the first Update.
	/// </summary>
	int damage;

	
	public void  Awake (){
		myTransform = transform;
	}

	public void  Start (){
		degatsV = (NuclearStaticScript.degats_V/3);
		degatsR = (NuclearStaticScript.degats_R/3);
		degatsJ = (NuclearStaticScript.degats_J/3);
		degatsB = (NuclearStaticScript.degats_B/3);
		// Only names with the (Clone) suffix that Instantiate appends match here; an object with
		// any other name gets no colour.
		if(gameObject.name == "Damage_Zone_vert(Clone)"){
			couleur = "vert";
		}else{if(gameObject.name == "Damage_Zone_rouge(Clone)"){
			couleur = "rouge";
		}else{if(gameObject.name == "Damage_Zone_jaune(Clone)"){
			couleur = "jaune";
		}else{if(gameObject.name == "Damage_Zone_bleu(Clone)"){
			couleur = "bleu";
		}}}}
	}

	/// <summary>
	/// Re-reads the shared value every frame, so a change in NuclearStaticScript reaches zones that
	/// already exist.
	/// </summary>
	public void  Update (){
		// Reset first so a zone without a colour deals nothing.
		damage = 0;
		if(couleur == "vert"){
			degatsV = (NuclearStaticScript.degats_V/3);
			damage=degatsV;
		}
		if(couleur == "rouge"){
			degatsR = (NuclearStaticScript.degats_R/3);
			damage=degatsR;
		}
		if(couleur == "bleu"){
			degatsB = (NuclearStaticScript.degats_B/3);
			damage=degatsB;
		}
		if(couleur == "jaune"){
			degatsJ = (NuclearStaticScript.degats_J/3);
			damage=degatsJ;
		}
	}

	public void  OnTriggerEnter (Collider other){ 
		// Red targets are hurt by green, yellow and blue zones; the three blocks below follow the
		// same pattern, each skipping zones of the target's own colour.
		if(couleur == "vert" || couleur == "jaune" || couleur == "bleu"){
			FighterRouge fighterR = (FighterRouge)other.collider.GetComponent(typeof(FighterRouge));
			BomberRouge bomberR = (BomberRouge)other.collider.GetComponent(typeof(BomberRouge));
			InterceptorRouge interceptorR = (InterceptorRouge)other.collider.GetComponent(typeof(InterceptorRouge));
			MothershipRouge mothershipR = (MothershipRouge)other.collider.GetComponent(typeof(MothershipRouge));
			MothershipRouge_IA mothershipRIA = (MothershipRouge_IA)other.collider.GetComponent(typeof(MothershipRouge_IA));
			// The collider's tag decides the target type; every GetComponent above is looked up,
			// but only the one matching the tag is dereferenced.
			string cible = other.collider.tag;
			
			if(cible =="FighterRouge"){
				fighterR.defense = fighterR.defense - damage;
				mort();
			}
			else if(cible =="BomberRouge"){
				bomberR.defense = bomberR.defense - damage;
				mort();
			}
			else if(cible =="InterceptorRouge"){
				interceptorR.defense = interceptorR.defense - damage;
				mort();
			}
			else if(cible =="MothershipRouge"){
				// Red mothership state is read through static members; defense is hit only once
				// the shield is 0, and damage is reduced by shieldResistGreen, so damage 10 with
				// resistance 0 removes the full 10.
				if(MothershipRouge.bouclier == 0){
					MothershipRouge.defense -= (damage - (damage * StaticVarLib.shieldResistGreen));
					if(MothershipRouge.defense <= 0){
						MothershipRouge.defense = 0;
					}
				}else{
					// Shield loss scales damage against current defense: damage 10 and defense 50
					// remove 10*100/50 = 20 shield points, clamped at 0 with nothing spilling into
					// defense.
					MothershipRouge.bouclier -= ((damage - (damage * StaticVarLib.shieldResistGreen))*100)/MothershipRouge.defense;
					if(MothershipRouge.bouclier <= 0){
						MothershipRouge.bouclier = 0;
					}
				}
				mort();
			}else if(cible =="MothershipRouge_IA"){
				// MothershipRouge_IA takes the same shield-then-defense path with no resistance
				// term.
				if(MothershipRouge_IA.bouclier == 0){
					MothershipRouge_IA.defense -= damage;
					if(MothershipRouge_IA.defense <= 0){
						MothershipRouge_IA.defense = 0;
					}
				}else{
					MothershipRouge_IA.bouclier -= damage*100/MothershipRouge_IA.defense;
					if(MothershipRouge_IA.bouclier <= 0){
						MothershipRouge_IA.bouclier = 0;
					}
				}
				mort();
			}
		}
		// Yellow targets are hurt by green, red and blue zones; these checks are separate ifs, but
		// a tag matches at most one of them.
		if(couleur == "vert" || couleur == "rouge" || couleur == "bleu"){
			FighterJaune fighterJ = (FighterJaune)other.collider.GetComponent(typeof(FighterJaune));
			BomberJaune bomberJ = (BomberJaune)other.collider.GetComponent(typeof(BomberJaune));
			InterceptorJaune interceptorJ = (InterceptorJaune)other.collider.GetComponent(typeof(InterceptorJaune));
			MothershipJaune mothershipJ = (MothershipJaune)other.collider.GetComponent(typeof(MothershipJaune));
			string cible = other.collider.tag;
			
			if(cible =="FighterJaune"){
				fighterJ.defense = fighterJ.defense - damage;
				mort();
			}
			if(cible =="BomberJaune"){
				bomberJ.defense = bomberJ.defense - damage;
				mort();
			}
			if(cible =="InterceptorJaune"){
				interceptorJ.defense = interceptorJ.defense - damage;
				mort();
			}
			if(cible =="MothershipJaune"){
				// Yellow mothership state is per instance, read from the component found on the
				// collider.
				if(mothershipJ.bouclier == 0){
					mothershipJ.defense = mothershipJ.defense - damage;
					if(mothershipJ.defense <= 0){
						mothershipJ.defense = 0;
					}
				}else{
					mothershipJ.bouclier = mothershipJ.bouclier - (damage*100)/mothershipJ.defense;
					if(mothershipJ.bouclier <= 0){
						mothershipJ.bouclier = 0;
					}
				}
				mort();
			}
		}
		// Blue targets are hurt by green, red and yellow zones.
		if(couleur == "vert" || couleur == "rouge" || couleur == "jaune"){
			FighterBleu FighterB = (FighterBleu)other.collider.GetComponent(typeof(FighterBleu));
			BomberBleu BomberB = (BomberBleu)other.collider.GetComponent(typeof(BomberBleu));
			InterceptorBleu InterceptorB = (InterceptorBleu)other.collider.GetComponent(typeof(InterceptorBleu));
			MothershipBleu mothershipB = (MothershipBleu)other.collider.GetComponent(typeof(MothershipBleu));
			string cible = other.collider.tag;
			
			if(cible =="FighterBleu"){
				FighterB.defense = FighterB.defense - damage;
				mort();
			}
			if(cible =="BomberBleu"){
				BomberB.defense = BomberB.defense - damage;
				mort();
			}
			if(cible =="InterceptorBleu"){
				InterceptorB.defense = InterceptorB.defense - damage;
				mort();
			}
			if(cible =="MothershipBleu"){
				if(MothershipBleu.bouclier == 0){
					MothershipBleu.defense -= damage;
					if(MothershipBleu.defense <= 0){
						MothershipBleu.defense = 0;
					}
				}else{
					MothershipBleu.bouclier -= (damage*100)/MothershipBleu.defense;
					if(MothershipBleu.bouclier <= 0){
						MothershipBleu.bouclier = 0;
					}
				}
				mort();
			}
		}
		// Green targets are hurt by red, yellow and blue zones.
		if(couleur == "rouge" || couleur == "jaune" || couleur == "bleu"){
			FighterVert FighterV = (FighterVert)other.collider.GetComponent(typeof(FighterVert));
			BomberVert BomberV = (BomberVert)other.collider.GetComponent(typeof(BomberVert));
			InterceptorVert InterceptorV = (InterceptorVert)other.collider.GetComponent(typeof(InterceptorVert));
			MothershipVert mothershipV = (MothershipVert)other.collider.GetComponent(typeof(MothershipVert));
			string cible = other.collider.tag;
			
			if(cible =="FighterVert"){
				FighterV.defense = FighterV.defense - damage;
				mort();
			}
			if(cible =="BomberVert"){
				BomberV.defense = BomberV.defense - damage;
				mort();
			}
			if(cible =="InterceptorVert"){
				InterceptorV.defense = InterceptorV.defense - damage;
				mort();
			}
			if(cible =="MothershipVert"){
				if(mothershipV.bouclier == 0){
					// Green mothership damage is reduced by shieldResistRed, mirroring
					// shieldResistGreen for the red mothership.
					mothershipV.defense = mothershipV.defense - (damage-(damage*StaticVarLib.shieldResistRed));
					if(mothershipV.defense <= 0){
						mothershipV.defense = 0;
					}
				}else{
					mothershipV.bouclier = mothershipV.bouclier - ((damage-(damage*StaticVarLib.shieldResistRed))*100)/mothershipV.defense;
					if(mothershipV.bouclier <= 0){
						mothershipV.bouclier = 0;
					}
				}
				mort();
			}
		}
	}
	//Fonction de suppression
	public void  mort (){
		// Deactivating leaves the object in the scene; while inactive it gets no Update or trigger
		// callbacks.
		gameObject.SetActive(false);
	}
}
