using System;
using UnityEngine;

// The nuclear missile: flies straight ahead from its mothership and, on an enemy or at the edge of the field,
// leaves its damage zone (DamageZoneScript) where it is.
[Serializable]
public class NuclearScript : MonoBehaviour
{
	public string couleur; // vert, rouge, jaune ou bleu
	public float vitesse;
	public GameObject damageZone; // Damage_Zone_<couleur>
	private Transform myTransform;
	private bool explose;

	public void Awake ()
	{
		myTransform = transform;
	}

	public void FixedUpdate ()
	{
		// The speed bonus comes from the static upgrade value for this colour. An unknown colour
		// gets no bonus.
		float bonus = 0;
		if (couleur == "vert") {
			bonus = NuclearStaticScript.Vitesse_V;
		} else if (couleur == "rouge") {
			bonus = NuclearStaticScript.Vitesse_R;
		} else if (couleur == "jaune") {
			bonus = NuclearStaticScript.Vitesse_J;
		} else if (couleur == "bleu") {
			bonus = NuclearStaticScript.Vitesse_B;
		}
		// Moves along its own forward axis, so it keeps the heading it was spawned with.
		myTransform.Translate ((vitesse + bonus) * new Vector3 (0, 0, 1) * Time.deltaTime, Space.Self);
		Vector3 position = myTransform.position;
		// Leaving the field (x from -160 to 220, z from -240 to 400) also detonates it.
		if (position.x >= 220 || position.x <= -160 || position.z <= -240 || position.z >= 400) {
			mort ();
		}
	}

	public void OnTriggerEnter (Collider other)
	{
		string cible = other.tag;
		// Any colour not listed is treated as Bleu.
		string propre = couleur == "vert" ? "Vert" : couleur == "rouge" ? "Rouge" : couleur == "jaune" ? "Jaune" : "Bleu";
		// Only enemy units trigger it. Tags ending in its own colour are ignored, and a red nuke
		// also ignores MothershipRouge_IA.
		if ((cible.StartsWith ("Fighter") || cible.StartsWith ("Interceptor") || cible.StartsWith ("Bomber") || cible.StartsWith ("Mothership"))
			&& !cible.EndsWith (propre) && !(propre == "Rouge" && cible == "MothershipRouge_IA")) {
			mort ();
		}
	}

	public void mort ()
	{
		// The border check and a trigger can both call this in one step. The flag makes sure only
		// one damage zone is created.
		if (explose) {
			return;
		}
		explose = true;
		Instantiate (damageZone, myTransform.position, myTransform.rotation);
		Destroy (gameObject);
	}
}
