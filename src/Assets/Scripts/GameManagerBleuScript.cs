/*
 * Runs the blue side's fighters and interceptors once per frame, but only while the game runs at
 * normal speed. Every unit found by its blue tag is removed when its defense reaches zero or the
 * blue mothership is flagged dead. Units in chase mode are passed to ChasseFighter or
 * ChasseInterceptor, which decide when to retarget and call FighterFindTarget or
 * InterceptorFindTarget to pick a random enemy by a fixed type priority, using the colour chosen
 * in the four-player interface. MortFighter and MortInterceptor spawn the explosion, deactivate
 * the unit and refund production. Start must run before Update, which reads the game manager
 * reference that Start caches.
 */
using UnityEngine;

[System.Serializable]
public class GameManagerBleuScript : MonoBehaviour
{

    /// <summary>
    /// Player count set in the Inspector; only the value 4 enables the interface lookup, the colour
    /// choice and the production refund.
    /// </summary>
    public int nombre_de_joueur;
    [HideInInspector]
    public Interface_J4_4P_Script interfacescript_4P;
    [HideInInspector]
    public GameManagerScript gameManagerscript;
    /// <summary>
    /// Caches the scene's "Game Manager" component and, with four players, the "InterfaceJ4"
    /// component; every later read of interfacescript_4P sits behind the same nombre_de_joueur == 4
    /// test, so it is not read when it was not looked up.
    /// </summary>
    public virtual void  Start()
    {
        gameManagerscript = (GameManagerScript)GameObject.Find("Game Manager").GetComponent(typeof(GameManagerScript));
        if (nombre_de_joueur == 4) interfacescript_4P = (Interface_J4_4P_Script)GameObject.Find("InterfaceJ4").GetComponent(typeof(Interface_J4_4P_Script));
    }
    public virtual void  Update()
    {

        // Work happens only at exactly normal time scale, so a pause that sets timeScale to 0, or
        // any slow or fast motion, freezes deaths and retargeting.
        if (Time.timeScale == 1)
        {	
            //------------------------------UPDATE DES FIGHTERS------------------
            GameObject[] allbleuFighters = GameObject.FindGameObjectsWithTag("FighterBleu");
            // FindGameObjectsWithTag returns only active objects, so units deactivated by
            // MortFighter drop out of the next frame's search and are not processed again.
            for (int i = 0; i < allbleuFighters.Length; i++)
            {
                FighterBleu fighterscript = (FighterBleu)allbleuFighters[i].GetComponent(typeof(FighterBleu));
                // A dead blue mothership kills every blue fighter in this pass, whatever its
                // defense.
                if (fighterscript.defense <= 0 || gameManagerscript.mothership_bleu_dead == true)
                {
                    MortFighter(allbleuFighters[i], fighterscript);
                }
                if (fighterscript.modChasse == true)
                {
                    ChasseFighter(allbleuFighters[i], fighterscript);
                }
            }

            //-------------------------------------------------UPDATE DES INTERCEPTORS-------------------------
            GameObject[] allbleuInterceptors = GameObject.FindGameObjectsWithTag("InterceptorBleu");
            for (int i = 0; i < allbleuInterceptors.Length; i++)
            {
                InterceptorBleu interceptorscript = (InterceptorBleu)allbleuInterceptors[i].GetComponent(typeof(InterceptorBleu));
                // Interceptors follow the same death rule, using the interceptor script's own
                // defense.
                if (interceptorscript.defense <= 0 || gameManagerscript.mothership_bleu_dead == true)
                {
                    MortInterceptor(allbleuInterceptors[i], interceptorscript);
                }
                if (interceptorscript.modChasse == true)
                {
                    ChasseInterceptor(allbleuInterceptors[i], interceptorscript);
                }
            }

        }
    }

    //------------ FONCTIONS GAMEMANAGER FIGHTERS------------
    public virtual  void  ChasseFighter(GameObject fighter, FighterBleu fighterscript)
    {
        // Unity's overloaded == also reports a destroyed target object as null, so a lost target
        // simply ends the chase.
        if (fighterscript.target == null)
        {
            fighterscript.modChasse = false;
        }
        else
        {
            // Retargets only when the unit is at least a random threshold away from its target,
            // the threshold lying between redirection and twice redirection. Example: redirection
            // 10 and Random.value 0.5 give 15, so at distance 20 a new target is searched for and
            // at distance 12 the current one is kept.
            float distance = Vector3.Distance(fighterscript.targetTransform.position, fighterscript.myTransform.position);
            if (!(distance < Random.value * fighterscript.redirection + fighterscript.redirection))
            {
                // Turns toward the current target before searching; if the search returns null,
                // target becomes null but targetTransform is left on the old target.
                iTween.LookTo(fighter, iTween.Hash("looktarget", fighterscript.targetTransform));
                fighterscript.target = FighterFindTarget(fighter, fighterscript);
                if (fighterscript.target != null)
                {
                    fighterscript.targetTransform = fighterscript.target.transform;
                    iTween.LookUpdate(fighter, iTween.Hash("looktarget", fighterscript.targetTransform));
                }
            }
        }
    }

