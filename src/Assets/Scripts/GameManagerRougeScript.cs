/*
 * Runs the red side's fighters and interceptors on every frame while Time.timeScale is 1. Ships
 * whose defense has reached zero, or whose mothership is flagged dead on the shared
 * GameManagerScript, are exploded and deactivated, and ships in chase mode are re-aimed. A re-aim
 * happens once a ship has drifted far enough from its target; the new target is found by tag from
 * the enemy color set on the J2 interface, walking a fixed priority list of ship kinds and picking
 * at random inside the first non-empty group. Each loss adds 5 to production and lowers a unit
 * counter on the interface class that matches the player count. Start caches the manager and
 * interface references that Update and the targeting methods read.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameManagerRougeScript : MonoBehaviour
{
	/// <summary>
	/// Player count set in the Inspector. With 1 or 2 players the static Interface_J2_Script is
	/// used, and with 3 or 4 the cached 3P or 4P interface is used. Any other value leaves the
	/// target color null and skips the counter updates.
	/// </summary>
	public int nombre_de_joueur;
	[HideInInspector]
	public Interface_J2_3P_Script interfacescript;
	[HideInInspector]
	public Interface_J2_4P_Script interfacescript_4P;
	[HideInInspector]
	public GameManagerScript gameManagerscript;


	public virtual void Start()
	{
		// Update reads mothership_rouge_dead through this reference on every unpaused frame, so
		// the scene needs an object named "Game Manager" that carries GameManagerScript.
		gameManagerscript = GameObject.Find("Game Manager").GetComponent(typeof(GameManagerScript)) as GameManagerScript;
		
		// Only the interface matching the player count is cached and the other reference stays
		// null; the targeting methods read only the one for the current count.
		if (nombre_de_joueur==3)
		interfacescript = GameObject.Find("InterfaceJ2").GetComponent(typeof(Interface_J2_3P_Script)) as Interface_J2_3P_Script;
		if (nombre_de_joueur==4)
		interfacescript_4P = GameObject.Find("InterfaceJ2").GetComponent(typeof(Interface_J2_4P_Script)) as Interface_J2_4P_Script;
		
	}
	
	public virtual void Update()
	{
		// Only a timeScale of exactly 1 passes this test, so the battle logic is skipped while the
		// game is paused or slowed.
		if (Time.timeScale==1)
		{
			// The tag search is redone each frame, and FindGameObjectsWithTag returns only active
			// objects, so ships deactivated below drop out of the next frame's list.
			GameObject[] FightersRouge = GameObject.FindGameObjectsWithTag("FighterRouge");
			
			for (int f=0; f<FightersRouge.Length; f++)
			{
				FighterRouge FighterRougeT= FightersRouge[f].GetComponent(typeof(FighterRouge)) as FighterRouge;
				
				// A dead red mothership takes down every red fighter found here, whatever its
				// defense.
				if (FighterRougeT.defense<=0 || gameManagerscript.mothership_rouge_dead==true)
				{
					MortFighter(FightersRouge[f],FighterRougeT);
				}
				
				if (FighterRougeT.modChasse==true)
				{
					ChasseFighter(FightersRouge[f],FighterRougeT);
				}
			}
			
			GameObject[] InterceptorsRouge = GameObject.FindGameObjectsWithTag("InterceptorRouge");
			
			for (int z=0; z<InterceptorsRouge.Length; z++)
			{
				InterceptorRouge InterceptorRougeT= InterceptorsRouge[z].GetComponent(typeof(InterceptorRouge)) as InterceptorRouge;
				
				if (InterceptorRougeT.defense<=0 || gameManagerscript.mothership_rouge_dead==true)
				{
					MortInterceptor(InterceptorsRouge[z],InterceptorRougeT);
				}
				
				if (InterceptorRougeT.modChasse==true)
				{
					ChasseInterceptor(InterceptorsRouge[z],InterceptorRougeT);
				}
			}
		}
	}

	
	
	
	
	/// <summary>
	/// With no target, the fighter leaves chase mode. Otherwise it retargets once the distance
	/// reaches a random threshold between redirection and twice redirection, since Random.value
	/// lies in 0..1. Example: redirection 10 gives a threshold from 10 to 20, so at distance 15 a
	/// retarget happens when the draw is at most 0.5.
	/// </summary>
	public virtual void ChasseFighter( GameObject fighter  ,  FighterRouge  fighterscript)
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
				// Turns toward the current target before a new one is chosen; LookUpdate below
				// then follows the replacement.
				iTween.LookTo(fighter,(new Hashtable() {{"looktarget",fighterscript.targetTransform}}));
				
				// FighterFindTarget also sets modChasse and resets redirection when nothing is
				// left, so a null result here ends chase mode.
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
	/// Searches the enemy color's groups in order: interceptors, then bombers, then fighters, then
	/// motherships. Random.Range picks within the first non-empty group, and its upper bound is
	/// exclusive, so the index stays valid. Finding none clears modChasse and restores
	/// redirectionStandard.
	/// </summary>
	public virtual GameObject   FighterFindTarget( GameObject  fighter ,FighterRouge fighterscript)
	{
		string tagColorTarget = null;
		// An unmatched color word leaves the suffix null, and the searches below then use the bare
		// prefix, such as "Interceptor".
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
		// With one or two players the red side targets green, whatever any interface holds.
		if (nombre_de_joueur==2 || nombre_de_joueur==1) tagColorTarget="Vert";
		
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
						fighterscript.modChasse=false;
						fighterscript.redirection = fighterscript.redirectionStandard;
						target=null;
					}
				}
			}
		}
		return target;  
	}

	/// <summary>
	/// Spawns the explosion at the ship's position and rotation, then deactivates the ship. When
	/// the FIGHTER_R counter for the current player count is non-zero, it adds 5 to production and
	/// decrements the counter. A counter at 0 is left alone and no production is added.
	/// </summary>
	public virtual void  MortFighter( GameObject  fighter ,  FighterRouge  fighterscript)
	{
		Instantiate (fighterscript.Explosion , fighterscript.myTransform.position , fighterscript.myTransform.rotation);
		fighter.SetActive(false);
		
		if (nombre_de_joueur==2 || nombre_de_joueur==1)
		{
			if (Interface_J2_Script.FIGHTER_R!=0)
			{
				Interface_J2_Script.production+=5;
				Interface_J2_Script.FIGHTER_R-=1;
			}
		}
		else  if (nombre_de_joueur==3)
		{
			if (Interface_J2_3P_Script.FIGHTER_R!=0)
			{
				Interface_J2_3P_Script.production+=5;
				Interface_J2_3P_Script.FIGHTER_R-=1;
			}
		}
		else  if (nombre_de_joueur==4)
		{
			if (Interface_J2_4P_Script.FIGHTER_R!=0)
			{
				Interface_J2_4P_Script.production+=5;
				Interface_J2_4P_Script.FIGHTER_R-=1;
			}
		}
	}

	/// <summary>
	/// Uses the same distance threshold as ChasseFighter, but new targets come from
	/// InterceptorFindTarget.
	/// </summary>
	public virtual void ChasseInterceptor( GameObject interceptor  ,  InterceptorRouge interceptorscript)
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
	/// Interceptors search bombers first, then interceptors, then motherships, and never pick enemy
	/// fighters. When no group has members, modChasse is cleared and redirection is restored.
	/// </summary>
	public virtual GameObject InterceptorFindTarget(  GameObject interceptor ,  InterceptorRouge interceptorscript)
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
		else if (nombre_de_joueur==2 || nombre_de_joueur==1) tagColorTarget="Vert";
		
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
					interceptorscript.modChasse=false;
					interceptorscript.redirection = interceptorscript.redirectionStandard;
					target=null;
				}
			}
		}
		return target;  
	}
	
	/// <summary>
	/// Does the same for interceptors as MortFighter does for fighters, using the explosion field
	/// and the INTERCEPTOR_R counters.
	/// </summary>
	public virtual void  MortInterceptor( GameObject  interceptor ,  InterceptorRouge  interceptorscript)
	{
		Instantiate (interceptorscript.explosion , interceptorscript.myTransform.position , interceptorscript.myTransform.rotation);
		interceptor.SetActive(false);
		
		if (nombre_de_joueur==2 || nombre_de_joueur==1)
		{
			if (Interface_J2_Script.INTERCEPTOR_R!=0)
			{
				Interface_J2_Script.production+=5;
				Interface_J2_Script.INTERCEPTOR_R-=1;
			}
		}
		else  if (nombre_de_joueur==3)
		{
			if (Interface_J2_3P_Script.INTERCEPTOR_R!=0)
			{
				Interface_J2_3P_Script.production+=5;
				Interface_J2_3P_Script.INTERCEPTOR_R-=1;
			}
		}
		else  if (nombre_de_joueur==4)
		{
			if (Interface_J2_4P_Script.INTERCEPTOR_R!=0)
			{
				Interface_J2_4P_Script.production+=5;
				Interface_J2_4P_Script.INTERCEPTOR_R-=1;
			}
		}
	}
	public virtual void Main()
	{
	}
}
