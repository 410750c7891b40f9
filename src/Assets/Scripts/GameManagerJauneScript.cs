/*
 * Runs the yellow side's fighters and interceptors each frame at normal time scale. Units tagged
 * FighterJaune or InterceptorJaune die when their defense reaches zero or the yellow mothership is
 * flagged dead, and units in chase mode are retargeted through ChasseFighter or ChasseInterceptor
 * and the matching FindTarget method. The flow matches the blue manager, but it supports three
 * players through Interface_J3_3P_Script and four through Interface_J3_4P_Script, both read from
 * the InterfaceJ3 object. With two players the enemy colour is fixed to green. Death handling
 * refunds production into whichever interface matches the player count, and Start must run first
 * to cache these references.
 */
using UnityEngine;

[System.Serializable]
public class GameManagerJauneScript : MonoBehaviour
{

    /// <summary>
    /// Player count from the Inspector: 3 and 4 select which interface script is looked up and
    /// read, 2 fixes the enemy colour to green, and other values leave the tag null.
    /// </summary>
    public int nombre_de_joueur;
    [HideInInspector]
    public Interface_J3_3P_Script interfacescript;
    [HideInInspector]
    public Interface_J3_4P_Script interfacescript_4P;
    [HideInInspector]
    public GameManagerScript gameManagerscript;

    /// <summary>
    /// Looks up only the interface that matches the player count, leaving the other reference
    /// unset; each later read of interfacescript or interfacescript_4P is guarded by the same
    /// count.
    /// </summary>
    public virtual  void  Start()
    {
        gameManagerscript = (GameManagerScript)GameObject.Find("Game Manager").GetComponent(typeof(GameManagerScript));
        if (nombre_de_joueur == 3) interfacescript = (Interface_J3_3P_Script)GameObject.Find("InterfaceJ3").GetComponent(typeof(Interface_J3_3P_Script));
        if (nombre_de_joueur == 4) interfacescript_4P = (Interface_J3_4P_Script)GameObject.Find("InterfaceJ3").GetComponent(typeof(Interface_J3_4P_Script));
    }
    public virtual  void  Update()
    {

        // Nothing runs unless the time scale is exactly 1, so pausing stops deaths and
        // retargeting.
        if (Time.timeScale == 1)
        {
            //------------------------------UPDATE DES FIGHTERS------------------
            GameObject[] alljauneFighters = GameObject.FindGameObjectsWithTag("FighterJaune");
            // Only active objects are returned, so units deactivated by MortFighter are skipped
            // from the next frame on.
            for (int i = 0; i < alljauneFighters.Length; i++)
            {
                FighterJaune fighterscript = (FighterJaune)alljauneFighters[i].GetComponent(typeof(FighterJaune));
                // A dead yellow mothership kills every yellow fighter in this pass, regardless of
                // defense.
                if (fighterscript.defense <= 0 || gameManagerscript.mothership_jaune_dead == true)
                {
                    MortFighter(alljauneFighters[i], fighterscript);
                }
                if (fighterscript.modChasse == true)
                {
                    ChasseFighter(alljauneFighters[i], fighterscript);
                }
            }

            //-------------------------------------------------UPDATE DES INTERCEPTORS-------------------------
            GameObject[] alljauneInterceptors = GameObject.FindGameObjectsWithTag("InterceptorJaune");
            for (int i = 0; i < alljauneInterceptors.Length; i++)
            {
                InterceptorJaune interceptorscript = (InterceptorJaune)alljauneInterceptors[i].GetComponent(typeof(InterceptorJaune));
                // Interceptors follow the same death rule, using their own defense.
                if (interceptorscript.defense <= 0 || gameManagerscript.mothership_jaune_dead == true)
                {
                    MortInterceptor(alljauneInterceptors[i], interceptorscript);
                }
                if (interceptorscript.modChasse == true)
                {
                    ChasseInterceptor(alljauneInterceptors[i], interceptorscript);
                }
            }
        }
    }