    /// <summary>
    /// Picks a random enemy of the chosen colour, preferring interceptors, then bombers, then
    /// fighters, then the mothership. It also sets modChasse on the calling fighter: true when
    /// something is found, or false with redirection reset to redirectionStandard when nothing is.
    /// </summary>
    public virtual  GameObject FighterFindTarget(GameObject fighter, FighterBleu fighterscript)
    {
        //--------------------------------COULEUR------------------------
        string tag = null;
        // Maps the colour name selected in the four-player interface to a tag suffix; with any
        // other player count or an unmatched colour, tag stays null and string concatenation below
        // gives just the prefix, such as "Interceptor".
        if (nombre_de_joueur == 4)
        {
            if (interfacescript_4P.colortarget == "red")
            {
                tag = "Rouge";
            }
            else
                if (interfacescript_4P.colortarget == "green")
                {
                    tag = "Vert";
                }
                else
                    if (interfacescript_4P.colortarget == "yellow")
                    {
                        tag = "Jaune";
                    }
                    else
                        if (interfacescript_4P.colortarget == "blue")
                        {
                            tag = "Bleu";
                        }
        }
        //-----------------------------FIN COULEUR----------------------
        GameObject[] targetsInterceptors = GameObject.FindGameObjectsWithTag("Interceptor" + tag);
        //--------------------------------------TARGET IS INTERCEPTORS--------------------
        GameObject target;
        if (targetsInterceptors.Length > 0)
        {
            fighterscript.modChasse = true;
            {
                // Random.Range with int bounds excludes the upper bound, so the index always lies
                // inside the array.
                target = targetsInterceptors[Random.Range(0, targetsInterceptors.Length)];
            }
        }
        //------------------------------TARGET IS BOMBERS------------------               
        else
        {
            GameObject[] targetsBombers = GameObject.FindGameObjectsWithTag("Bomber" + tag);
            if (targetsBombers.Length > 0)
            {
                fighterscript.modChasse = true;
                {
                    target = targetsBombers[Random.Range(0, targetsBombers.Length)];
                }
            }
            //------------------------------TARGET IS FIGHTERS------------------               
            else
            {
                GameObject[] targetsFighters = GameObject.FindGameObjectsWithTag("Fighter" + tag);
                if (targetsFighters.Length > 0)
                {
                    fighterscript.modChasse = true;
                    {
                        target = targetsFighters[Random.Range(0, targetsFighters.Length)];
                    }
                }
                else
                {
                    //------------------------------TARGET IS MOTHERSHIP------------------  
                    GameObject[] targetsMothership = GameObject.FindGameObjectsWithTag("Mothership" + tag);
                    if (targetsMothership.Length > 0)
                    {
                        fighterscript.modChasse = true;
                        {
                            target = targetsMothership[Random.Range(0, targetsMothership.Length)];
                        }
                    }
                    else
                    {
                        // No enemy of that colour is left, so the chase ends and the redirection
                        // distance returns to its standard value.
                        fighterscript.modChasse = false;
                        fighterscript.redirection = fighterscript.redirectionStandard;
                        target = null;
                    }
                }
            }
        }
        return target;
    }

    /// <summary>
    /// Spawns the unit's Explosion prefab at its position and rotation, then deactivates the unit
    /// rather than destroying it.
    /// </summary>
    public virtual  void  MortFighter(GameObject fighter, FighterBleu fighterscript)
    {
        Object.Instantiate(fighterscript.Explosion, fighterscript.myTransform.position, fighterscript.myTransform.rotation);
        fighter.SetActive(false);
        // In four-player games each dead blue fighter adds 5 to production and lowers the
        // FIGHTER_B count; the != 0 test keeps a count that is already zero from being
        // decremented. Example: FIGHTER_B 3 and production 10 become 2 and 15.
        if (nombre_de_joueur == 4 && interfacescript_4P.FIGHTER_B != 0)
        {
            interfacescript_4P.production = interfacescript_4P.production + 5;
            interfacescript_4P.FIGHTER_B = interfacescript_4P.FIGHTER_B - 1;
        }
    }

