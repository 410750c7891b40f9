/*
 * Drives a touch-based main menu. Start seeds saved preferences, loops two fighter objects along
 * named tween paths, and caches the menu panels and sound icons. Each frame, Update first
 * re-applies the saved mute setting and then raycasts every touch into the scene. A touch that
 * begins on a known button name arms the shared pushit flag, and mode buttons also store a mode
 * number. A touch that ends while armed acts on whatever collider lies under the release point: it
 * swaps panels by moving them along local z, loads a scene, toggles mute, opens a link or quits,
 * and most actions start the whiteBtns flash.
 */
using UnityEngine;
using System.Collections;

public class MothershipMove : MonoBehaviour
{
	/// <summary>
	/// Start tweens this object along the path named CheminFighter and fighters2 along
	/// CheminFighter2, so both are read in Start.
	/// </summary>
	public GameObject fighters;
	public GameObject fighters2;
		/// <summary>
		/// Found in Start because Update rewrites their alpha every frame. When muted, cross is
		/// opaque (alpha 1) and sound is transparent (alpha 0); when unmuted it is the reverse.
		/// </summary>
		private GameObject cross;
		private GameObject sound;
		private int modchoisi;
		/// <summary>
		/// Set when a touch begins on a recognised button and checked when a touch ends, so a
		/// release only acts after a press has landed on a button. It is a single flag for all
		/// touches, so a press by one finger can arm the release of another.
		/// </summary>
		private bool pushit;
		private int error_num;
		
		/// <summary>
		/// Panels are cached by name in Start. Showing a panel moves it forward on local z and
		/// moves the panel it replaces to z -200, the depth every handler here uses for a panel out
		/// of view; x and y are kept.
		/// </summary>
		private GameObject menu_multi;
		private GameObject menu_solo;
		private GameObject menu_credit;
		private GameObject menu_main;
		
	// Use this for initialization
	public void  Start ()
{
			error_num = 0;
			// Gives the mode key a value of 0. The Skip Intro handler matches no branch for 0, so
			// it loads nothing until a mode button stores a value from 2 to 7.
			if(!PlayerPrefs.HasKey("ModChoisi"))
				PlayerPrefs.SetInt("ModChoisi", 0);
			pushit = false;
		// Both fighters loop linearly at 4 seconds per lap, and the delays of 5 and 4 seconds
		// start them one second apart.
		iTween.MoveTo(fighters, iTween.Hash("path", iTweenPath.GetPath("CheminFighter"), "axis", "y", "movetopath", true, "looktopath", true, "EaseType", "linear", "looptype", "loop", "time", 4, "delay", 5));
		iTween.MoveTo(fighters2, iTween.Hash("path", iTweenPath.GetPath("CheminFighter2"), "axis", "y", "movetopath", true, "looktopath", true, "EaseType", "linear", "looptype", "loop", "time", 4, "delay", 4));
			cross = GameObject.Find("cross");
			sound = GameObject.Find("_Sound");
			// Runs only when no mute key has been saved yet. It stores "false" and applies the
			// unmuted state: listener running at volume 0.25, cross hidden, sound icon shown. On
			// later launches, Update applies the saved value instead.
			if(!PlayerPrefs.HasKey("MuteSound"))
			{
				PlayerPrefs.SetString("MuteSound", "false");
				AudioListener.pause = false;
				AudioListener.volume = 0.25f;
				Color couleur = cross.renderer.material.color;
				couleur.a = 0;
				cross.renderer.material.color = couleur;
				Color couleur2 = sound.renderer.material.color;
				couleur2.a = 1;
				sound.renderer.material.color = couleur2;
			}
			menu_main = GameObject.Find("Main_Menu");
			menu_multi = GameObject.Find("Multi_Menu");
			menu_solo = GameObject.Find("Solo_Menu");
			menu_credit = GameObject.Find("Credits_Menu");
	}
	
