/*
 * Holds the three-player start screen until each player has tapped their own fingerprint, then
 * unpauses time and tells the pause menu the game has begun. Update marks a player ready when a
 * released touch lands on that player's fingerprint collider. The first frame in which all three
 * are ready starts LaunchGame.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class EcranStart_3P_Script : MonoBehaviour
{

	GameObject Cam;
	GameObject Ecran;
	bool player1_ready;
	bool player2_ready;
	bool player3_ready;
	TextMesh readyJ1;
	TextMesh readyJ2;
	TextMesh readyJ3;
	MenuPause menuPause;
	bool coroutinelaunched;

	// Use this for initialization
	public virtual void Start ()
	{
		player1_ready = false;
		player2_ready = false;
		player3_ready = false;
		// This is a one-shot guard: it is cleared when LaunchGame starts, so the coroutine runs
		// once even though the ready flags stay true.
		coroutinelaunched = true;
		Cam = GameObject.Find ("Camera");
		Ecran = GameObject.Find ("Ecran_Start");
		menuPause = (MenuPause)GameObject.Find ("MenuPause").GetComponent (typeof(MenuPause));
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		for (int i = 0; i < Input.touchCount; i++) {
			Ray ray = Cam.camera.ScreenPointToRay (Input.GetTouch (i).position);
			RaycastHit hit = default(RaycastHit);
			if (Input.GetTouch (i).phase == TouchPhase.Ended && Physics.Raycast (ray, out hit, Mathf.Infinity)) {
				if (hit.collider.name == "Fingerprint_J1") {
					player1_ready = true;
					Color color1 = hit.collider.gameObject.renderer.material.color;
					color1.a = 255;
					hit.collider.gameObject.renderer.material.color = color1;
				}
				if (hit.collider.name == "Fingerprint_J2") {
					player2_ready = true;
					Color color2 = hit.collider.gameObject.renderer.material.color;
					color2.a = 255;
					hit.collider.gameObject.renderer.material.color = color2;
				}
				if (hit.collider.name == "Fingerprint_J3") {
					player3_ready = true;
					Color color3 = hit.collider.gameObject.renderer.material.color;
					color3.a = 255;
					hit.collider.gameObject.renderer.material.color = color3;
				}
			}
		}
		if (player1_ready && player2_ready && player3_ready && coroutinelaunched) {
			coroutinelaunched = false;
			StartCoroutine (LaunchGame());
		}
	}
	
	public virtual IEnumerator  LaunchGame ()
	{
		// This is set before the wait because WaitForSeconds counts scaled time and would never
		// finish while timeScale is 0.
		Time.timeScale = 1;
		yield return new WaitForSeconds(0.5f);
		Ecran.SetActive (false);
		menuPause.game_begin = true;
	}
	
}