    //------------ FONCTIONS GAMEMANAGER INTERCEPTORS------------
    public virtual  void  ChasseInterceptor(GameObject interceptor, InterceptorBleu interceptorscript)
    {
        // Same retarget rule as ChasseFighter, using the interceptor's own redirection distance.
        if (interceptorscript.target == null)
        {
            interceptorscript.modChasse = false;
        }
        else
        {
            float distance = Vector3.Distance(interceptorscript.targetTransform.position, interceptorscript.myTransform.position);
            if (!(distance < Random.value * interceptorscript.redirection + interceptorscript.redirection))
            {
                iTween.LookTo(interceptor, iTween.Hash("looktarget", interceptorscript.targetTransform));
                interceptorscript.target = InterceptorFindTarget(interceptor, interceptorscript);
                if (interceptorscript.target != null)
                {
                    interceptorscript.targetTransform = interceptorscript.target.transform;
                    iTween.LookUpdate(interceptor, iTween.Hash("looktarget", interceptorscript.targetTransform));
                }
            }
        }
    }

    /// <summary>
    /// Interceptor priority differs from the fighter's: bombers first, then interceptors, then the
    /// mothership, and fighters are never chosen. The modChasse and redirection side effects match
    /// FighterFindTarget.
    /// </summary>
    public virtual  GameObject InterceptorFindTarget(GameObject interceptor, InterceptorBleu interceptorscript)
    {
        //--------------------------------COULEUR------------------------
        string tag = null;
        // Same colour-to-tag mapping as in FighterFindTarget, with the same null tag for other
        // player counts.
        if (nombre_de_joueur == 4)
        {
            if (interfacescript_4P.colortarget == "red")
            {
                tag = "Rouge";
            }
            else
                if (interfacescript_4P.colortarget == "green")
                {
                    tag = "Vert";
                }
                else
                    if (interfacescript_4P.colortarget == "yellow")
                    {
                        tag = "Jaune";
                    }
                    else
                        if (interfacescript_4P.colortarget == "blue")
                        {
                            tag = "Bleu";
                        }
        }
        //-----------------------------FIN COULEUR----------------------
        GameObject[] targetsBombers = GameObject.FindGameObjectsWithTag("Bomber" + tag);
        //--------------------------------------TARGET IS BOMBERS--------------------
        GameObject target;
        if (targetsBombers.Length > 0)
        {
            interceptorscript.modChasse = true;
            {
                target = targetsBombers[Random.Range(0, targetsBombers.Length)];
            }
        }
        //------------------------------TARGET IS INTERCEPTORS------------------               
        else
        {
            GameObject[] targetsInterceptors = GameObject.FindGameObjectsWithTag("Interceptor" + tag);
            if (targetsInterceptors.Length > 0)
            {
                interceptorscript.modChasse = true;
                {
                    target = targetsInterceptors[Random.Range(0, targetsInterceptors.Length)];
                }
            }
            else
            {
                //------------------------------TARGET IS MOTHERSHIP------------------  
                GameObject[] targetsMothership = GameObject.FindGameObjectsWithTag("Mothership" + tag);
                if (targetsMothership.Length > 0)
                {
                    interceptorscript.modChasse = true;
                    {
                        target = targetsMothership[Random.Range(0, targetsMothership.Length)];
                    }
                }
                else
                {
                    // Nothing is left to chase, so the chase stops and the standard redirection
                    // distance is restored.
                    interceptorscript.modChasse = false;
                    interceptorscript.redirection = interceptorscript.redirectionStandard;
                    target = null;
                }
            }
        }
        return target;
    }

    /// <summary>
    /// Same steps as MortFighter, but it reads the lowercase explosion field and refunds through
    /// the INTERCEPTOR_B count.
    /// </summary>
    public virtual  void  MortInterceptor(GameObject interceptor, InterceptorBleu interceptorscript)
    {
        Object.Instantiate(interceptorscript.explosion, interceptorscript.myTransform.position, interceptorscript.myTransform.rotation);
        interceptor.SetActive(false);

        if (nombre_de_joueur == 4 && interfacescript_4P.INTERCEPTOR_B != 0)
        {
            interfacescript_4P.production = interfacescript_4P.production + 5;
            interfacescript_4P.INTERCEPTOR_B = interfacescript_4P.INTERCEPTOR_B - 1;
        }
    }
}