    //------------ FONCTIONS GAMEMANAGER FIGHTERS------------
    public virtual  void  ChasseFighter(GameObject fighter, FighterJaune fighterscript)
    {
        // A missing target ends the chase; a destroyed target counts as missing, because Unity's
        // == reports destroyed objects as null.
        if (fighterscript.target == null)
        {
            fighterscript.modChasse = false;
        }
        else
        {
            float distance = Vector3.Distance(fighterscript.targetTransform.position, fighterscript.myTransform.position);

            // Retargets only when the distance is at least a random threshold between redirection
            // and twice redirection. With redirection 8 and Random.value 0.25 the threshold is 10,
            // so a target 9 units away is kept and one 11 units away triggers a new search.
            if (!(distance < Random.value * fighterscript.redirection + fighterscript.redirection))
            {
                // Faces the current target before searching; when the search finds nothing, target
                // becomes null but targetTransform stays on the old target.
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
    /// Chooses a random enemy of the selected colour, with priority interceptors, then bombers,
    /// then fighters, then the mothership. It sets modChasse on the fighter: true when a target is
    /// found, or false with redirection back to redirectionStandard when none is.
    /// </summary>
    public virtual  GameObject FighterFindTarget(GameObject fighter, FighterJaune fighterscript)
    {
        //--------------------------------COULEUR------------------------
        string tag = null;
        // The three-player mapping knows only red, green and yellow; any other colour leaves tag
        // null, and concatenating null gives just the prefix, such as "Bomber".
        if (nombre_de_joueur == 3)
        {
            if (interfacescript.colortarget == "red")
            {
                tag = "Rouge";
            }
            else
                if (interfacescript.colortarget == "green")
                {
                    tag = "Vert";
                }
                else
                    if (interfacescript.colortarget == "yellow")
                    {
                        tag = "Jaune";
                    }
        }
        // This if starts a chain separate from the three-player test above, so with 3 players none
        // of its branches match and the tag chosen above is kept.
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
        else if (nombre_de_joueur == 2)
        {
            // With two players the enemy is always the green side, whatever either interface
            // holds.
            tag = "Vert";
        }
        //-----------------------------FIN COULEUR----------------------
        GameObject[] targetsInterceptors = GameObject.FindGameObjectsWithTag("Interceptor" + tag);
        //--------------------------------------TARGET IS INTERCEPTORS--------------------
        GameObject target;
        if (targetsInterceptors.Length > 0)
        {
            fighterscript.modChasse = true;
            {
                // Random.Range(int, int) excludes its upper bound, so the index stays inside the
                // array.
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
                        // No enemy of the colour remains, so the chase stops and the standard
                        // redirection distance is restored.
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
    /// Spawns the explosion prefab at the fighter's position and rotation, then deactivates the
    /// object so that later tag searches skip it.
    /// </summary>
    public virtual  void  MortFighter(GameObject fighter, FighterJaune fighterscript)
    {
        Object.Instantiate(fighterscript.Explosion, fighterscript.myTransform.position, fighterscript.myTransform.rotation);
        fighter.SetActive(false);
        // The refund goes to the interface that matches the player count, and with two players no
        // counter changes. A FIGHTER_J count already at 0 is left alone; otherwise it drops by one
        // and production rises by 5, so 4 and 20 become 3 and 25.
        if (nombre_de_joueur == 3)
        {
            if (interfacescript.FIGHTER_J != 0)
            {
                interfacescript.production = interfacescript.production + 5;
                interfacescript.FIGHTER_J = interfacescript.FIGHTER_J - 1;
            }
        }
        else if (nombre_de_joueur == 4)
        {
            if (interfacescript_4P.FIGHTER_J != 0)
            {
                interfacescript_4P.production = interfacescript_4P.production + 5;
                interfacescript_4P.FIGHTER_J = interfacescript_4P.FIGHTER_J - 1;
            }
        }
    }

    //------------ FONCTIONS GAMEMANAGER INTERCEPTORS------------
    public virtual  void  ChasseInterceptor(GameObject interceptor, InterceptorJaune interceptorscript)
    {
        // Same chase-ending rule as ChasseFighter.
        if (interceptorscript.target == null)
        {
            interceptorscript.modChasse = false;
        }
        else
        {
            float distance = Vector3.Distance(interceptorscript.targetTransform.position, interceptorscript.myTransform.position);
            // Same random threshold test as for fighters, using the interceptor's own redirection
            // value.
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
    /// Interceptors prefer bombers, then interceptors, then the mothership, and never pick
    /// fighters. The colour mapping and the modChasse and redirection side effects match
    /// FighterFindTarget.
    /// </summary>
    public virtual  GameObject InterceptorFindTarget(GameObject interceptor, InterceptorJaune interceptorscript)
    {
        //--------------------------------COULEUR------------------------
        string tag = null;
        // Here the three-, four- and two-player cases form one else-if chain, unlike
        // FighterFindTarget, but each count still yields the same tag.
        if (nombre_de_joueur == 3)
        {
            if (interfacescript.colortarget == "red")
            {
                tag = "Rouge";
            }
            else
                if (interfacescript.colortarget == "green")
                {
                    tag = "Vert";
                }
                else
                    if (interfacescript.colortarget == "yellow")
                    {
                        tag = "Jaune";
                    }
        }
        else if (nombre_de_joueur == 4)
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
        else if (nombre_de_joueur == 2)
        {
            tag = "Vert";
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
                    // Nothing is left to chase, so the chase ends and redirection is reset to its
                    // standard value.
                    interceptorscript.modChasse = false;
                    interceptorscript.redirection = interceptorscript.redirectionStandard;
                    target = null;
                }
            }
        }
        return target;
    }

    /// <summary>
    /// Like MortFighter, but it uses the interceptor's lowercase explosion field and the
    /// INTERCEPTOR_J counters of the matching interface.
    /// </summary>
    public virtual  void  MortInterceptor(GameObject interceptor, InterceptorJaune interceptorscript)
    {
        Object.Instantiate(interceptorscript.explosion, interceptorscript.myTransform.position, interceptorscript.myTransform.rotation);
        interceptor.SetActive(false);

        if (nombre_de_joueur == 3)
        {
            if (interfacescript.INTERCEPTOR_J != 0)
            {
                interfacescript.production = interfacescript.production + 5;
                interfacescript.INTERCEPTOR_J = interfacescript.INTERCEPTOR_J - 1;
            }
        }
        else if (nombre_de_joueur == 4)
        {
            if (interfacescript_4P.INTERCEPTOR_J != 0)
            {
                interfacescript_4P.production = interfacescript_4P.production + 5;
                interfacescript_4P.INTERCEPTOR_J = interfacescript_4P.INTERCEPTOR_J - 1;
            }
        }
    }
}
