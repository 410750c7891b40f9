/*
 * Runs the end-of-game screen. It keeps the mute state, stored as the string "MuteSound" in
 * PlayerPrefs, in step with the audio listener and with two icons: "cross" is shown when muted and
 * "_Sound" when not. Each frame it reads touches that end on a collider. A touch on "_Menu" loads
 * scene 0. A touch on "_Play" loads a scene chosen from nb_joueur and niveau. A touch on "_Sound"
 * toggles mute and saves the new state so it carries over to other scenes.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class InterfaceFinDePartieScript : MonoBehaviour
{
	/*---------------VARIABLES--------------*/
	public int nb_joueur;
	public string niveau;

	public virtual void Start ()
	{
		// Runs only when the key has never been written: it stores "false", plays audio at volume
		// 0.25, hides the cross and shows the speaker.
		if (!PlayerPrefs.HasKey ("MuteSound")) {
			PlayerPrefs.SetString ("MuteSound", "false");
			AudioListener.pause = false;
			AudioListener.volume = 0.25f;
			Color couleur = GameObject.Find ("cross").renderer.material.color;
			couleur.a = 0;
			GameObject.Find ("cross").renderer.material.color = couleur;
			Color couleur2 = GameObject.Find ("_Sound").renderer.material.color;
			couleur2.a = 1;
			GameObject.Find ("_Sound").renderer.material.color = couleur2;
		}
	}

	public virtual void Update ()
	{
		// Re-applied every frame from the stored string, so a change saved in another scene shows
		// here. Any value other than "true" or "false" leaves audio and icons untouched.
		if (PlayerPrefs.GetString ("MuteSound") == "true") {
			AudioListener.pause = true;
			AudioListener.volume = 0;
			Color couleur = GameObject.Find ("cross").renderer.material.color;
			couleur.a = 1;
			GameObject.Find ("cross").renderer.material.color = couleur;
			Color couleur2 = GameObject.Find ("_Sound").renderer.material.color;
			couleur2.a = 0;
			GameObject.Find ("_Sound").renderer.material.color = couleur2;
		} else if (PlayerPrefs.GetString ("MuteSound") == "false") {
			AudioListener.pause = false;
			AudioListener.volume = 0.25f;
			Color couleur = GameObject.Find ("cross").renderer.material.color;
			couleur.a = 0;
			GameObject.Find ("cross").renderer.material.color = couleur;
			Color couleur2 = GameObject.Find ("_Sound").renderer.material.color;
			couleur2.a = 1;
			GameObject.Find ("_Sound").renderer.material.color = couleur2;
		}
		for (var i = 0; i < Input.touchCount; i++) {
			// Casts from this object's own camera component, not from Camera.main.
			Ray ray = camera.ScreenPointToRay (Input.GetTouch (i).position);
			RaycastHit hit = new RaycastHit ();
			// Only a touch in its Ended phase that hits a collider counts, so a tap acts once,
			// when the finger lifts.
			if (Input.GetTouch (i).phase == TouchPhase.Ended && Physics.Raycast (ray, out hit, Mathf.Infinity)) {
				if (hit.collider.name == "_Menu") {
					Camera.main.audio.Play ();
					StartCoroutine (whiteBtns (hit.collider.gameObject));
					Application.LoadLevel (0);
				} else if (hit.collider.name == "_Play") {
					Camera.main.audio.Play ();
					StartCoroutine (whiteBtns (hit.collider.gameObject));
					// With one player, the difficulty picks the scene: easy loads 13, medium 15
					// and hard 16. With two, three or four players, scenes 1, 2 and 3 load. Any
					// other player count or difficulty string loads nothing.
					if (nb_joueur == 1) {
						if (niveau == "easy") {
							Application.LoadLevel (13);
						} else if (niveau == "medium") {
							Application.LoadLevel (15);
						} else if (niveau == "hard") {
							Application.LoadLevel (16);
						}
					} else if (nb_joueur == 2) {
						Application.LoadLevel (1);
					} else if (nb_joueur == 3) {
						Application.LoadLevel (2);
					} else if (nb_joueur == 4) {
						Application.LoadLevel (3);
					}
				} else if (hit.collider.name == "_Sound") {
					Camera.main.audio.Play ();
					// Toggles from the live AudioListener.pause and writes PlayerPrefs too, so the
					// per-frame check above keeps the new state instead of reverting it.
					if (AudioListener.pause == false) {
						AudioListener.pause = true;
						AudioListener.volume = 0;
						PlayerPrefs.SetString ("MuteSound", "true");
						Color couleur = GameObject.Find ("cross").renderer.material.color;
						couleur.a = 1;
						GameObject.Find ("cross").renderer.material.color = couleur;
						Color couleur2 = GameObject.Find ("_Sound").renderer.material.color;
						couleur2.a = 0;
						GameObject.Find ("_Sound").renderer.material.color = couleur2;
					} else {
						AudioListener.pause = false;
						AudioListener.volume = 0.25f;
						PlayerPrefs.SetString ("MuteSound", "false");
						Color couleur = GameObject.Find ("cross").renderer.material.color;
						couleur.a = 0;
						GameObject.Find ("cross").renderer.material.color = couleur;
						Color couleur2 = GameObject.Find ("_Sound").renderer.material.color;
						couleur2.a = 1;
						GameObject.Find ("_Sound").renderer.material.color = couleur2;
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets the button to gray for 0.02 s, then to white. Assigning Color.gray or Color.white
	/// replaces the whole color, alpha included.
	/// </summary>
	public virtual IEnumerator whiteBtns (GameObject cible)
	{
		Color couleur = cible.renderer.material.color;
		couleur.a = 0.5f;
		cible.renderer.material.color = couleur;
		cible.renderer.material.color = Color.gray;
		yield return new WaitForSeconds (0.02f);
		Color couleur2 = cible.renderer.material.color;
		couleur2.a = 1;
		cible.renderer.material.color = couleur2;
		cible.renderer.material.color = Color.white;
	}

	public virtual void Main ()
	{
	}
}
