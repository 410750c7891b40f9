/*
 * Shows a start screen on which three players each tap their own fingerprint collider to mark
 * themselves ready. Start looks up the camera, the screen, the three ready labels and MenuPause by
 * name. Update then turns finished touches into ready flags, and starts the game once all three
 * flags are set.
 */
using UnityEngine;

[System.Serializable]
public class EcranStart_4P_Script : MonoBehaviour {

	private GameObject Cam;
	private GameObject	Ecran;
	
	private bool 	player1_ready;
	private bool 	player2_ready;
	private bool 	player3_ready;
	
	private TextMesh readyJ1;
	private TextMesh readyJ2;
	private TextMesh readyJ3;
	
	private MenuPause menuPause;
	
	/// <summary>
	/// GameObject.Find returns null for a name missing from the scene, so GetComponent on that
	/// result throws here. The three flags start false on each Start.
	/// </summary>
	public void Start () {
		player1_ready = false;
		player2_ready = false;
		player3_ready = false;
		
		Cam = GameObject.Find("Camera");
		Ecran = GameObject.Find("Ecran_Start");
		
		readyJ1 = (TextMesh)GameObject.Find("Ready_J1").GetComponent(typeof(TextMesh));
		readyJ2 = (TextMesh)GameObject.Find("Ready_J2").GetComponent(typeof(TextMesh));
		readyJ3 = (TextMesh)GameObject.Find("Ready_J3").GetComponent(typeof(TextMesh));
		
		menuPause = (MenuPause)GameObject.Find("MenuPause").GetComponent(typeof(MenuPause));
	}
	
	public void Update () {
		// ! MOBILE -----------------------------------------------------------------------
		for(int i = 0; i < Input.touchCount; i++) {
			Ray ray = Cam.camera.ScreenPointToRay(Input.GetTouch(i).position);
			RaycastHit hit = new RaycastHit();
			
			// Click de caméra
			if(Input.GetTouch(i).phase == TouchPhase.Ended){
				// Ready flags are only ever set to true, so tapping the same fingerprint again
				// changes nothing.
				if(Physics.Raycast(ray, out hit, Mathf.Infinity)){
					if(hit.collider.name == "Fingerprint_J1"){
						player1_ready = true;
						readyJ1.text = "Ready !!!";
					}
					if(hit.collider.name == "Fingerprint_J2"){
						player2_ready = true;
						readyJ2.text = "Ready !!!";
					}
					if(hit.collider.name == "Fingerprint_J3"){
						player3_ready = true;
						readyJ3.text = "Ready !!!";
					}
				}
			}		
		}
		
		// This check runs every frame, so once all three players are ready it keeps reapplying
		// these three settings.
		if(player1_ready == true && player2_ready == true && player3_ready == true){
			Ecran.SetActive(false);
			menuPause.game_begin = true;
			Time.timeScale = 1;
		}
	}
}
