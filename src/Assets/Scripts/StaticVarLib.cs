/*
 * Holds game-wide state as static fields shared by the menu scripts and DamageZoneScript. The
 * fields cover the current customization menu, module choices for each side, shield resistance
 * values, and unit configuration and skill values. Start resets every field, so values set before
 * an instance starts are discarded.
 */
using System;
using UnityEngine;
[Serializable]
public class StaticVarLib : MonoBehaviour
{
    /// <summary>
    /// Menu key set by the Select_ menus, one of Armement, Bonus, Bouclier or Moteur.
    /// </summary>
    public static string selectCustom;
    /// <summary>
    /// Module values are set to 1 to 4 by the Select_Module click handlers; 0 is the reset value.
    /// </summary>
    public static int module1Rouge;
    public static int module2Rouge;
    public static int module3Rouge;
    public static int module4Rouge;
    public static int lifeBoostRed;
    /// <summary>
    /// DamageZoneScript uses these as multipliers on damage: with damage 10, a value of 0 leaves 10
    /// and 1 leaves 0 for the affected mothership.
    /// </summary>
    public static int shieldResistRed;
    public static int module1Vert;
    public static int module2Vert;
    public static int module3Vert;
    public static int module4Vert;
    public static int lifeBoostGreen;
    public static int shieldResistGreen;
    
    public static int configFighterRouge;
    public static int configInterceptorRouge;
    public static int configBomberRouge;
    public static int configCruiserRouge;
    public static int configFighterVert;
    public static int configInterceptorVert;
    public static int configBomberVert;
    public static int configCruiserVert;
    
    public static int skill1Rouge;
    public static int skill2Rouge;
    public static int skill3Rouge;
    public static int skill4Rouge;
    public static int skill1Vert;
    public static int skill2Vert;
    public static int skill3Vert;
    public static int skill4Vert;
	
	/// <summary>
	/// Resets all fields each time a StaticVarLib instance starts, discarding choices made earlier.
	/// </summary>
	public void  Start (){
		selectCustom = string.Empty;
		module1Rouge = 0;
		module2Rouge = 0;
		module3Rouge = 0;
		module4Rouge = 0;
		lifeBoostRed = 0;
		shieldResistRed = 0;
		module1Vert = 0;
		module2Vert = 0;
		module3Vert = 0;
		module4Vert = 0;
		lifeBoostGreen = 0;
		shieldResistGreen = 0;
		configFighterRouge = 0;
        configInterceptorRouge = 0;
        configBomberRouge = 0;
        configCruiserRouge = 0;
        configFighterVert = 0;
        configInterceptorVert = 0;
        configBomberVert = 0;
        configCruiserVert = 0;
        skill1Rouge = 0;
        skill2Rouge = 0;
        skill3Rouge = 0;
        skill4Rouge = 0;
        skill1Vert = 0;
        skill2Vert = 0;
        skill3Vert = 0;
        skill4Vert = 0;
	}
}
