/*
 * Waits on the start screen until both players have tapped their fingerprint objects, then starts
 * the game. Update turns each finished touch into a raycast from the Camera object and records
 * which fingerprint was hit. The ready flags are never cleared, so the two taps can come in any
 * order or in the same frame. LaunchGame restores the time scale, hides Ecran_Start after half a
 * second and sets game_begin on MenuPause.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LaunchingGameScript : MonoBehaviour
{
	private GameObject	Cam;
	private GameObject	Ecran;
	
	private	 bool		player1_ready;
	private	 bool		player2_ready;
	private TextMesh	readyJ1;
	private TextMesh	readyJ2;
	
	private	MenuPause	menuPause;
	
	private	bool coroutinelaunched;
	
	public virtual void Start()
	{
		player1_ready = false;
		player2_ready = false;
		// Used as a one-shot guard: it is cleared just before LaunchGame starts, so the launch
		// runs only once.
		coroutinelaunched = true;
	
		Cam = GameObject.Find ("Camera");
		Ecran = GameObject.Find("Ecran_Start");
		menuPause = GameObject.Find ("MenuPause").GetComponent(typeof(MenuPause)) as MenuPause;
	}
	
	public virtual void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Ray	touch = Cam.camera.ScreenPointToRay(Input.GetTouch(i).position);
			RaycastHit	hit = new RaycastHit();
			
	        if (Input.GetTouch(i).phase == TouchPhase.Ended && Physics.Raycast(touch, out hit, Mathf.Infinity))
	        {
				if (hit.collider.name == "Fingerprint_J1")
				{
					player1_ready = true;
					hit.collider.gameObject.renderer.material.color = new Color(hit.collider.gameObject.renderer.material.color.r, 
																		hit.collider.gameObject.renderer.material.color.g,
																		hit.collider.gameObject.renderer.material.color.b,
																		255);
				}
				if (hit.collider.name == "Fingerprint_J2")
				{
					player2_ready = true;
					hit.collider.gameObject.renderer.material.color = new Color(hit.collider.gameObject.renderer.material.color.r, 
																		hit.collider.gameObject.renderer.material.color.g,
																		hit.collider.gameObject.renderer.material.color.b,
																		255);
				}
	        }
		}		
		if ((player1_ready == true) && (player2_ready == true) && (coroutinelaunched == true))
		{
			coroutinelaunched = false;
			StartCoroutine(LaunchGame());
		}
	}
	
    public virtual System.Collections.IEnumerator LaunchGame()
    {
		
		// Set before the wait because WaitForSeconds counts scaled time and would never finish
		// while timeScale is 0.
		Time.timeScale = 1;
		yield return new WaitForSeconds(0.5f);
		Ecran.SetActive (false);		
		menuPause.game_begin = true;
    }
	
}
