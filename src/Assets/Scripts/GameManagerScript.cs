/*
 * Acts both as the green side's battle controller and as the match controller. On start it records
 * how many motherships are alive, clears the per-color dead flags that the red manager also reads,
 * applies the saved mute setting to the audio listener and two icons, then pauses the game. Each
 * unpaused frame it destroys or re-aims green fighters and interceptors with the same tag-priority
 * targeting as the red manager, plus a last fallback to "_IA" motherships. When at most one
 * mothership remains, it starts one endGame coroutine that loads a result scene chosen from
 * res_partie. The mute state is re-applied from PlayerPrefs every frame, paused or not.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GameManagerScript : MonoBehaviour
{
	/// <summary>
	/// Start copies this value into nombre_mothership_alive. It also selects the interface, the
	/// target color, the counters and the end scene.
	/// </summary>
	public int nombre_de_joueur;
	[HideInInspector]
	public Interface_J1_3P_Script interfacescript;
	[HideInInspector]
	public Interface_J1_4P_Script interfacescript_4P;

	/// <summary>
	/// Read when the match ends. With 3 players, 3, 4 and 5 give yellow, red and green wins. With 4
	/// players, 6, 7, 8 and 9 give blue, yellow, red and green. Start resets it to 0, which picks
	/// no scene.
	/// </summary>
	[HideInInspector]
	public int res_partie;

	/// <summary>
	/// Starts equal to the player count, and Update ends the match once it is 1 or lower. A
	/// 4-player game therefore ends after three motherships are gone.
	/// </summary>
	[HideInInspector]
	public int nombre_mothership_alive;

	/// <summary>
	/// GameManagerRougeScript reads mothership_rouge_dead to destroy red ships, and this class
	/// reads mothership_vert_dead for green ones.
	/// </summary>
	[HideInInspector]
	public bool mothership_vert_dead;
	[HideInInspector]
	public bool mothership_rouge_dead;
	[HideInInspector]
	public bool mothership_jaune_dead;
	[HideInInspector]
	public bool mothership_bleu_dead;
	
	bool checksound;
	/// <summary>
	/// Set when the end sequence begins, so endGame is started only once even though the alive
	/// count stays low on later frames.
	/// </summary>
	bool fin_partie;
	
	/// <summary>
	/// The material alpha of these icons shows the mute state. When muted, cross is opaque and
	/// sound is transparent; otherwise it is the reverse.
	/// </summary>
	GameObject cross;
	GameObject sound;
	
	/// <summary>
	/// Runs as a coroutine, so the pause at the end happens after a short wait rather than at once.
	/// </summary>
	public virtual IEnumerator Start()
	{
		nombre_mothership_alive=nombre_de_joueur;
		
		mothership_vert_dead=false;
		mothership_rouge_dead=false;
		mothership_jaune_dead=false;
		mothership_bleu_dead=false;
		
		checksound=true;
		
		res_partie=0;
		
		sound = GameObject.Find("_Sound");
		cross = GameObject.Find("cross");
		
		
		// On first run, "false" is stored so the preference exists; the branch below then applies
		// the same unmuted state again.
		if (!PlayerPrefs.HasKey("MuteSound"))
		{
			PlayerPrefs.SetString("MuteSound","false");
			AudioListener.pause=false;
			AudioListener.volume = 0.25f;
			
			
			// Only the alpha changes, and r, g, b are kept from the current material color, so the
			// cross is hidden without being recolored.
			cross.renderer.material.color= new Color(cross.renderer.material.color.r,cross.renderer.material.color.g,cross.renderer.material.color.b,0);
			
			sound.renderer.material.color= new Color(sound.renderer.material.color.r,sound.renderer.material.color.g,sound.renderer.material.color.b,1);
		}
		
		if (nombre_de_joueur==3)
		interfacescript = GameObject.Find("InterfaceJ1").GetComponent(typeof(Interface_J1_3P_Script)) as Interface_J1_3P_Script;
		
		if (nombre_de_joueur==4)
		interfacescript_4P = GameObject.Find("InterfaceJ1").GetComponent(typeof(Interface_J1_4P_Script)) as Interface_J1_4P_Script;
		
		
		// A stored value other than "true" or "false" leaves the listener and the icons as they
		// are.
		if (PlayerPrefs.GetString("MuteSound")=="true")
		{	
			AudioListener.pause=true;
			AudioListener.volume = 0;			
			
			//selected color for icon off visible 
			cross.renderer.material.color= new Color(cross.renderer.material.color.r,cross.renderer.material.color.g,cross.renderer.material.color.b,1);

			sound.renderer.material.color= new Color(sound.renderer.material.color.r,sound.renderer.material.color.g,sound.renderer.material.color.b,0);
		}
		else if (PlayerPrefs.GetString("MuteSound")=="false")
		{
			AudioListener.pause=false;
			AudioListener.volume = 0.25f;
			
			cross.renderer.material.color= new Color(cross.renderer.material.color.r,cross.renderer.material.color.g,cross.renderer.material.color.b,0);
			
			sound.renderer.material.color= new Color(sound.renderer.material.color.r,sound.renderer.material.color.g,sound.renderer.material.color.b,1);
		}
		
		// WaitForSeconds counts scaled time, and setting timeScale to 0 afterwards leaves Update's
		// battle and end-of-match logic idle until timeScale is 1 again.
		yield return new WaitForSeconds(0.001f);
		Time.timeScale=0;
	}
	
	public virtual void Update()
	{
		// Polled every frame, and Update still runs at timeScale 0, so a change to the stored
		// MuteSound string takes effect on the next frame even while paused.
		if (PlayerPrefs.GetString("MuteSound")=="true")
		{	
			AudioListener.pause=true;
			AudioListener.volume = 0;			
			
			//selected color for icon off visible 
			cross.renderer.material.color= new Color(cross.renderer.material.color.r,cross.renderer.material.color.g,cross.renderer.material.color.b,1);

			sound.renderer.material.color= new Color(sound.renderer.material.color.r,sound.renderer.material.color.g,sound.renderer.material.color.b,0);
		}
		else if (PlayerPrefs.GetString("MuteSound")=="false")
		{
			AudioListener.pause=false;
			AudioListener.volume = 0.25f;
			
			cross.renderer.material.color= new Color(cross.renderer.material.color.r,cross.renderer.material.color.g,cross.renderer.material.color.b,0);
			
			sound.renderer.material.color= new Color(sound.renderer.material.color.r,sound.renderer.material.color.g,sound.renderer.material.color.b,1);
		}


		if (Time.timeScale==1)
		{
			GameObject[] FightersVert = GameObject.FindGameObjectsWithTag("FighterVert");
			
			for (int f=0; f<FightersVert.Length; f++)
			{
				FighterVert FighterVertT= FightersVert[f].GetComponent(typeof(FighterVert)) as FighterVert;
				
				// A dead green mothership deactivates every green fighter found this frame,
				// regardless of defense.
				if (FighterVertT.defense<=0 || mothership_vert_dead==true)
				{
					MortFighter(FightersVert[f],FighterVertT);
				}
				
				if (FighterVertT.modChasse==true)
				{
					ChasseFighter(FightersVert[f],FighterVertT);
				}
			}
			
			GameObject[] InterceptorsVert = GameObject.FindGameObjectsWithTag("InterceptorVert");
			
			for (int z=0; z<InterceptorsVert.Length; z++)
			{
				InterceptorVert InterceptorVertT= InterceptorsVert[z].GetComponent(typeof(InterceptorVert)) as InterceptorVert;
				
				if (InterceptorVertT.defense<=0 || mothership_vert_dead==true)
				{
					MortInterceptor(InterceptorsVert[z],InterceptorVertT);
				}
				
				if (InterceptorVertT.modChasse==true)
				{
					ChasseInterceptor(InterceptorsVert[z],InterceptorVertT);
				}
			}


			// Example: in a 4-player game the count starts at 4; when it reaches 1 and res_partie
			// is 8, endGame("winred") runs once. If res_partie matches no code, fin_partie is
			// still set and no scene loads. With one player the count starts at 1, so the first
			// unpaused frame sets fin_partie and loads nothing.
			if (nombre_mothership_alive <=1 && !fin_partie)
			{
				fin_partie = true;
				if (nombre_de_joueur==3)
				{
					if (res_partie==3) StartCoroutine(endGame("winyellow"));
					else if (res_partie==4) StartCoroutine(endGame("winred"));
					else if (res_partie==5) StartCoroutine(endGame("wingreen"));
				}
				else if (nombre_de_joueur==4)
				{
					if (res_partie==6) StartCoroutine(endGame("winblue"));
					else if (res_partie==7) StartCoroutine(endGame("winyellow"));
					else if (res_partie==8) StartCoroutine(endGame("winred"));
					else if (res_partie==9) StartCoroutine(endGame("wingreen"));
				}
			}
		}
	}

	
	
	
	
	
	
	/// <summary>
	/// Uses the retarget rule of the red manager: the threshold lies between redirection and twice
	/// redirection, and a null target ends chase mode.
	/// </summary>
	public virtual void ChasseFighter( GameObject fighter  ,  FighterVert  fighterscript)
	{
		if (fighterscript.target==null)
		{
			fighterscript.modChasse=false;
		}
		else
		{
			float distancetarget = Vector3.Distance(fighterscript.targetTransform.position , fighterscript.myTransform.position);
			
			if (distancetarget >=(Random.value*fighterscript.redirection + fighterscript.redirection))
			{
				iTween.LookTo(fighter,(new Hashtable() {{"looktarget",fighterscript.targetTransform}}));
				
				fighterscript.target = FighterFindTarget(fighter,fighterscript);
				if (fighterscript.target != null)
				{
					fighterscript.targetTransform = fighterscript.target.transform;
					
					iTween.LookUpdate(fighter,(new Hashtable() {{"looktarget",fighterscript.targetTransform}}));
				}
			}
		}
	}
	
	/// <summary>
	/// Uses the fighter priority of the red manager: interceptors, bombers, fighters, then
	/// motherships. After those comes a final "_IA" mothership search. With 1 or 2 players, the
	/// target color here is red ("Rouge").
	/// </summary>
	public virtual GameObject   FighterFindTarget( GameObject  fighter ,FighterVert fighterscript)
	{
		string tagColorTarget = null;
		if (nombre_de_joueur==3)
		{
			if (interfacescript.colortarget=="red") tagColorTarget="Rouge";
			else if (interfacescript.colortarget=="green") tagColorTarget="Vert";
			else if (interfacescript.colortarget=="yellow") tagColorTarget="Jaune";
		}
		if (nombre_de_joueur==4)
		{
			if (interfacescript_4P.colortarget=="red") tagColorTarget="Rouge";
			else if (interfacescript_4P.colortarget=="green") tagColorTarget="Vert";
			else if (interfacescript_4P.colortarget=="yellow") tagColorTarget="Jaune";
			else if (interfacescript_4P.colortarget=="blue") tagColorTarget="Bleu";
		}
		if (nombre_de_joueur==2 || nombre_de_joueur==1) tagColorTarget="Rouge";
		
		GameObject[] targetsInterceptors = GameObject.FindGameObjectsWithTag("Interceptor"+tagColorTarget);
		
		GameObject target;
		if (targetsInterceptors.Length>0)
		{
			fighterscript.modChasse=true;	
			target = targetsInterceptors[Random.Range(0, targetsInterceptors.Length)];
		}
		else
		{
			GameObject[] targetsBombers = GameObject.FindGameObjectsWithTag("Bomber"+tagColorTarget);
			
			if (targetsBombers.Length>0)
			{
				fighterscript.modChasse=true;
				target = targetsBombers[Random.Range(0, targetsBombers.Length)];
			}
			
			else
			{
				GameObject[] targetsFighters = GameObject.FindGameObjectsWithTag("Fighter"+tagColorTarget);
				
				if (targetsFighters.Length>0)
				{
					fighterscript.modChasse=true;
					target = targetsFighters[Random.Range(0, targetsFighters.Length)];
				}
				else
				{
					GameObject[] targetsMothership = GameObject.FindGameObjectsWithTag("Mothership"+tagColorTarget);
					
					if (targetsMothership.Length>0)
					{
						fighterscript.modChasse=true;
						target = targetsMothership[Random.Range(0, targetsMothership.Length)];
					}
					else
					{
						// Searched only when no plain mothership carries the color's tag, for
						// example "MothershipRouge_IA" after "MothershipRouge".
						GameObject[] targetsMothershipIA = GameObject.FindGameObjectsWithTag("Mothership"+tagColorTarget+"_IA");
						
						if (targetsMothershipIA.Length>0)
						{
							fighterscript.modChasse=true;
							target = targetsMothershipIA[Random.Range(0, targetsMothershipIA.Length)];
						}
						else
						{
							fighterscript.modChasse=false;
							fighterscript.redirection = fighterscript.redirectionStandard;
							target=null;
						}
					}
				}
			}
		}
		return target;  
	}

	/// <summary>
	/// Spawns the explosion and deactivates the fighter. Production gains 5 and the FIGHTER counter
	/// on the J1 interface class for the current player count drops by 1, but only while that
	/// counter is non-zero.
	/// </summary>
	public virtual void  MortFighter( GameObject  fighter ,  FighterVert  fighterscript)
	{
		Instantiate (fighterscript.Explosion , fighterscript.myTransform.position , fighterscript.myTransform.rotation);
		fighter.SetActive(false);
		
		if (nombre_de_joueur==2 || nombre_de_joueur==1)
		{
			if (Interface_J1_Script.FIGHTER!=0)
			{
				Interface_J1_Script.production+=5;
				Interface_J1_Script.FIGHTER-=1;
			}
		}
		else if (nombre_de_joueur==3)
		{
			if (Interface_J1_3P_Script.FIGHTER!=0)
			{
				Interface_J1_3P_Script.production+=5;
				Interface_J1_3P_Script.FIGHTER-=1;
			}
		}
		else if (nombre_de_joueur==4)
		{
			if (Interface_J1_4P_Script.FIGHTER!=0)
			{
				Interface_J1_4P_Script.production+=5;
				Interface_J1_4P_Script.FIGHTER-=1;
			}
		}
	}

	public virtual void ChasseInterceptor( GameObject interceptor  ,  InterceptorVert interceptorscript)
	{
		if (interceptorscript.target == null)
		{
			interceptorscript.modChasse=false;
		}
		else
		{
			float distancetarget = Vector3.Distance(interceptorscript.targetTransform.position , interceptorscript.myTransform.position);
			
			if (distancetarget >=(Random.value*interceptorscript.redirection + interceptorscript.redirection))
			{
				iTween.LookTo(interceptor,(new Hashtable() {{"looktarget",interceptorscript.targetTransform}}));
				interceptorscript.target = InterceptorFindTarget(interceptor,interceptorscript);
				if (interceptorscript.target != null)
				{
					interceptorscript.targetTransform = interceptorscript.target.transform;
					iTween.LookUpdate(interceptor,(new Hashtable() {{"looktarget",interceptorscript.targetTransform}}));
				}
			}
		}
	}
	
	/// <summary>
	/// Searches bombers, then interceptors, then plain motherships, then "_IA" motherships, and
	/// never picks enemy fighters.
	/// </summary>
	public virtual GameObject InterceptorFindTarget(  GameObject interceptor ,  InterceptorVert interceptorscript)
	{
		string tagColorTarget = null;
		if (nombre_de_joueur==3)
		{
			if (interfacescript.colortarget=="red") tagColorTarget="Rouge";
			else if (interfacescript.colortarget=="green") tagColorTarget="Vert";
			else if (interfacescript.colortarget=="yellow") tagColorTarget="Jaune";
		}
		else if (nombre_de_joueur==4)
		{
			if (interfacescript_4P.colortarget=="red") tagColorTarget="Rouge";
			else if (interfacescript_4P.colortarget=="green") tagColorTarget="Vert";
			else if (interfacescript_4P.colortarget=="yellow") tagColorTarget="Jaune";
			else if (interfacescript_4P.colortarget=="blue") tagColorTarget="Bleu";
		}
		else if (nombre_de_joueur==2 || nombre_de_joueur==1) tagColorTarget="Rouge";
		
		GameObject[] targetsBombers = GameObject.FindGameObjectsWithTag("Bomber"+tagColorTarget);
		
		GameObject target;
		if (targetsBombers.Length>0)
		{
			interceptorscript.modChasse=true;
			target = targetsBombers[Random.Range(0, targetsBombers.Length)];
		}
		else
		{
			GameObject[] targetsInterceptors = GameObject.FindGameObjectsWithTag("Interceptor"+tagColorTarget);
			
			if (targetsInterceptors.Length>0)
			{
				interceptorscript.modChasse=true;
				target = targetsInterceptors[Random.Range(0, targetsInterceptors.Length)];
			}
			else
			{
				GameObject[] targetsMothership = GameObject.FindGameObjectsWithTag("Mothership"+tagColorTarget);
				
				if (targetsMothership.Length>0)
				{
					interceptorscript.modChasse=true;
					target = targetsMothership[Random.Range(0, targetsMothership.Length)];
				}
				else
				{
					GameObject[] targetsMothershipIA = GameObject.FindGameObjectsWithTag("Mothership"+tagColorTarget+"_IA");
					
					if (targetsMothershipIA.Length>0)
					{
						interceptorscript.modChasse=true;
						target = targetsMothershipIA[Random.Range(0, targetsMothershipIA.Length)];
					}
					else
					{
						interceptorscript.modChasse=false;
						interceptorscript.redirection = interceptorscript.redirectionStandard;
						target=null;
					}
				}
			}
		}
		return target;  
	}

	/// <summary>
	/// Applies the same explosion, deactivation and production rule as MortFighter, using the
	/// INTERCEPTOR counters on the J1 interface classes.
	/// </summary>
	public virtual void  MortInterceptor( GameObject  interceptor ,  InterceptorVert  interceptorscript)
	{
		Instantiate (interceptorscript.explosion , interceptorscript.myTransform.position , interceptorscript.myTransform.rotation);
		interceptor.SetActive(false);
		
		if (nombre_de_joueur==2 || nombre_de_joueur==1)
		{
			if (Interface_J1_Script.INTERCEPTOR!=0)
			{
				Interface_J1_Script.production+=5;
				Interface_J1_Script.INTERCEPTOR-=1;
			}
		}
		else if (nombre_de_joueur==3)
		{
			if (Interface_J1_3P_Script.INTERCEPTOR!=0)
			{
				Interface_J1_3P_Script.production+=5;
				Interface_J1_3P_Script.INTERCEPTOR-=1;
			}
		}
		else if (nombre_de_joueur==4)
		{
			if (Interface_J1_4P_Script.INTERCEPTOR!=0)
			{
				Interface_J1_4P_Script.production+=5;
				Interface_J1_4P_Script.INTERCEPTOR-=1;
			}
		}
	}
	
	/// <summary>
	/// Waits 4 seconds of scaled time, so a pause stalls it, then loads the end scene named by
	/// prefix plus winner word. For example, 3 players and "winred" give "scene_end_1v1v1_winred",
	/// and 4 players use "scene_end_1v1v1v1_". Other player counts load nothing.
	/// </summary>
	public virtual IEnumerator endGame( string gagnant )
	{
		yield return new WaitForSeconds(4);
		if (nombre_de_joueur==3) Application.LoadLevel("scene_end_1v1v1_"+gagnant);
		else if (nombre_de_joueur==4) Application.LoadLevel("scene_end_1v1v1v1_"+gagnant);	
	}
	public virtual void Main()
	{
	}
}