	public void  Update (){
			// Re-applies the saved mute string every frame so the listener and icons match it. A
			// value other than "true" or "false" changes nothing. This runs before touch handling,
			// so a toggle made in the loop below is applied again here on the next frame.
			if(PlayerPrefs.GetString("MuteSound") == "true")
			{
				AudioListener.pause = true;
				AudioListener.volume = 0;
				Color couleur = cross.renderer.material.color;
				couleur.a = 1;
				cross.renderer.material.color = couleur;
				Color couleur2 = sound.renderer.material.color;
				couleur2.a = 0;
				sound.renderer.material.color = couleur2;
			}
			else if(PlayerPrefs.GetString("MuteSound") == "false")
			{
				AudioListener.pause = false;
				AudioListener.volume = 0.25f;
				Color couleur = cross.renderer.material.color;
				couleur.a = 0;
				cross.renderer.material.color = couleur;
				Color couleur2 = sound.renderer.material.color;
				couleur2.a = 1;
				sound.renderer.material.color = couleur2;
			}
			
			// Each touch is handled separately, using a ray from the main camera through its
			// screen position. Touches in the moved or stationary phase do nothing.
			for(var i = 0; i < Input.touchCount; i++) {
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
			RaycastHit hit;
			if (Input.GetTouch(i).phase == TouchPhase.Began) {
				if(Physics.Raycast (ray, out hit, Mathf.Infinity)) {
					// The press phase only arms pushit, and nothing else happens until release.
					// Mode buttons store their number at press time, so the mode is saved even if
					// the finger is released elsewhere.
					if(hit.collider.name == "_Solo")
						pushit = true;
					else if(hit.collider.name == "_Solo_easy") {
						// For example, pressing the easy button saves 2, which the Skip Intro
						// handler later maps to scene index 13.
						PlayerPrefs.SetInt("ModChoisi", 2);
						pushit = true;
					}
					else if(hit.collider.name == "_Solo_medium"){
						PlayerPrefs.SetInt("ModChoisi", 3);
						pushit = true;
					}
					else if(hit.collider.name == "_Solo_hard"){
						PlayerPrefs.SetInt("ModChoisi", 4);
						pushit = true;
					}
					else if(hit.collider.name == "_Back_Solo")
						pushit = true;
					else if(hit.collider.name == "_Multi")
						pushit = true;
					else if(hit.collider.name == "_Multi_1v1"){
						PlayerPrefs.SetInt("ModChoisi", 5);
						pushit = true;
					}
					else if(hit.collider.name == "_Multi_1v1v1"){
						PlayerPrefs.SetInt("ModChoisi", 6);
						pushit = true;
					}
					else if(hit.collider.name == "_Multi_1v1v1v1"){
						PlayerPrefs.SetInt("ModChoisi", 7);
						pushit = true;
					}
					else if(hit.collider.name == "_Back_Multi")
						pushit = true;
					else if(hit.collider.name == "_Back_Credits")
						pushit = true;
					else if(hit.collider.name == "_Back_Options")
						pushit = true;
					else if(hit.collider.name == "_Back_Tuto")
						pushit = true;
					else if(hit.collider.name == "_Skip_Intro")
						pushit = true;
					else if(hit.collider.name == "_Tuto")
						pushit = true;
					else if(hit.collider.name == "_Options")
						pushit = true;
					else if(hit.collider.name == "_Sound")
						pushit = true;
					else if(hit.collider.name == "_Credits")
						pushit = true;
					else if(hit.collider.name == "_Quitter")
						pushit = true;
					else if(hit.collider.name == "Facebook")
						pushit = true;
					else if(hit.collider.name == "Twitter")
						pushit = true;
					else if(hit.collider.name == "LanriVio")
						pushit = true;
				}
			}
			else if (Input.GetTouch(i).phase == TouchPhase.Ended && pushit == true) {
					// The release is raycast again at its own position, and the action follows the
					// collider hit there, not the pressed one: pressing _Solo and releasing over
					// _Multi opens the multi panel. If this ray hits nothing, pushit stays set for
					// the next release.
					if(Physics.Raycast (ray, out hit, Mathf.Infinity)) {
						pushit = false;
						// Most branches play the main camera's audio source as a click and start
						// whiteBtns on the touched object before acting.
						if(hit.collider.name == "_Solo") {
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							// Sends the main panel to z -200 and the solo panel to z 27.44705,
							// swapping which one is in view.
							menu_main.transform.localPosition = new Vector3(menu_main.transform.localPosition.x, menu_main.transform.localPosition.y, -200);
							menu_solo.transform.localPosition = new Vector3(menu_solo.transform.localPosition.x, menu_solo.transform.localPosition.y, 27.44705f);
						}
						else if(hit.collider.name == "_Multi") {
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							menu_main.transform.localPosition = new Vector3(menu_main.transform.localPosition.x, menu_main.transform.localPosition.y, -200);
							menu_multi.transform.localPosition = new Vector3(menu_multi.transform.localPosition.x, menu_multi.transform.localPosition.y, 27.44705f);
						}
						else if(hit.collider.name == "_Tuto"){
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							Application.LoadLevel(20);
						}
						else if(hit.collider.name == "_Solo_easy"){
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							// Each difficulty and multiplayer button loads the same scene index,
							// 21. The chosen mode is carried only by the ModChoisi value stored at
							// press time.
							Application.LoadLevel(21);
						}
						else if(hit.collider.name == "_Solo_medium"){
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							Application.LoadLevel(21);
						}
						else if(hit.collider.name == "_Solo_hard"){
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							Application.LoadLevel(21);
						}
						else if(hit.collider.name == "_Back_Solo") {
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							// Back buttons undo the swap: the main panel returns to z 0 and the
							// sub-panel goes back to z -200.
							menu_main.transform.localPosition = new Vector3(menu_main.transform.localPosition.x, menu_main.transform.localPosition.y, 0);
							menu_solo.transform.localPosition = new Vector3(menu_solo.transform.localPosition.x, menu_solo.transform.localPosition.y, -200);
						}
						else if(hit.collider.name == "_Multi_1v1"){
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							Application.LoadLevel(21);
						
						}
						else if(hit.collider.name == "_Multi_1v1v1"){
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							Application.LoadLevel(21);
						}
						else if(hit.collider.name == "_Multi_1v1v1v1"){
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							Application.LoadLevel(21);
						}
						else if(hit.collider.name == "_Back_Multi") {
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							menu_main.transform.localPosition = new Vector3(menu_main.transform.localPosition.x, menu_main.transform.localPosition.y, 0);
							menu_multi.transform.localPosition = new Vector3(menu_multi.transform.localPosition.x, menu_multi.transform.localPosition.y, -200);
						}
						else if(hit.collider.name == "_Back_Credits") {
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							menu_main.transform.localPosition = new Vector3(menu_main.transform.localPosition.x, menu_main.transform.localPosition.y, 0);
							menu_credit.transform.localPosition = new Vector3(menu_credit.transform.localPosition.x, menu_credit.transform.localPosition.y, -200);
						}
						else if(hit.collider.name == "_Back_Options") {
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							menu_main.transform.localPosition = new Vector3(menu_main.transform.localPosition.x, menu_main.transform.localPosition.y, 0);
							// The options panel is not cached, so it is looked up by name each
							// time it is used, three times in this line.
							GameObject.Find("Options_Menu").transform.localPosition = new Vector3(GameObject.Find("Options_Menu").transform.localPosition.x, GameObject.Find("Options_Menu").transform.localPosition.y, -200);
						}
						else if(hit.collider.name == "_Back_Tuto") {
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							Application.LoadLevel(0);
						}
						else if(hit.collider.name == "_Sound"){
							Camera.main.audio.Play();
							// Toggles based on the listener's current pause state rather than the
							// saved string, then saves the new state and updates the icons. Update
							// re-applies the same values on the next frame.
							if(AudioListener.pause == false)
							{
								AudioListener.pause = true;
								AudioListener.volume = 0;
								PlayerPrefs.SetString("MuteSound", "true");
								Color couleur = GameObject.Find("cross").renderer.material.color;
								couleur.a = 1;
								GameObject.Find("cross").renderer.material.color = couleur;
								Color couleur2 = GameObject.Find("_Sound").renderer.material.color;
								couleur2.a = 0;
								GameObject.Find("_Sound").renderer.material.color = couleur2;
							}
							else
							{
								AudioListener.pause = false;
								AudioListener.volume = 0.25f;
								PlayerPrefs.SetString("MuteSound", "false");
								Color couleur = GameObject.Find("cross").renderer.material.color;
								couleur.a = 0;
								GameObject.Find("cross").renderer.material.color = couleur;
								Color couleur2 = GameObject.Find("_Sound").renderer.material.color;
								couleur2.a = 1;
								GameObject.Find("_Sound").renderer.material.color = couleur2;
							}
						}
						else if(hit.collider.name == "_Skip_Intro"){
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							// Maps the stored mode to a scene index: 2, 3 and 4 load 13, 15 and
							// 16; 5, 6 and 7 load 1, 2 and 3. Any other value, including the
							// default 0, loads nothing, so only the click and flash happen.
							if(PlayerPrefs.GetInt("ModChoisi") == 2)
								Application.LoadLevel(13);
							else if(PlayerPrefs.GetInt("ModChoisi") == 3)
								Application.LoadLevel(15);
							else if(PlayerPrefs.GetInt("ModChoisi") == 4)
								Application.LoadLevel(16);
							else if(PlayerPrefs.GetInt("ModChoisi") == 5)
								Application.LoadLevel(1);
							else if(PlayerPrefs.GetInt("ModChoisi") == 6)
								Application.LoadLevel(2);
							else if(PlayerPrefs.GetInt("ModChoisi") == 7)
								Application.LoadLevel(3);
						}
						else if(hit.collider.name == "_Options") {
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							menu_main.transform.localPosition = new Vector3(menu_main.transform.localPosition.x, menu_main.transform.localPosition.y, -200);
							menu_credit.transform.localPosition = new Vector3(menu_credit.transform.localPosition.x, menu_credit.transform.localPosition.y, -200);
							// Options shows its panel at z -0.2454376 and sends both the main and
							// credits panels to -200.
							GameObject.Find("Options_Menu").transform.localPosition = new Vector3(GameObject.Find("Options_Menu").transform.localPosition.x, GameObject.Find("Options_Menu").transform.localPosition.y, -0.2454376f);
						}
						else if(hit.collider.name == "_Credits"){
							// Credits only acts while the main panel sits at z 0, so the button
							// does nothing while another panel has replaced the main one.
							if(menu_main.transform.localPosition.z == 0){
								Camera.main.audio.Play();
								StartCoroutine(whiteBtns(hit.collider.gameObject));
								menu_main.transform.localPosition = new Vector3(menu_main.transform.localPosition.x, menu_main.transform.localPosition.y, -200);
								menu_credit.transform.localPosition = new Vector3(menu_credit.transform.localPosition.x, menu_credit.transform.localPosition.y, -0.2454376f);
								GameObject.Find("Options_Menu").transform.localPosition = new Vector3(GameObject.Find("Options_Menu").transform.localPosition.x, GameObject.Find("Options_Menu").transform.localPosition.y, -200);
							}
						}
						else if(hit.collider.name == "_Quitter") {
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							Application.Quit();
						}
						else if(hit.collider.name == "Facebook") {
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							// Each of the three link buttons opens a fixed web address through
							// Application.OpenURL after the click and flash.
							var url= "https://www.facebook.com/examplestudio";
								Application.OpenURL(url);
						}
						else if(hit.collider.name == "Twitter") {
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							var url= "https://twitter.com/ExampleStudio";
								Application.OpenURL(url);
						}
						else if(hit.collider.name == "LanriVio") {
							Camera.main.audio.Play();
							StartCoroutine(whiteBtns(hit.collider.gameObject));
							Application.OpenURL("http://www.studio.example/");
						}
				}
			}
		}
	}
	
	/// <summary>
	/// Gives a button press feedback: it tints the material gray, waits 0.03 seconds, then sets it
	/// white. Because it runs as a coroutine, the wait does not block Update.
	/// </summary>
	public IEnumerator whiteBtns(GameObject cible)
	{
		Color couleur = cible.renderer.material.color;
		couleur.a = 0.5f;
		cible.renderer.material.color = couleur;
		cible.renderer.material.color = Color.gray;
		yield return new WaitForSeconds (0.03f);
		Color couleur2 = cible.renderer.material.color;
		couleur2.a = 1;
		cible.renderer.material.color = couleur2;
		cible.renderer.material.color = Color.white;
	}
}
