using System;
using UnityEngine;

// The nukes' damage and speed for each colour, raised by the nukeBoost upgrades.
[Serializable]
public class NuclearStaticScript : MonoBehaviour
{
	/// <summary>
	/// These are static, so every nuke of a colour shares them and they outlive a scene load.
	/// NonSerialized keeps them out of the inspector.
	/// </summary>
	[NonSerialized]
	public static int degats_V;
	[NonSerialized]
	public static int degats_R;
	[NonSerialized]
	public static int degats_J;
	[NonSerialized]
	public static int degats_B;
	[NonSerialized]
	public static float Vitesse_V;
	[NonSerialized]
	public static float Vitesse_R;
	[NonSerialized]
	public static float Vitesse_J;
	[NonSerialized]
	public static float Vitesse_B;
}
